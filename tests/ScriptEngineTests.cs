/*
 * Runs scripts against a connected test board and reads back what the board logged or the state of
 * its ports. Run executes a script synchronously through Executor and collects each log line with
 * its prefix cut off. WaitUntil polls for the results of asynchronous runs and window commands.
 * The tests cover jumps and returns, conditional skipping, syntax checking before anything runs,
 * blocking waits and Stop, the script and console windows, and the printed command manual.
 * TestBoard.Input sets the simulated readings the board reports before or during a run.
 */
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EZ_B;
using EZ_Builder.Config.v1;
using EZ_Builder.Script;
using EZ_Builder.UC;
using Xunit;

namespace EZ_Builder.Tests
{
    public class ScriptEngineTests
    {
        /// <summary>Runs the script on a connected board and returns the board's output lines, without their time and board name.</summary>
        static List<string> Run(string script, out string error)
        {
            EZB ezb = TestBoard.Connected();
            List<string> lines = new List<string>();
            // The handler keeps everything after the first ": ", so "x: Servo D0 position 10"
            // becomes "Servo D0 position 10". For a line without ": ", IndexOf gives -1 and the
            // substring starts at index 1.
            ezb.OnLog += (s, line) => lines.Add(line.Substring(line.IndexOf(": ") + 2));
            // ExecuteScript returns error text, and the tests treat an empty string as a run
            // without error.
            error = new Executor(ezb).ExecuteScript(script);
            return lines;
        }

        /// <summary>
        /// Polls up to 100 times, 20 ms apart, so it gives up after about two seconds. The final
        /// call to done reports the state at that moment, whichever way the loop ended.
        /// </summary>
        static bool WaitUntil(System.Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
                Thread.Sleep(20);
            return done();
        }

        [Fact]
        public void GotoJumpsToTheLabelAndReturnComesBack()
        {
            string error;
            // In the first script, Goto(up) jumps past Set(D2), so only the servo move and D1 are
            // logged. In the second, Goto(sub) runs the labelled block, logging D2. Return then
            // resumes after the jump, logging D1, and the next Return ends the script.
            Assert.Equal(new[] { "Servo D0 position 10", "Digital D1 on" }, Run("Servo(D0, 10)\nSleep(200)\nGoto(up)\nSet(D2, on)\n:up\nSet(D1, on)", out error));
            Assert.Equal(new[] { "Digital D2 on", "Digital D1 on" }, Run("Goto(sub)\nSet(D1, on)\nReturn\n:sub\nSet(D2, on)\nReturn", out error));
            // Only the second run's error is checked here, because each call overwrites the out
            // variable.
            Assert.Equal(string.Empty, error);
        }

        [Fact]
        public void IfSkipsTheNextCommandWhenFalse()
        {
            string error;
            string script = "If(ADC, ADC0, >, 100)\nSet(D1, on)\nSet(D2, on)";
            // The same script runs twice with different ADC0 readings. 200 passes the "> 100"
            // test, so both Set commands run. 50 fails it, which skips only the command right
            // after If.
            TestBoard.Input("ADC0=200");
            Assert.Equal(new[] { "Digital D1 on", "Digital D2 on" }, Run(script, out error));
            TestBoard.Input("ADC0=50");
            Assert.Equal(new[] { "Digital D2 on" }, Run(script, out error));
        }

        [Fact]
        public void SyntaxErrorRunsNothing()
        {
            string error;
            // The second line fails the syntax check, and nothing from the valid first line is
            // logged either, so the check covers the whole script before any command runs.
            Assert.Empty(Run("Servo(D0, 10)\nServo(D0, 500)", out error));
            // The error from the run must be exactly the text SyntaxCheck reports for the same
            // script.
            Assert.Equal(SyntaxCheck.GetScriptErrors("Servo(D0, 10)\nServo(D0, 500)"), error);
            Assert.StartsWith("Syntax Error on line 2", error);
        }

        [Fact]
        public void WaitsEndOnInputAndStopEndsALoop()
        {
            TestBoard.Input("D3=0", "ADC0=0");
            EZB ezb = TestBoard.Connected();
            Executor ex = new Executor(ezb);
            string done = null;
            ex.OnDone += (s, e) => done = e;

            // The first wait holds until D3 is on. The second then needs ADC0 between 100 and 150.
            // Input 200 keeps the script waiting with D1 unset, and only 120 lets it finish.
            ex.StartScriptASync("Digital_Wait(D3, on)\nADC_Wait_Between(ADC0, 100, 150)\nSet(D1, on)");
            Thread.Sleep(200);
            TestBoard.Input("D3=1", "ADC0=200");
            Thread.Sleep(200);
            Assert.True(ex.IsRunning);
            Assert.False(ezb.Digital.GetDigitalPortOutput(Digital.DigitalPortEnum.D1));
            TestBoard.Input("D3=1", "ADC0=120");
            Assert.True(WaitUntil(() => done != null));
            Assert.True(ezb.Digital.GetDigitalPortOutput(Digital.DigitalPortEnum.D1));

            done = null;
            // This loop has no end of its own, so only Stop can end it. OnDone then reports an
            // empty string, the same value a run without error gives.
            ex.StartScriptASync(":loop\nToggleDigital(D2)\nSleep(50)\nGoto(loop)");
            Thread.Sleep(200);
            ex.Stop();
            Assert.True(WaitUntil(() => done != null));
            Assert.Equal(string.Empty, done);
            Assert.False(ex.IsRunning);
        }

