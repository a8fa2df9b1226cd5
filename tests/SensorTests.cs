/*
 * Tests the sensor and collision windows. Each window is opened on a board with a
 * ConfigurationForm, and simulated readings are set with TestBoard.Input. One poll is then fired
 * by calling the timer handler of the window's SensorPoll. After each tick the tests read the
 * window's labels and title, or the board's movement and servo state. The collision cases also
 * test two shared rules. FormMaster.AvoidCollision acts only when the robot moves toward a near
 * obstacle. UCRadar.Step reverses, turns and resumes on its own timing.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using EZ_B;
using EZ_Builder.Config.v1;
using EZ_Builder.UC;
using Xunit;

namespace EZ_Builder.Tests
{
    public class SensorTests
    {
        static T Open<T>(EZB ezb, ConfigurationForm cf) where T : FormMaster
        {
            // The window is built through its constructor that takes an array of boards, here
            // holding one board, and the configuration is assigned afterwards.
            T f = (T)Activator.CreateInstance(typeof(T), new object[] { new[] { ezb } });
            f.Configuration = cf;
            return f;
        }

        static void Tick(Form f)
        {
            // One call stands for one tick of the poll timer, so each test decides exactly how
            // many readings are taken.
            TestBoard.Call(TestBoard.Field<SensorPoll>(f, "poll"), "timer_Tick", f, EventArgs.Empty);
        }

        static string Text(Form f, string label)
        {
            return TestBoard.Field<Label>(f, label).Text;
        }

        [Fact]
        public void SetDigitalTurnsThePortOnAndOff()
        {
            EZB ezb = TestBoard.Connected();
            using (FormSetDigital f = Open<FormSetDigital>(ezb, new ConfigurationForm { Title = "Set Digital", DigitalPort = Digital.DigitalPortEnum.D5 }))
            {
                // Each click flips D5. The button text follows the port and reads "On" after the
                // first click.
                TestBoard.Call(f, "btnToggle_Click", f, EventArgs.Empty);
                Assert.True(ezb.Digital.GetDigitalPortOutput(Digital.DigitalPortEnum.D5));
                Assert.Equal("On", TestBoard.Field<Button>(f, "btnToggle").Text);
                TestBoard.Call(f, "btnToggle_Click", f, EventArgs.Empty);
                Assert.False(ezb.Digital.GetDigitalPortOutput(Digital.DigitalPortEnum.D5));
            }
        }

        [Fact]
        public void ReadDigitalShowsTheInputWithItsPortInTheTitle()
        {
            // The "{0}" in the title is filled with the port for the window text, while the stored
            // configuration title keeps the placeholder.
            using (FormReadDigital f = Open<FormReadDigital>(TestBoard.Connected(), new ConfigurationForm { Title = "Read Digital {0}", DigitalPort = Digital.DigitalPortEnum.D3 }))
            {
                TestBoard.Input("D3=1");
                Tick(f);
                Assert.Equal("On", Text(f, "lblState"));
                TestBoard.Input("D3=0");
                Tick(f);
                Assert.Equal("Off", Text(f, "lblState"));
                Assert.Equal("Read Digital D3", f.Text);
                Assert.Equal("Read Digital {0}", f.Configuration.Title);
            }
        }

        [Fact]
        public void ReadADCShowsTheValueOnlyWhileConnected()
        {
            // The board starts unconnected, so the first tick shows 0 even though ADC0 reads 200.
            // After Connect, the same input shows 200.
            EZB ezb = new EZB("Test");
            using (FormADCRead f = Open<FormADCRead>(ezb, new ConfigurationForm { Title = "Read ADC {0}" }))
            {
                TestBoard.Input("ADC0=200");
                Tick(f);
                Assert.Equal("0", Text(f, "lblValue"));
                ezb.Connect("test-port");
                Tick(f);
                Assert.Equal("200", Text(f, "lblValue"));
                // No ADCPort is set, so ADC0 is both the port being read and the one named in the
                // title.
                Assert.Equal("Read ADC ADC0", f.Text);
            }
        }

        [Fact]
        public void ADCMeterShowsTheScaledReadingInItsUnitAndColor()
        {
            using (FormADCMeter f = Open<FormADCMeter>(TestBoard.Connected(), new ConfigurationForm { Title = "ADC Meter" }))
            {
                TestBoard.Input("ADC0=255");
                Tick(f);
                // A reading of 255 shows as "5.0 inches", with one decimal place. It is green here
                // because no ADCMeterColor is set.
                Assert.Equal("5.0 inches", Text(f, "lblValue"));
                Assert.Equal(System.Drawing.Color.Green, TestBoard.Field<Label>(f, "lblValue").ForeColor);
            }
        }

        [Fact]
        public void ADCGraphKeepsTheReadingsInOrder()
        {
            using (FormADCGraph f = Open<FormADCGraph>(TestBoard.Connected(), new ConfigurationForm { Title = "ADC Graph", ADCPort = ADC.ADCPortEnum.ADC2 }))
            {
                TestBoard.Input("ADC2=10");
                Tick(f);
                TestBoard.Input("ADC2=200");
                Tick(f);
                // Readings are appended oldest first, one per tick.
                Assert.Equal(new[] { 10, 200 }, TestBoard.Field<System.Collections.Generic.List<int>>(f, "_readings"));
            }
        }

        [Fact]
        public void PingShowsTheDistanceOfItsTrigger()
        {
            using (FormPing f = Open<FormPing>(TestBoard.Connected(), new ConfigurationForm { Title = "Ping", PingTriggerPort = Digital.DigitalPortEnum.D4 }))
            {
                // Two ports have readings, and the label shows only the one for D4, the configured
                // trigger.
                TestBoard.Input("PING_D0=9", "PING_D4=42");
                Tick(f);
                Assert.Equal("42", Text(f, "lblDistance"));
            }
        }

        [Fact]
        public void PingCollisionActsOnANearObstacleWhileMovingForward()
        {
            EZB ezb = TestBoard.Connected();
            using (FormPingCollision f = Open<FormPingCollision>(ezb, new ConfigurationForm { Title = "Ping Collision", PingMovementType = Constants.SensorMovementTypeEnum.Reverse }))
            {
                // A reading of 10 while moving forward at speed 200 makes the window take the
                // configured Reverse action. The speed stays 200.
                ezb.Movement.GoForward(200);
                TestBoard.Input("PING_D0=10");
                Tick(f);
                Assert.Equal(Movement.MovementDirectionEnum.Reverse, ezb.Movement.CurrentDirection);
                Assert.Equal(200, ezb.Movement.CurrentSpeed);
            }
        }

        [Fact]
        public void SharpCollisionTakesTheADCReadingAsADistance()
        {
            EZB ezb = TestBoard.Connected();
            using (FormSharpCollision f = Open<FormSharpCollision>(ezb, new ConfigurationForm { Title = "Sharp Collision", SharpIRPort = ADC.ADCPortEnum.ADC1 }))
            {
                ezb.Movement.GoForward();
                TestBoard.Input("ADC1=100");
                Tick(f);
                // An ADC reading of 100 shows as a distance of 155, which leaves the robot moving
                // forward. A reading of 250 counts as near, and with no movement type set the
                // robot stops.
                Assert.Equal("155", Text(f, "lblDistance"));
                Assert.Equal(Movement.MovementDirectionEnum.Forward, ezb.Movement.CurrentDirection);
                TestBoard.Input("ADC1=250");
                Tick(f);
                Assert.Equal(Movement.MovementDirectionEnum.Stop, ezb.Movement.CurrentDirection);
            }
        }

        [Fact]
        public void PingRadarSweepsPlotsAndTurnsAwayFromTheObstacle()
        {
            EZB ezb = TestBoard.Connected();
            // RadarIncrement is the sweep step. The 60000 ms turn delay keeps the turn in place
            // for the rest of the test.
            ConfigurationForm cf = new ConfigurationForm { Title = "Radar Scan", ServoPort = Servo.ServoPortEnum.D2, RadarIncrement = 60, RadarEnableTurning = true, RadarTurnDelay = 60000 };
            using (FormPingRadarScan f = Open<FormPingRadarScan>(ezb, cf))
            {
                TestBoard.Input("PING_D0=100");
                int[] positions = new int[4];
                for (int i = 0; i < positions.Length; i++)
                {
                    Tick(f);
                    positions[i] = ezb.Servo.GetServoPosition(Servo.ServoPortEnum.D2);
                }
                // The servo moves 1, then 61, then 100, where 121 would pass the top, then back
                // down by 60 to 40. The sweep stops at its end and reverses.
                Assert.Equal(new[] { 1, 61, 100, 40 }, positions);
                // Each distance is stored at the servo position it was taken at, so index 61 holds
                // the 100 read on the second tick.
                Assert.Equal(100, TestBoard.Field<int[]>(TestBoard.Field<UCRadar>(f, "ucRadar"), "_distances")[61]);

                ezb.Movement.GoForward();
                TestBoard.Input("PING_D0=5");
                Tick(f);
                // A near reading while going forward turns the robot right and puts the sweep back
                // at position 1.
                Assert.Equal(1, ezb.Servo.GetServoPosition(Servo.ServoPortEnum.D2));
                Assert.Equal(Movement.MovementDirectionEnum.Right, ezb.Movement.CurrentDirection);
            }
        }

        [Fact]
        public void RadarReversesThenTurnsThenGoesOn()
        {
            EZB ezb = TestBoard.Connected();
            ConfigurationForm cf = new ConfigurationForm { RadarEnableTurning = true, RadarReverseBeforeTurn = true, RadarTurnDelay = 200 };
            UCRadar radar = new UCRadar();
            radar.Configuration = cf;
            ezb.Movement.GoForward();
            // Step takes the board and a function giving the distance, and 5 counts as near. With
            // reversing enabled it reverses at once, turns right after RadarTurnDelay (200 ms),
            // and goes forward again after a second delay. The 300 ms and 600 ms checks fall
            // inside the turn phase and the forward phase.
            radar.Step(ezb, () => 5);
            Assert.Equal(Movement.MovementDirectionEnum.Reverse, ezb.Movement.CurrentDirection);
            Thread.Sleep(300);
            Assert.Equal(Movement.MovementDirectionEnum.Right, ezb.Movement.CurrentDirection);
            Thread.Sleep(300);
            Assert.Equal(Movement.MovementDirectionEnum.Forward, ezb.Movement.CurrentDirection);
        }

        [Fact]
        public void SharpRadarScansOnlyForwardWhenSetAndStopsWithoutTurning()
        {
            EZB ezb = TestBoard.Connected();
            ConfigurationForm cf = new ConfigurationForm { Title = "Sharp IR Radar", ServoPort = Servo.ServoPortEnum.D2, RadarOnlyScanForward = true };
            using (FormSharpRadarScan f = Open<FormSharpRadarScan>(ezb, cf))
            {
                TestBoard.Input("ADC0=250");
                Tick(f);
                // With RadarOnlyScanForward set, the servo stays at 0 while the robot is not
                // moving forward.
                Assert.Equal(0, ezb.Servo.GetServoPosition(Servo.ServoPortEnum.D2));
                ezb.Movement.GoForward();
                Tick(f);
                // Once the robot moves forward, a tick stores the 250 reading as distance 5 at
                // position 1. Turning is not enabled, so the robot stops instead of turning.
                Assert.Equal(5, TestBoard.Field<int[]>(TestBoard.Field<UCRadar>(f, "ucRadar"), "_distances")[1]);
                Assert.Equal(Movement.MovementDirectionEnum.Stop, ezb.Movement.CurrentDirection);
            }
        }

        [Fact]
        public void DroneCollisionStopsOnlyTheMoveTowardTheNearSide()
        {
            EZB ezb = TestBoard.Connected();
            using (FormDroneCollision f = Open<FormDroneCollision>(ezb, new ConfigurationForm { Title = "Collision", DroneLeftTrigger = Digital.DigitalPortEnum.D9 }))
            {
                // Only the left trigger, D9, reports a near 10. Moving forward ignores it, and
                // rolling left toward it stops the robot.
                TestBoard.Input("PING_D0=200", "PING_D2=200", "PING_D4=200", "PING_D9=10");
                ezb.Movement.Go(Movement.MovementDirectionEnum.Forward, 100);
                Tick(f);
                Assert.Equal(Movement.MovementDirectionEnum.Forward, ezb.Movement.CurrentDirection);
                ezb.Movement.Go(Movement.MovementDirectionEnum.RollLeft, 100);
                Tick(f);
                Assert.Equal(Movement.MovementDirectionEnum.Stop, ezb.Movement.CurrentDirection);
                Assert.Equal(Digital.DigitalPortEnum.D9, f.Configuration.DroneLeftTrigger);
            }
        }

        [Theory]
        [InlineData(Movement.MovementDirectionEnum.Forward, 10, Movement.MovementDirectionEnum.Left)]
        [InlineData(Movement.MovementDirectionEnum.Forward, 30, Movement.MovementDirectionEnum.Forward)]
        [InlineData(Movement.MovementDirectionEnum.Reverse, 10, Movement.MovementDirectionEnum.Reverse)]
        public void CollisionRuleActsOnlyOnANearObstacleAhead(Movement.MovementDirectionEnum moving, int distance, Movement.MovementDirectionEnum after)
        {
            EZB ezb = TestBoard.Connected();
            ezb.Movement.Go(moving, 150);
            bool acted = FormMaster.AvoidCollision(ezb, Movement.MovementDirectionEnum.Forward, distance, 30, Constants.SensorMovementTypeEnum.Left);
            // The return value is true exactly when the direction changed. Forward at 10, below
            // the threshold of 30, turns left. At 30 nothing happens, so the distance has to be
            // below the threshold. Moving in reverse is not toward the forward sensor, so nothing
            // happens either.
            Assert.Equal(after != moving, acted);
            Assert.Equal(after, ezb.Movement.CurrentDirection);
            Assert.Equal(150, ezb.Movement.CurrentSpeed);
        }
    }
}
