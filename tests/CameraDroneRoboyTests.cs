using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EZ_B;
using EZ_B.Classes;
using EZ_Builder.Config.v1;
using EZ_Builder.UC;
using Xunit;
using D = EZ_B.Movement.MovementDirectionEnum;

namespace EZ_Builder.Tests
{
    public class CameraDroneRoboyTests
    {
        static List<string> Lines(EZB ezb)
        {
            List<string> lines = new List<string>();
            // Keeps the text after the first ": ", so "x: Drone hover" is stored as "Drone hover";
            // a line without ": " gives IndexOf -1 and loses only its first character.
            ezb.OnLog += (s, line) => lines.Add(line.Substring(line.IndexOf(": ") + 2));
            return lines;
        }

        static int[] Positions(EZB ezb, int count)
        {
            // Reads the last position sent to ports D0 upward, so a port that was never moved
            // reads 0.
            return Enumerable.Range(0, count).Select(i => ezb.Servo.GetServoPosition((Servo.ServoPortEnum)i)).ToArray();
        }

        [Fact]
        public void CameraShowsTheStandInsFramesAndSnapshotSavesThemWhileUnpaused()
        {
            string frame = Path.Combine(Path.GetTempPath(), "frame-" + Guid.NewGuid() + ".png");
            using (Bitmap red = new Bitmap(8, 8))
            {
                using (Graphics g = Graphics.FromImage(red))
                    g.Clear(Color.Red);
                red.Save(frame);
            }
            TestBoard.Input("CAMERA_DEVICES=Front,Back", "CAMERA_FRAME=" + frame);
            FormCameraDevice camera = new FormCameraDevice(new[] { TestBoard.Connected() });
            camera.Configuration = new ConfigurationForm { CameraDevice = "Back", CameraWidth = 320, CameraHeight = 240 };
            camera.Show();
            TestBoard.Call(camera, "btnStart_Click", null, EventArgs.Empty);
            TestBoard.Call(camera, "timer_Tick", null, EventArgs.Empty);
            Bitmap shown = (Bitmap)TestBoard.Field<PictureBox>(camera, "pbCamera").Image;
            // The 8x8 frame is shown at the configured 320x240, and its centre pixel is still red.
            Assert.Equal(new Size(320, 240), shown.Size);
            Assert.Equal(Color.Red.ToArgb(), shown.GetPixel(160, 120).ToArgb());

            string folder = Path.Combine(Path.GetTempPath(), "snaps-" + Guid.NewGuid());
            FormCameraSnapshot snapshot = new FormCameraSnapshot(new[] { TestBoard.Connected() });
            // Paused is true, so the snapshot timer stays off until PauseOff.
            snapshot.Configuration = new ConfigurationForm { SnapshotFolder = folder, SnapshotSeconds = 2, Paused = true };
            System.Windows.Forms.Timer timer = TestBoard.Field<System.Windows.Forms.Timer>(snapshot, "timer");
            Assert.False(timer.Enabled);
            snapshot.SendCommand(Constants.WindowControlCommands.PauseOff);
            // PauseOff starts the timer at SnapshotSeconds times 1000: 2 s gives 2000 ms.
            Assert.True(timer.Enabled && timer.Interval == 2000);
            TestBoard.Call(snapshot, "timer_Tick", null, EventArgs.Empty);
            // Single requires that exactly one JPEG was written by the one tick.
            using (Bitmap saved = new Bitmap(Directory.GetFiles(folder, "*.jpg").Single()))
                Assert.Equal(new Size(320, 240), saved.Size);
            snapshot.SendCommand(Constants.WindowControlCommands.PauseOn);
            Assert.True(!timer.Enabled && snapshot.Configuration.Paused);
            camera.Close();
        }

        [Fact]
        public void DronePanelFliesEachDirectionAtItsRate()
        {
            EZB ezb = TestBoard.Connected();
            List<string> lines = Lines(ezb);
            FormDroneMovementPanel f = new FormDroneMovementPanel(new[] { ezb });
            f.Configuration = new ConfigurationForm { DroneForwardReverseRate = 0.3M, DroneUpDownRate = 0.1M };
            f.Show();
            TestBoard.Call(f, "btnConnect_Click", null, EventArgs.Empty);
            // Each direction is sent at speed 100.
            foreach (D d in new[] { D.TakeOff, D.Forward, D.Right, D.Up, D.RollLeft, D.Stop, D.Land })
                ezb.Movement.Go(d, 100);
            f.Close();
            // The window is closed, so this take-off adds no drone line after "disconnect".
            ezb.Movement.Go(D.TakeOff, 100);
            // Forward gives pitch -0.3 and Up gives gaz 0.1 from the two rates set here; Right and
            // RollLeft give 0.2, which neither of those rates supplies; Stop gives "hover".
            Assert.Equal(new[] { "connect", "take off", "roll 0 pitch -0.3 yaw 0 gaz 0", "roll 0 pitch 0 yaw 0.2 gaz 0", "roll 0 pitch 0 yaw 0 gaz 0.1", "roll -0.2 pitch 0 yaw 0 gaz 0", "hover", "land", "disconnect" },
                lines.Where(l => l.StartsWith("Drone ")).Select(l => l.Substring(6)));
        }

