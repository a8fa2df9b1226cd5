/*
 * Checks that the recorder window plays back a saved recording with its timing and that the VB and
 * C# script windows compile and run code on the board. Run subscribes to OnServoMove, starts a
 * window's code with the Run button or a given action, then polls the runner until it stops or 5
 * seconds pass, and returns the positions sent. The recorder test saves the project to XML and
 * loads it back before playing, so the recording has to survive serialization.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using EZ_B;
using EZ_Builder.Config.v1;
using EZ_Builder.Script;
using EZ_Builder.UC;
using Xunit;

namespace EZ_Builder.Tests
{
    public class CodeScriptTests
    {
        const string VB = "Imports EZ_B\nModule M\nSub Main(e As EZB())\nFor i = 1 To 3\ne(0).Servo.SetServoPosition(Servo.ServoPortEnum.D2, i * 20)\nNext\nEnd Sub\nEnd Module";
        const string CS = "using EZ_B;\nclass S\n{\npublic static void Main(EZB[] e)\n{\nfor (int i = 1; i <= 3; i++) e[0].Servo.SetServoPosition(Servo.ServoPortEnum.D2, i * 20);\n}\n}";

        // Starts the window's code; returns the servo positions it sent.
        static List<int> Run(FormMaster f, EZB ezb, Action start = null)
        {
            List<int> moves = new List<int>();
            // Each call adds a new handler to the same board, so only the list made here is
            // returned.
            ezb.Servo.OnServoMove += (port, position) => moves.Add(position);
            UCCodeScript code = TestBoard.Field<UCCodeScript>(f, "ucCode");
            (start ?? (() => TestBoard.Call(code, "btnRun_Click", f, EventArgs.Empty)))();
            CodeRunner runner = TestBoard.Field<CodeRunner>(code, "_runner");
            // Polls at most 100 times at 50 ms, so a script that never ends is waited on for about
            // 5 seconds.
            for (int i = 0; i < 100 && runner.IsRunning; i++)
                Thread.Sleep(50);
            return moves;
        }

        [Fact]
        public void RecorderPlaysBackTheMovesInOrderWithTheirGaps()
        {
            EZB ezb = TestBoard.Connected();
            FormRecorder f = new FormRecorder(new[] { ezb });
            f.Configuration = new ConfigurationForm();
            TestBoard.Call(f, "btnRecord_Click", f, EventArgs.Empty);
            ezb.Servo.SetServoPosition(Servo.ServoPortEnum.D0, 10);
            Thread.Sleep(200);
            ezb.Servo.SetServoPosition(Servo.ServoPortEnum.D1, 50);
            // The gaps recorded are about 200 ms and then 400 ms.
            Thread.Sleep(400);
            ezb.Servo.SetServoPosition(Servo.ServoPortEnum.D0, 90);
            TestBoard.Call(f, "btnRecord_Click", f, EventArgs.Empty);
            // The move after the second record click comes after recording ended, so it must not
            // play back.
            ezb.Servo.SetServoPosition(Servo.ServoPortEnum.D2, 5);

            // Played back from the project as saved.
            Configuration project = new Configuration { ConfigurationFormList = new[] { f.Configuration } };
            FormRecorder g = new FormRecorder(new[] { ezb });
            g.Configuration = ConfigurationTools.DeserializeConfiguration(ConfigurationTools.GetConfigurationXML(project)).ConfigurationFormList[0];
            List<string> moves = new List<string>();
            List<long> times = new List<long>();
            Stopwatch clock = Stopwatch.StartNew();
            ezb.Servo.OnServoMove += (port, position) => { times.Add(clock.ElapsedMilliseconds); moves.Add(port + "=" + position); };
            g.SendCommand(Constants.WindowControlCommands.Start);
            for (int i = 0; i < 100 && moves.Count < 3; i++)
                Thread.Sleep(20);

            Assert.Equal(new[] { "D0=10", "D1=50", "D0=90" }, moves);
            // Each gap is allowed a margin of about 20 ms short and 120 ms long of its recorded
            // length.
            Assert.InRange(times[1] - times[0], 180, 320);
            Assert.InRange(times[2] - times[1], 380, 520);

            // Stop ends a playback part way.
            g.SendCommand(Constants.WindowControlCommands.Start);
            // About 100 ms in, D0=10 has played but the 200 ms gap to D1 has not ended, so Stop
            // leaves a count of 3 plus that one move.
            Thread.Sleep(100);
            g.SendCommand(Constants.WindowControlCommands.Stop);
            Thread.Sleep(700);
            Assert.Equal(4, moves.Count);
        }

        [Fact]
        public void VBAndCSharpScriptsMoveAServo()
        {
            EZB ezb = TestBoard.Connected();
            FormVBScript vb = new FormVBScript(new[] { ezb });
            vb.Configuration = new ConfigurationForm { VBScript = VB };
            FormCSharpScript cs = new FormCSharpScript(new[] { ezb });
            cs.Configuration = new ConfigurationForm { Script = CS };

            Assert.Equal(new[] { 20, 40, 60 }, Run(vb, ezb));
            // The C# window is started with the Start command instead of its Run button, and both
            // languages give the same three positions.
            Assert.Equal(new[] { 20, 40, 60 }, Run(cs, ezb, () => cs.SendCommand(Constants.WindowControlCommands.Start)));
            Assert.Equal(VB, vb.Configuration.VBScript);
            Assert.Equal(CS, cs.Configuration.Script);
        }

        [Fact]
        public void CodeWithAnErrorShowsTheCompilerMessageAndRunsNothing()
        {
            EZB ezb = TestBoard.Connected();
            FormCSharpScript cs = new FormCSharpScript(new[] { ezb });
            cs.Configuration = new ConfigurationForm { Script = CS.Replace("i * 20);", "i * 20)") };
            FormVBScript vb = new FormVBScript(new[] { ezb });
            vb.Configuration = new ConfigurationForm { VBScript = VB.Replace("Next", "Nxt") };

            Assert.Empty(Run(cs, ezb));
            Assert.Empty(Run(vb, ezb));
            Assert.StartsWith("Line 6: ", TestBoard.Field<TextBox>(TestBoard.Field<UCCodeScript>(cs, "ucCode"), "tbOutput").Text);
            Assert.Contains("Line 6: ", TestBoard.Field<TextBox>(TestBoard.Field<UCCodeScript>(vb, "ucCode"), "tbOutput").Text);
        }
    }
}
