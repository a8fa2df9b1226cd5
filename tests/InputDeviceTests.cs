/*
 * Checks the input-device windows (joystick, Wii remote, Vuzix headset): axis values move servos
 * within their configured ranges with inversion, sticks or head yaw drive movement, and buttons
 * run down and up scripts. Poll feeds input lines and forces one timer tick, so each read happens
 * at once. Script effects run later and are awaited through WaitFor. Assertions use the first of
 * the boards from ServoTests.Boards.
 */
using System;
using System.Threading;
using EZ_B;
using EZ_Builder.Config.v1;
using EZ_Builder.UC;
using Xunit;
using Dir = EZ_B.Movement.MovementDirectionEnum;
using Port = EZ_B.Servo.ServoPortEnum;

namespace EZ_Builder.Tests
{
    public class InputDeviceTests
    {
        /// <summary>
        /// Lines passed in a call are the whole input for that tick. A call with none is expected
        /// to read as a centred device, which several tests use to check stopping.
        /// </summary>
        static void Poll(FormMaster f, params string[] input)
        {
            TestBoard.Input(input);
            TestBoard.Call(f, "timer_Tick", null, EventArgs.Empty);
        }

        /// <summary>
        /// Waits up to 50 × 100 ms, about 5 seconds, then asserts the condition, so a timeout fails
        /// the test here.
        /// </summary>
        static void WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 50 && !done(); i++)
                Thread.Sleep(100);
            Assert.True(done());
        }

        [Fact]
        public void JoystickAxesMoveTheirServosScaledAndInverted()
        {
            EZB[] ezbs = ServoTests.Boards();
            ConfigurationForm cf = new ConfigurationForm();
            // Movement control is off, so the stick axes only move servos and the direction must
            // stay Stop.
            cf.Joystick1MovementControl = false;
            cf.JoystickX1Servo = Port.D0;
            cf.JoystickY1Servo = Port.D1;
            cf.JoystickInvertY1 = true;
            cf.JoystickX2Servo = Port.D2;
            cf.JoystickMinX2 = 20;
            cf.JoystickMaxX2 = 60;
            FormJoystick f = new FormJoystick(ezbs);
            f.Configuration = cf;
            // Expected mappings: X1 0.5 gives 75, inverted Y1 −1 gives 100, and X2 at full 1 lands
            // on its configured maximum 60.
            Poll(f, "JOY1_X1=0.5", "JOY1_Y1=-1", "JOY1_X2=1");
            Assert.Equal(75, ezbs[0].Servo.GetServoPosition(Port.D0));
            Assert.Equal(100, ezbs[0].Servo.GetServoPosition(Port.D1));
            Assert.Equal(60, ezbs[0].Servo.GetServoPosition(Port.D2));
            Assert.Equal(Dir.Stop, ezbs[0].Movement.CurrentDirection);
        }

        [Theory]
        [InlineData(true, "JOY1_Y1=1", Dir.Forward)]
        [InlineData(true, "JOY1_Y1=-0.9", Dir.Reverse)]
        [InlineData(false, "JOY1_X2=-1", Dir.Left)]
        [InlineData(false, "JOY1_X2=0.8", Dir.Right)]
        public void JoystickStickDrivesMovementWhenSet(bool stick1, string input, Dir expected)
        {
            EZB[] ezbs = ServoTests.Boards();
            ConfigurationForm cf = new ConfigurationForm();
            cf.Joystick1MovementControl = stick1;
            cf.Joystick2MovementControl = !stick1;
            // Reflection assigns D0 to the X servo of whichever stick drives movement. The final
            // assert checks that the servo stays released, so movement control takes precedence
            // over the servo.
            typeof(ConfigurationForm).GetField(stick1 ? "JoystickX1Servo" : "JoystickX2Servo").SetValue(cf, Port.D0);
            FormJoystick f = new FormJoystick(ezbs);
            f.Configuration = cf;
            // The data rows use values short of full deflection, −0.9 and 0.8, which must still
            // choose a direction.
            Poll(f, input);
            Assert.Equal(expected, ezbs[0].Movement.CurrentDirection);
            Poll(f);
            Assert.Equal(Dir.Stop, ezbs[0].Movement.CurrentDirection);
            Assert.True(ezbs[0].Servo.IsServoReleased(Port.D0));
        }

        [Fact]
        public void JoystickButtonRunsItsDownAndUpScripts()
        {
            EZB[] ezbs = ServoTests.Boards();
            ConfigurationForm cf = new ConfigurationForm();
            // Scripts are indexed by button number, and button 3 matches JOY1_BUTTON3 in the
            // input.
            cf.JoystickScriptsDown[3] = "Servo(D5, 10)";
            cf.JoystickScriptsUp[3] = "Servo(D5, 90)";
            FormJoystick f = new FormJoystick(ezbs);
            f.Configuration = cf;
            Poll(f, "JOY1_BUTTON3=1");
            WaitFor(() => ezbs[0].Servo.GetServoPosition(Port.D5) == 10);
            // Releasing the button runs the up script. The down and up scripts set different
            // positions, so each can be told apart.
            Poll(f, "JOY1_BUTTON3=0");
            WaitFor(() => ezbs[0].Servo.GetServoPosition(Port.D5) == 90);
        }

        [Fact]
        public void WiiRemoteTiltAndNunchukMoveServosAndButtonsRunScripts()
        {
            EZB[] ezbs = ServoTests.Boards();
            ConfigurationForm cf = new ConfigurationForm();
            // Remote 2 is chosen, so the WII1_ value in the same poll must have no effect.
            cf.WiiRemoteNum = 2;
            cf.WiiPadServoX = Port.D0;
            cf.WiiNunPortY = Port.D1;
            cf.WiiNunMinY = 10;
            cf.WiiNunMaxY = 90;
            cf.WiiNunInvertY = true;
            cf.WiiButtonMinus = "Servo(D2, 33)";
            FormWiiRemote f = new FormWiiRemote(ezbs);
            f.Configuration = cf;
            Poll(f, "WII2_TILT_X=-1", "WII2_NUN_Y=0.5", "WII2_MINUS=1", "WII1_TILT_X=1");
            // A full −1 tilt is expected to put the servo at 1, and 0.5 on the inverted nunchuk
            // axis with range 10–90 at 30.
            Assert.Equal(1, ezbs[0].Servo.GetServoPosition(Port.D0));
            Assert.Equal(30, ezbs[0].Servo.GetServoPosition(Port.D1));
            WaitFor(() => ezbs[0].Servo.GetServoPosition(Port.D2) == 33);
        }

        [Fact]
        public void VuzixHeadMovesServosBySensitivityAndAutoTurns()
        {
            EZB[] ezbs = ServoTests.Boards();
            ConfigurationForm cf = new ConfigurationForm();
            cf.VuzixPadServoX = Port.D0;
            cf.VuzixPadServoY = Port.D1;
            cf.VuzixInvertY = true;
            cf.VuzixSensitivityX = 2;
            cf.VuzixAutoTurn = true;
            cf.VuzixMinX = 20;
            FormVuzix f = new FormVuzix(ezbs);
            f.Configuration = cf;
            // Expected positions are 75 for yaw 22.5 at sensitivity 2 and 26 for inverted pitch
            // 45. A yaw of 22.5 is not expected to turn the robot.
            Poll(f, "VUZIX_YAW=22.5", "VUZIX_PITCH=45");
            Assert.Equal(75, ezbs[0].Servo.GetServoPosition(Port.D0));
            Assert.Equal(26, ezbs[0].Servo.GetServoPosition(Port.D1));
            Assert.Equal(Dir.Stop, ezbs[0].Movement.CurrentDirection);
            // A yaw of −40 is expected to trigger the auto turn to the left.
            Poll(f, "VUZIX_YAW=-40");
            Assert.Equal(Dir.Left, ezbs[0].Movement.CurrentDirection);
            // The form reads the same configuration object on each tick, so changing it between
            // polls takes effect on the next poll.
            cf.VuzixInvertTurn = true;
            Poll(f, "VUZIX_YAW=-40");
            Assert.Equal(Dir.Right, ezbs[0].Movement.CurrentDirection);
            Poll(f);
            Assert.Equal(Dir.Stop, ezbs[0].Movement.CurrentDirection);
        }
    }
}