        [Fact]
        public void RoverPanelDrivesTheTracksPerDirection()
        {
            EZB ezb = TestBoard.Connected();
            List<string> lines = Lines(ezb);
            FormBrookstoneRoverMovementPanel f = new FormBrookstoneRoverMovementPanel(new[] { ezb });
            f.Configuration = new ConfigurationForm();
            TestBoard.Call(f, "btnConnect_Click", null, EventArgs.Empty);
            foreach (D d in new[] { D.Forward, D.Reverse, D.Left, D.Right, D.Stop })
                ezb.Movement.Go(d, 100);
            // Substring(18) drops "Rover tracks left ". Speed 100 drives both tracks forward at
            // 100; Left and Right run them at opposite signs, such as -100 left and 100 right for
            // Left.
            Assert.Equal(new[] { "100 right 100", "-100 right -100", "-100 right 100", "100 right -100", "0 right 0" },
                lines.Where(l => l.StartsWith("Rover tracks left ")).Select(l => l.Substring(18)));
        }

        [Fact]
        public void RoboyKeepsTheOptionsSavedAndWalksThroughADirectionsFrames()
        {
            EZB ezb = TestBoard.Connected();
            FormRoboyMovementPanel f = new FormRoboyMovementPanel(new[] { ezb });
            f.Configuration = new ConfigurationForm();
            int[] step = { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };
            // The timer is started before btnOptions_Click and acts on the options window while it
            // is open; it stops itself first, so the edits are made only once.
            System.Windows.Forms.Timer dialog = new System.Windows.Forms.Timer { Interval = 50 };
            dialog.Tick += delegate
            {
                FormRoboyMovementPanelOptions options = TestBoard.Open<FormRoboyMovementPanelOptions>().FirstOrDefault();
                if (options == null)
                    return;
                dialog.Stop();
                TestBoard.Field<UCRoboy>(options, "ucRoboyServos").R5.SelectedItem = Servo.ServoPortEnum.D10;
                TestBoard.Call(options, "button3_Click", null, EventArgs.Empty);
                TestBoard.Field<ComboBox>(options, "cbFrames").Items.Add(new AutoPositionConfigFrame("Forward 1", true, step));
                TestBoard.Call(options, "button1_Click", null, EventArgs.Empty);
            };
            dialog.Start();
            TestBoard.Call(f, "btnOptions_Click", null, EventArgs.Empty);
            // The frame list keeps "Stop" and adds the one "Forward 1" frame.
            Assert.Equal(new[] { "Stop", "Forward 1" }, f.Configuration.Roboy.Frames.Select(fr => fr.Title));
            // R5 was moved from D9 to D10 before Move.
            Func<int[]> ports = () => Positions(ezb, 11).Where((p, i) => i != 9).ToArray();
            // Each of the ten servo ports reads 50 before any movement.
            Assert.All(ports(), p => Assert.Equal(50, p));

            ezb.Movement.GoForward();
            Thread.Sleep(100);
            // Within 100 ms of GoForward the ten ports hold the frame's values 10 to 100 in slot
            // order.
            Assert.Equal(step, ports());
            ezb.Movement.GoStop();
            Thread.Sleep(400);
            // GoStop brings all ten ports back to 50 within 400 ms.
            Assert.All(ports(), p => Assert.Equal(50, p));
        }

        [Fact]
        public void AutoPositionAddsEditsDeletesAndMovesToFrames()
        {
            EZB ezb = TestBoard.Connected();
            FormAutoPosition f = new FormAutoPosition(new[] { ezb });
            f.Configuration = new ConfigurationForm();
            // Port names are given with a space and in lower case ("d2"), and both are accepted as
            // D1 and D2.
            TestBoard.Field<TextBox>(f, "tbServos").Text = "D1, d2";
            TestBoard.Field<TextBox>(f, "tbTitle").Text = "Wave";
            TextBox values = TestBoard.Field<TextBox>(f, "tbValues");
            values.Text = "10, 90";
            TestBoard.Call(f, "btnAdd_Click", null, EventArgs.Empty);
            // One value for two servos is refused, and the status names the count and range.
            values.Text = "20";
            TestBoard.Call(f, "btnAdd_Click", null, EventArgs.Empty);
            Assert.Equal("Give 2 positions, 1-100", TestBoard.Field<Label>(f, "lblStatus").Text);
            values.Text = "20, 80";
            TestBoard.Call(f, "btnSave_Click", null, EventArgs.Empty);
            // Saving the right count clears the status and changes the one frame in place, with no
            // second frame added.
            Assert.Empty(TestBoard.Field<Label>(f, "lblStatus").Text);
            AutoPositionConfigFrame wave = f.Configuration.AutoPositionConfig.Frames.Single();
            Assert.Equal(new[] { 20, 80 }, wave.Values);

            TestBoard.Call(f, "btnMove_Click", null, EventArgs.Empty);
            // D0 was never moved and reads 0; D1 and D2 get the frame's 20 and 80.
            Assert.Equal(new[] { 0, 20, 80 }, Positions(ezb, 3));
            TestBoard.Call(f, "btnDelete_Click", null, EventArgs.Empty);
            Assert.Empty(f.Configuration.AutoPositionConfig.Frames);
        }
    }
}