        [Fact]
        public void ScriptWindowShowsTheSyntaxErrorOrRunsAndStops()
        {
            EZB ezb = TestBoard.Connected();
            FormScript f = new FormScript(new[] { ezb });
            ConfigurationForm cf = new ConfigurationForm();
            cf.Title = "Script";
            cf.Script = "Servo(D0, 500)";
            f.Configuration = cf;

            // Start on a script that fails the check writes the checker's message into the log box
            // and leaves servo D0 at 0.
            f.SendCommand(Constants.WindowControlCommands.Start);
            Assert.Contains(SyntaxCheck.GetScriptErrors(cf.Script), TestBoard.Field<TextBox>(f, "tbLog").Text);
            Assert.Equal(0, ezb.Servo.GetServoPosition(Servo.ServoPortEnum.D0));

            // Typing part of a command name fills the tips label with the matching template.
            // Letter case does not matter: "servou" matches ServoUp.
            TestBoard.Field<TextBox>(f, "tbScript").Text = "servou";
            Assert.Equal("ServoUp( servoPort, count )", TestBoard.Field<Label>(f, "lblTips").Text);
            // The looping script keeps the window running after the servo move, so IsRunning only
            // turns false through Stop.
            TestBoard.Field<TextBox>(f, "tbScript").Text = "Servo(D0, 10)\n:loop\nSleep(50)\nGoto(loop)";
            f.SendCommand(Constants.WindowControlCommands.Start);
            Assert.True(WaitUntil(() => ezb.Servo.GetServoPosition(Servo.ServoPortEnum.D0) == 10));
            Assert.True(f.IsRunning);
            f.SendCommand(Constants.WindowControlCommands.Stop);
            Assert.True(WaitUntil(() => !f.IsRunning));
        }

        [Fact]
        public void ConsoleRunsTheCommandKeepsItAndReachesAnotherWindow()
        {
            EZB ezb = TestBoard.Connected();
            using (FormMain main = new FormMain())
            {
                main.Show();
                FormScriptConsole console = new FormScriptConsole(new[] { ezb });
                ConfigurationForm cf = new ConfigurationForm();
                console.Configuration = cf;
                FormScript script = new FormScript(new[] { ezb });
                // This window is titled "Script", which is the name the console's ControlCommand
                // below uses to reach it.
                script.Configuration = new ConfigurationForm() { Title = "Script", Script = "Set(D4, on)" };
                script.Show();

                TestBoard.Field<TextBox>(console, "tbCommand").Text = "Set(D1, on)";
                console.RunCommand();
                TestBoard.Field<TextBox>(console, "tbCommand").Text = "ControlCommand(\"Script\", Start)";
                console.RunCommand();
                // Each check pumps Windows messages while waiting for D4, which only the script
                // window's own script sets.
                Assert.True(WaitUntil(() => { Application.DoEvents(); return ezb.Digital.GetDigitalPortOutput(Digital.DigitalPortEnum.D4); }));
                Assert.True(ezb.Digital.GetDigitalPortOutput(Digital.DigitalPortEnum.D1));
                // Both commands are kept in the console's configuration, in the order they ran.
                Assert.Equal(new[] { "Set(D1, on)", "ControlCommand(\"Script\", Start)" }, console.Configuration.ScriptConsoleCommandList);
                // Every open form except main is closed. ToArray copies the list first, because
                // closing a form changes Application.OpenForms.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != main).ToArray())
                    f.Close();
            }
        }

        [Fact]
        public void ManualListsEveryTemplateAndPrintsAllPages()
        {
            FormPrintManual f = new FormPrintManual();
            List<string> lines = FormPrintManual.GetManualLines();
            Assert.Contains("Servo( servoPort, position )", lines);
            Assert.Contains("Return", lines);
            // Indented manual lines must not be blank.
            Assert.All(lines.Where(l => l.StartsWith("    ")), l => Assert.True(l.Trim().Length > 0));

            int pages = 0;
            PrintPageEventArgs e;
            // The print handlers are called directly with a bitmap as the page, so no printer is
            // involved. BeginPrint is called once before the pages, as in a print job.
            TestBoard.Call(f, "document_BeginPrint", TestBoard.Field<PrintDocument>(f, "_document"), new PrintEventArgs());
            using (System.Drawing.Bitmap page = new System.Drawing.Bitmap(850, 1100))
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(page))
                do
                {
                    e = new PrintPageEventArgs(g, new System.Drawing.Rectangle(100, 100, 650, 900), new System.Drawing.Rectangle(0, 0, 850, 1100), null);
                    TestBoard.Call(f, "document_PrintPage", TestBoard.Field<PrintDocument>(f, "_document"), e);
                    pages++;
                }
                while (e.HasMorePages && pages < 100);
            Assert.InRange(pages, 2, 99);
            // _printLine must end equal to the number of manual lines, meaning every line went
            // onto some page.
            Assert.Equal(lines.Count, TestBoard.Field<int>(f, "_printLine"));
        }
    }
}
