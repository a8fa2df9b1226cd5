/*
 * Tests the servo windows that turn a slider, pad click, button or timer tick into commands on one
 * of five boards, and the shared position rule FormMaster.ServoPosition. Slide sets a window's
 * slider to a percentage, fires its scroll handler and returns the status text. Cf builds a
 * configuration holding a port, a range and an invert flag. Each test then reads positions, speeds
 * or the released state back from the boards, or the log lines a board sent.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using EZ_B;
using EZ_Builder.Config.v1;
using EZ_Builder.UC;
using Xunit;

namespace EZ_Builder.Tests
{
    public class ServoTests
    {
        /// <summary>Five boards as FormMain holds them; the first two are connected.</summary>
        internal static EZB[] Boards()
        {
            // Only B0 and B1 are connected. The windows act on ezbs[0] unless EZBIndex selects
            // another board.
            return new[] { TestBoard.Connected("B0"), TestBoard.Connected("B1"), new EZB("B2"), new EZB("B3"), new EZB("B4") };
        }

        internal static ConfigurationForm Cf(Servo.ServoPortEnum port, int min, int max, bool invert)
        {
            ConfigurationForm cf = new ConfigurationForm();
            cf.ServoPort = port;
            cf.ServoMin = min;
            cf.ServoMax = max;
            cf.ServoInvertDirection = invert;
            return cf;
        }

        internal static void SetField(object target, string field, object value)
        {
            // Reaches only non-public instance fields declared on the object's own type. GetField
            // returns null for any other name, and the call then throws.
            target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
        }

        static string Slide(Form f, int percent)
        {
            UCServoSlider s = TestBoard.Field<UCServoSlider>(f, "servoSlider");
            // Setting Value does not raise Scroll, so the scroll handler is called by hand
            // afterwards.
            TestBoard.Field<TrackBar>(s, "tbPosition").Value = percent;
            TestBoard.Call(s, "tbPosition_Scroll", null, EventArgs.Empty);
            return TestBoard.Field<Label>(s, "lblStatus").Text;
        }

        [Theory]
        [InlineData(0.25, false, 30)]
        [InlineData(0.25, true, 70)]
        [InlineData(1.5, false, 90)]
        [InlineData(-1, true, 90)]
        public void ServoPositionKeepsTheRangeAndInverts(double fraction, bool invert, int expected)
        {
            // Over the range 10..90, a fraction of 0.25 gives 10 + 0.25 * 80 = 30, and 70 when
            // inverted. 1.5 is held at 90, and -1 with invert also ends at 90.
            Assert.Equal(expected, FormMaster.ServoPosition(fraction, 10, 90, invert));
        }

        [Fact]
        public void VerticalSliderMovesItsServoWithinTheRangeInvertedWhenSet()
        {
            EZB[] ezbs = Boards();
            FormServoVertical f = new FormServoVertical(ezbs);
            f.Configuration = Cf(Servo.ServoPortEnum.D0, 10, 90, false);
            Slide(f, 25);
            Assert.Equal(30, ezbs[0].Servo.GetServoPosition(Servo.ServoPortEnum.D0));
            f.Configuration = Cf(Servo.ServoPortEnum.D0, 10, 90, true);
            Slide(f, 25);
            // 25% on the inverted configuration lands as far below the top of the range as the
            // uninverted move was above the bottom.
            Assert.Equal(70, ezbs[0].Servo.GetServoPosition(Servo.ServoPortEnum.D0));
        }

        [Fact]
        public void HorizontalSliderMovesTheServoOfItsBoard()
        {
            EZB[] ezbs = Boards();
            ConfigurationForm cf = Cf(Servo.ServoPortEnum.D5, 20, 60, false);
            cf.EZBIndex = 1;
            FormServoHorizontal f = new FormServoHorizontal(ezbs);
            f.Configuration = cf;
            Slide(f, 100);
            Assert.Equal(60, ezbs[1].Servo.GetServoPosition(Servo.ServoPortEnum.D5));
            // D5 on the first board stays released, so only the board at EZBIndex 1 was moved.
            Assert.True(ezbs[0].Servo.IsServoReleased(Servo.ServoPortEnum.D5));
        }

        [Fact]
        public void WindowWithoutPortSendsNothingAndSaysSo()
        {
            EZB[] ezbs = Boards();
            List<string> sent = new List<string>();
            ezbs[0].OnLog += (b, line) => sent.Add(line);
            FormServoVertical f = new FormServoVertical(ezbs);
            f.Configuration = Cf(Servo.ServoPortEnum.Not_Set, 1, 100, false);
            // With port Not_Set the slider status reports it, and the pad with an empty
            // configuration reports its X port. Neither window sends a log line.
            Assert.Contains("not set", Slide(f, 40));
            FormServoPad pad = new FormServoPad(ezbs);
            pad.Configuration = new ConfigurationForm();
            TestBoard.Call(pad, "pnlPad_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Assert.Contains("X: port not set", TestBoard.Field<Label>(pad, "lblStatus").Text);
            Assert.Empty(sent);
        }

        [Fact]
        public void ModifiedServoGoesForwardStopAndReverse()
        {
            EZB[] ezbs = Boards();
            FormModifiedServo f = new FormModifiedServo(ezbs);
            f.Configuration = Cf(Servo.ServoPortEnum.D2, 10, 90, false);
            // Forward drives the servo to ServoMax (90), stop to the middle of 10..90 (50), and
            // reverse to ServoMin (10).
            TestBoard.Call(f, "btnForward_Click", null, EventArgs.Empty);
            Assert.Equal(90, ezbs[0].Servo.GetServoPosition(Servo.ServoPortEnum.D2));
            TestBoard.Call(f, "btnStop_Click", null, EventArgs.Empty);
            Assert.Equal(50, ezbs[0].Servo.GetServoPosition(Servo.ServoPortEnum.D2));
            TestBoard.Call(f, "btnReverse_Click", null, EventArgs.Empty);
            Assert.Equal(10, ezbs[0].Servo.GetServoPosition(Servo.ServoPortEnum.D2));
        }

        [Fact]
        public void MultipleServosMoveTogether()
        {
            EZB[] ezbs = Boards();
            ConfigurationForm cf = Cf(Servo.ServoPortEnum.Not_Set, 20, 80, false);
            cf.ServoPortList = new[] { Servo.ServoPortEnum.D1, Servo.ServoPortEnum.D7 };
            FormServoMultiple f = new FormServoMultiple(ezbs);
            f.Configuration = cf;
            // 50% of 20..80 is 50, and that position is sent to every listed port while the single
            // ServoPort stays Not_Set.
            Slide(f, 50);
            Assert.Equal(50, ezbs[0].Servo.GetServoPosition(Servo.ServoPortEnum.D1));
            Assert.Equal(50, ezbs[0].Servo.GetServoPosition(Servo.ServoPortEnum.D7));
            Assert.Equal(new[] { Servo.ServoPortEnum.D1, Servo.ServoPortEnum.D7 }, f.Configuration.ServoPortList);
        }

        [Fact]
        public void AutoReleaseReleasesItsServosAfterTheIdleTime()
        {
            EZB[] ezbs = Boards();
            ConfigurationForm cf = new ConfigurationForm();
            cf.ServoPortList = new[] { Servo.ServoPortEnum.D1 };
            cf.ServoNumberOfSecondsBeforeRelease = 2;
            FormServoAutoRelease f = new FormServoAutoRelease(ezbs);
            f.Configuration = cf;
            ezbs[0].Servo.SetServoPosition(Servo.ServoPortEnum.D1, 40);
            ezbs[0].Servo.SetServoPosition(Servo.ServoPortEnum.D2, 40);
            TestBoard.Call(f, "timer_Tick", null, EventArgs.Empty);
            // _lastMove is backdated instead of waiting. One second idle is under the 2-second
            // limit and keeps D1 held. Two seconds releases D1, while D2, which is not in the
            // list, stays held.
            SetField(f, "_lastMove", DateTime.Now.AddSeconds(-1));
            TestBoard.Call(f, "timer_Tick", null, EventArgs.Empty);
            Assert.False(ezbs[0].Servo.IsServoReleased(Servo.ServoPortEnum.D1));
            SetField(f, "_lastMove", DateTime.Now.AddSeconds(-2));
            TestBoard.Call(f, "timer_Tick", null, EventArgs.Empty);
            Assert.True(ezbs[0].Servo.IsServoReleased(Servo.ServoPortEnum.D1));
            Assert.False(ezbs[0].Servo.IsServoReleased(Servo.ServoPortEnum.D2));
        }

        [Fact]
        public void RelativeServosFollowTheMasterByRatioAndOtherMovesWhenSet()
        {
            EZB[] ezbs = Boards();
            ConfigurationForm cf = Cf(Servo.ServoPortEnum.D0, 1, 100, false);
            cf.ServoRelativeList = new[]
            {
                new ConfigurationServoRelative("half", Servo.ServoPortEnum.D1, 1, 1, 100, 0.5M, false),
                new ConfigurationServoRelative("inverted", Servo.ServoPortEnum.D2, 0, 10, 90, 1M, true)
            };
            FormServoRelative f = new FormServoRelative(ezbs);
            f.Configuration = cf;
            // At 100% D0 goes to 100. The "half" entry puts D1 on ezbs[1] at 50, and the inverted
            // entry puts D2 at 10.
            Slide(f, 100);
            Assert.Equal(50, ezbs[1].Servo.GetServoPosition(Servo.ServoPortEnum.D1));
            Assert.Equal(10, ezbs[0].Servo.GetServoPosition(Servo.ServoPortEnum.D2));
            // Moving D0 outside the window leaves D1 unchanged until
            // ServoRelativeRespondExternalControls is set. After that, D0 at 1 gives D1 a position
            // of 1 and D2 a position of 90.
            ezbs[0].Servo.SetServoPosition(Servo.ServoPortEnum.D0, 1);
            Assert.Equal(50, ezbs[1].Servo.GetServoPosition(Servo.ServoPortEnum.D1));
            cf.ServoRelativeRespondExternalControls = true;
            ezbs[0].Servo.SetServoPosition(Servo.ServoPortEnum.D0, 1);
            Assert.Equal(1, ezbs[1].Servo.GetServoPosition(Servo.ServoPortEnum.D1));
            Assert.Equal(90, ezbs[0].Servo.GetServoPosition(Servo.ServoPortEnum.D2));
            f.Close();
        }

        [Fact]
        public void ServoSpeedSetsTheSpeedOfItsServo()
        {
            EZB[] ezbs = Boards();
            FormServoSpeed f = new FormServoSpeed(ezbs);
            f.Configuration = Cf(Servo.ServoPortEnum.D3, 1, 100, false);
            // Value 7 reaches the servo unchanged as its speed.
            TestBoard.Field<TrackBar>(f, "tbSpeed").Value = 7;
            TestBoard.Call(f, "tbSpeed_Scroll", null, EventArgs.Empty);
            Assert.Equal(7, ezbs[0].Servo.GetServoSpeed(Servo.ServoPortEnum.D3));
        }

        [Fact]
        public void PWMSliderSetsItsPort()
        {
            EZB[] ezbs = Boards();
            List<string> sent = new List<string>();
            ezbs[0].OnLog += (b, line) => sent.Add(line);
            ConfigurationForm cf = new ConfigurationForm();
            cf.PWMPort = Digital.DigitalPortEnum.D4;
            FormPWM f = new FormPWM(ezbs);
            f.Configuration = cf;
            TestBoard.Field<TrackBar>(f, "tbPWM").Value = 60;
            TestBoard.Call(f, "tbPWM_Scroll", null, EventArgs.Empty);
            // Exactly one log line is sent, and it ends with the port and the value 60.
            Assert.EndsWith("PWM D4 60", Assert.Single(sent));
        }

        [Fact]
        public void ServoPadClickSetsBothServosInvertedWhenSet()
        {
            EZB[] ezbs = Boards();
            ConfigurationForm cf = new ConfigurationForm();
            cf.FingerPadServoX = Servo.ServoPortEnum.D0;
            cf.FingerPadServoY = Servo.ServoPortEnum.D1;
            cf.FingerPadMinY = 10;
            cf.FingerPadMaxY = 90;
            cf.FingerPadInvertY = true;
            FormServoPad f = new FormServoPad(ezbs);
            f.Configuration = cf;
            System.Drawing.Size pad = TestBoard.Field<Panel>(f, "pnlPad").ClientSize;
            // The click is at a quarter of the width and three quarters of the height. X is
            // checked against ServoPosition at 0.25 on the default 1..100 range. Y reads 70 on its
            // 10..90 range with invert set.
            TestBoard.Call(f, "pnlPad_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, pad.Width / 4, pad.Height * 3 / 4, 0));
            Assert.Equal(FormMaster.ServoPosition(0.25, 1, 100, false), ezbs[0].Servo.GetServoPosition(Servo.ServoPortEnum.D0));
            Assert.Equal(70, ezbs[0].Servo.GetServoPosition(Servo.ServoPortEnum.D1));
        }
    }
}
