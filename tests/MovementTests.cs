/*
 * Checks the movement panels and movement-driven windows: each panel turns a direction into servo
 * positions, digital outputs or serial bytes, while the pad, floor map, touch map and movement
 * script react to or produce directions. Each test opens a window on a connected test board, then
 * drives ezb.Movement or calls a handler, and reads the result from board state or from log lines
 * filtered by a prefix. The panel acts while it is open and configured, and it stops following the
 * board once closed.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EZ_B;
using EZ_Builder.Config.v1;
using EZ_Builder.Script;
using EZ_Builder.UC;
using Xunit;
using D = EZ_B.Movement.MovementDirectionEnum;

namespace EZ_Builder.Tests
{
    public class MovementTests
    {
        /// <summary>The board's output lines after the prefix, from now on.</summary>
        static List<string> Lines(EZB ezb, string prefix)
        {
            // Only lines that start with the prefix are kept, with everything up to the first ": "
            // and the prefix itself removed. Different tests can watch serial, servo or digital
            // output apart. The handler stays attached for the board's lifetime.
            List<string> lines = new List<string>();
            ezb.OnLog += (s, line) =>
            {
                string text = line.Substring(line.IndexOf(": ") + 2);
                if (text.StartsWith(prefix))
                    lines.Add(text.Substring(prefix.Length));
            };
            return lines;
        }

        [Fact]
        public void ModifiedServoPanelSetsWheelsPerDirection()
        {
            EZB ezb = TestBoard.Connected();
            ConfigurationForm cf = new ConfigurationForm { ModifiedServoLeftPort = Servo.ServoPortEnum.D0, ModifiedServoRightPort = Servo.ServoPortEnum.D1, ModifiedServoLeftStop = 50, ModifiedServoRightStop = 52 };
            FormModifiedServoMovementPanel f = new FormModifiedServoMovementPanel(new[] { ezb });
            f.Configuration = cf;
            // Each tuple is a direction and the expected left and right servo positions. Both
            // wheels at 1 turn left and both at 100 turn right.
            var expected = new[] { (D.Forward, 100, 1), (D.Reverse, 1, 100), (D.Left, 1, 1), (D.Right, 100, 100) };
            foreach (var (d, left, right) in expected)
            {
                ezb.Movement.Go(d, 200);
                Assert.Equal((left, right), (ezb.Servo.GetServoPosition(Servo.ServoPortEnum.D0), ezb.Servo.GetServoPosition(Servo.ServoPortEnum.D1)));
            }

            // Without ModifiedServoUseStop, stopping releases both wheel servos.
            ezb.Movement.GoStop();
            Assert.True(ezb.Servo.IsServoReleased(Servo.ServoPortEnum.D0) && ezb.Servo.IsServoReleased(Servo.ServoPortEnum.D1));
            // With UseStop set, the next stop moves to the configured stop positions 50 and 52
            // instead. The panel reads the setting at stop time.
            cf.ModifiedServoUseStop = true;
            ezb.Movement.GoStop();
            Assert.Equal((50, 52), (ezb.Servo.GetServoPosition(Servo.ServoPortEnum.D0), ezb.Servo.GetServoPosition(Servo.ServoPortEnum.D1)));
        }

        [Fact]
        public void HBridgePanelSwitchesInputsPerDirection()
        {
            EZB ezb = TestBoard.Connected();
            FormHBridgeMovementPanel f = new FormHBridgeMovementPanel(new[] { ezb });
            f.Configuration = new ConfigurationForm();
            // The string in each entry gives these four outputs in this order, 1 meaning on. All
            // off means Stop.
            Digital.DigitalPortEnum[] ports = { Digital.DigitalPortEnum.D15, Digital.DigitalPortEnum.D16, Digital.DigitalPortEnum.D17, Digital.DigitalPortEnum.D18 };
            var expected = new Dictionary<D, string> { { D.Forward, "1010" }, { D.Reverse, "0101" }, { D.Left, "0110" }, { D.Right, "1001" }, { D.Stop, "0000" } };
            foreach (var e in expected)
            {
                ezb.Movement.Go(e.Key, 100);
                Assert.Equal(e.Value, string.Concat(ports.Select(p => ezb.Digital.GetDigitalPortOutput(p) ? "1" : "0")));
            }
        }

        [Fact]
        public void BV4113PanelSendsMotorCommandsPerDirection()
        {
            EZB ezb = TestBoard.Connected();
            FormBV4113MovementPanel f = new FormBV4113MovementPanel(new[] { ezb });
            f.Configuration = new ConfigurationForm { BV4113SerialPort = Digital.DigitalPortEnum.D5 };
            // The prefix names the serial port D5 and 9600 baud, so only the panel's motor
            // commands are kept, as hex bytes.
            List<string> serial = Lines(ezb, "Serial D5 BAUD_9600 ");
            foreach (D d in new[] { D.Forward, D.Reverse, D.Left, D.Right, D.Stop })
                ezb.Movement.Go(d, 0x80);
            Assert.Equal(new[] { "01 01 80 02 01 80", "01 02 80 02 02 80", "01 02 80 02 01 80", "01 01 80 02 02 80", "01 00 00 02 00 00" }, serial);
        }

        [Fact]
        public void RoombaPanelStartsOnceThenDrives()
        {
            EZB ezb = TestBoard.Connected();
            FormRoombaMovementPanel f = new FormRoombaMovementPanel(new[] { ezb });
            ConfigurationForm cf = new ConfigurationForm { DigitalPort = Digital.DigitalPortEnum.D2 };
            f.Configuration = cf;
            List<string> serial = Lines(ezb, "Serial D2 ");
            foreach (D d in new[] { D.Forward, D.Reverse, D.Left, D.Right, D.Stop })
                ezb.Movement.Go(d, Movement.MAX_SPEED);
            Assert.Equal(new[] { "BAUD_57600 80", "BAUD_57600 82", "BAUD_57600 89 01 F4 80 00", "BAUD_57600 89 FE 0C 80 00", "BAUD_57600 89 01 F4 00 01", "BAUD_57600 89 01 F4 FF FF", "BAUD_57600 89 00 00 80 00" }, serial);

            // The newer protocol starts in Safe mode; a changed setting starts again.
            serial.Clear();
            // Changing either checkbox makes the next Go start again, at the new baud.
            TestBoard.Field<CheckBox>(f, "cb115200").Checked = true;
            TestBoard.Field<CheckBox>(f, "cbOldProtocol").Checked = false;
            ezb.Movement.Go(D.Forward, 51);
            Assert.Equal(new[] { "BAUD_115200 80", "BAUD_115200 83", "BAUD_115200 89 00 64 80 00" }, serial);
        }

        [Fact]
        public void RoombaToneSendsSongThenPlays()
        {
            EZB ezb = TestBoard.Connected();
            FormRoombaTone f = new FormRoombaTone(new[] { ezb });
            f.Configuration = new ConfigurationForm { DigitalPort = Digital.DigitalPortEnum.D2, KeyboardNoteLengh = 500, RandomNoteCount = 40 };
            List<string> serial = Lines(ezb, "Serial D2 BAUD_57600 ");
            // The selected note and the configured note length go into a one-note song, which is
            // sent before the play command.
            TestBoard.Field<ComboBox>(f, "cbNote").SelectedItem = Tone.NotesEnum.A4;
            TestBoard.Call(f, "btnPlay_Click", null, System.EventArgs.Empty);
            Assert.Equal(new[] { "80", "82", "8C 00 01 45 20", "8D 00" }, serial);

            // A random song holds at most 16 notes.
            serial.Clear();
            TestBoard.Call(f, "btnRandom_Click", null, System.EventArgs.Empty);
            Assert.StartsWith("8C 00 10 ", serial[0]);
            // A header of three bytes, "8C 00 10", and two bytes per note give 3 + 16 × 2 = 35
            // tokens, even though RandomNoteCount asks for 40.
            Assert.Equal(3 + 16 * 2, serial[0].Split(' ').Length);
        }

        [Fact]
        public void PanelFollowsItsBoardUntilClosed()
        {
            EZB first = TestBoard.Connected(), second = TestBoard.Connected("Second");
            FormHBridgeMovementPanel f = new FormHBridgeMovementPanel(new[] { first, second });
            // EZBIndex 1 selects the second board, so the button must drive it and leave the first
            // board at Stop.
            f.Configuration = new ConfigurationForm { EZBIndex = 1 };
            f.Show();
            f.Controls.OfType<Button>().First(b => b.Text == "Forward").PerformClick();
            Assert.True(second.Digital.GetDigitalPortOutput(Digital.DigitalPortEnum.D15));
            Assert.Equal(D.Stop, first.Movement.CurrentDirection);

            f.Close();
            // Once the panel is closed, movement calls on the board no longer reach it, so D15
            // stays on.
            second.Movement.GoStop();
            Assert.True(second.Digital.GetDigitalPortOutput(Digital.DigitalPortEnum.D15));
        }

        [Fact]
        public void MovementPadRegionsAskDirections()
        {
            EZB ezb = TestBoard.Connected();
            FormMovementPad f = new FormMovementPad(new[] { ezb });
            f.Configuration = new ConfigurationForm { MovementSpeedValue = 90 };
            Size pad = TestBoard.Field<Panel>(f, "pnlPad").ClientSize;
            // Points are fractions of the pad's size. The last one, near the top-left corner, is
            // expected to count as Forward, not Left.
            var expected = new[] { (0.5, 0.1, D.Forward), (0.5, 0.9, D.Reverse), (0.1, 0.5, D.Left), (0.9, 0.5, D.Right), (0.5, 0.5, D.Stop), (0.1, 0.05, D.Forward) };
            foreach (var (x, y, d) in expected)
            {
                TestBoard.Call(f, "pnlPad_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, (int)(pad.Width * x), (int)(pad.Height * y), 0));
                Assert.Equal(d, ezb.Movement.CurrentDirection);
            }

            // The speed comes from MovementSpeedValue, not from the click position.
            Assert.Equal(90, ezb.Movement.CurrentSpeed);
            TestBoard.Call(f, "pnlPad_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.Equal(D.Stop, ezb.Movement.CurrentDirection);
        }

        [Fact]
        public void FloorMapDrawsThePathAsTheRobotMoves()
        {
            EZB ezb = TestBoard.Connected();
            FormFloorMap f = new FormFloorMap(new[] { ezb });
            f.Configuration = new ConfigurationForm { FloorMapForwardPixels = 10, FloorMapTurningPixels = 90 };
            // Each direction gets one tick. The expected path shows that Forward and Reverse each
            // add a point 10 pixels along the heading, and Right turns the heading 90° without
            // adding one. That gives (0,0) → (0,−10) → (10,−10) → (0,−10).
            foreach (D d in new[] { D.Forward, D.Right, D.Forward, D.Stop, D.Reverse })
            {
                ezb.Movement.Go(d, 100);
                TestBoard.Call(f, "tmrTick_Tick", null, System.EventArgs.Empty);
            }

            List<PointF> path = TestBoard.Field<List<PointF>>(f, "_path");
            PointF start = path[0];
            // Points are taken relative to the first and rounded, since a turned heading can leave
            // small floating-point error.
            Assert.Equal(new[] { (0, 0), (0, -10), (10, -10), (0, -10) }, path.Select(p => ((int)System.Math.Round(p.X - start.X), (int)System.Math.Round(p.Y - start.Y))));
        }

        [Fact]
        public void TouchMapTurnsTowardTheClickAndDrivesThere()
        {
            EZB ezb = TestBoard.Connected();
            FormTouchMap f = new FormTouchMap(new[] { ezb });
            f.Configuration = new ConfigurationForm { TouchMapForwardPixels = 20, TouchMapTurningPixels = 45 };
            List<string> moves = Lines(ezb, "Movement ");
            // The click is 40 pixels left of (150, 150). The robot is expected to turn left, drive
            // forward and stop on the click within the six ticks that follow.
            TestBoard.Call(f, "pbMap_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, 150 - 40, 150, 0));
            for (int i = 0; i < 6; i++)
                TestBoard.Call(f, "tmrTick_Tick", null, System.EventArgs.Empty);
            Assert.Equal(new[] { "Left", "Forward", "Stop" }, moves.Select(m => m.Split(' ')[0]));
            Assert.Equal(new PointF(110, 150), TestBoard.Field<PointF>(f, "_position"));
        }

        [Fact]
        public void MovementScriptRunsTheScriptOfEachNewDirection()
        {
            EZB ezb = TestBoard.Connected();
            FormMovementScript f = new FormMovementScript(new[] { ezb });
            f.Configuration = new ConfigurationForm { MovementScriptForward = "Servo(D3, 20)", MovementScriptLeft = "Servo(D3, 40)" };
            List<string> servo = Lines(ezb, "Servo D3 position ");
            // Forward is given twice but its script must run once, because only a change of
            // direction runs a script. Stop has no script. The sleeps give each asynchronous
            // script time to log.
            foreach (D d in new[] { D.Forward, D.Forward, D.Left, D.Stop })
            {
                ezb.Movement.Go(d, 100);
                Thread.Sleep(300);
            }

            Assert.Equal(new[] { "20", "40" }, servo);
        }

        [Fact]
        public void ScriptMovesDriveTheOpenPanel()
        {
            EZB ezb = TestBoard.Connected();
            FormHBridgeMovementPanel f = new FormHBridgeMovementPanel(new[] { ezb });
            f.Configuration = new ConfigurationForm();
            List<string> digital = Lines(ezb, "Digital ");
            // An empty result from ExecuteScript means the script ran without error. Each move
            // then sets the panel's four outputs in the order D15 to D18.
            Assert.Equal(string.Empty, new Executor(ezb).ExecuteScript("Forward()\nLeft()\nStop()"));
            Assert.Equal(new[] { "D15 on", "D16 off", "D17 on", "D18 off", "D15 off", "D16 on", "D17 on", "D18 off", "D15 off", "D16 off", "D17 off", "D18 off" }, digital);
        }
    }
}
