/*
 * Edits a script, checks it and runs it on one board, with tips for the line under the cursor.
 * Each edit is written to _cf.Script at once, so Run always checks and runs the current text. Run
 * stops any earlier executor and builds a fresh one, whose log lines and end report come back
 * through handlers into tbLog. The Run button stays disabled from the start of a run until the
 * current executor reports done, and closing the window stops the script.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;
    using EZ_Builder.Script;

    /// <summary>
    /// EZ Script: edits cf.Script with command tips for the line being typed, checks the script
    /// and runs it on the chosen board. Answers the Start and Stop control commands.
    /// </summary>
    public class FormScript : FormMaster
    {
        private ComboBox cbBoard;
        private Button btnRun;
        private Button btnStop;
        private CheckBox cbDebug;
        private CheckBox cbProgress;
        private TextBox tbScript;
        private Label lblTips;
        private TextBox tbLog;
        private Executor _executor;

        public FormScript(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// False before the first Run, because no executor exists yet.
        /// </summary>
        public bool IsRunning
        {
            get
            {
                return this._executor != null && this._executor.IsRunning;
            }
        }

        /// <summary>Checks the script; on an error shows it and runs nothing, else runs it on the board.</summary>
        public void Run()
        {
            // An empty result means the script has no errors; any other text is the error report,
            // and nothing is started.
            string error = SyntaxCheck.GetScriptErrors(this._cf.Script);
            if (error != string.Empty)
            {
                this.log(error);
                return;
            }

            // The old executor is stopped before the field is pointed at a new one, so
            // executor_OnDone can tell which run ended.
            this.StopScript();
            this._executor = new Executor(this.EZB);
            this._executor.Debug = this._cf.DebugVerbose;
            this._executor.OnLog += delegate(Executor sender, string line) { this.UI(() => this.log(line)); };
            this._executor.OnDone += new Executor.OnDoneHandler(this.executor_OnDone);
            if (this._cf.ScriptReportProgress)
                this.log("Script started");
            this.btnRun.Enabled = false;
            this._executor.StartScriptASync(this._cf.Script);
        }

        public void StopScript()
        {
            if (this._executor != null)
                this._executor.Stop();
        }

        public override void SendCommand(Constants.WindowControlCommands controlCommand)
        {
            if (controlCommand == Constants.WindowControlCommands.Start)
                this.Run();
            else if (controlCommand == Constants.WindowControlCommands.Stop)
                this.StopScript();
            else
                base.SendCommand(controlCommand);
        }

        private void executor_OnDone(Executor sender, string error)
        {
            this.UI(delegate
            {
                if (error != string.Empty)
                    this.log(error);
                else if (this._cf.ScriptReportProgress)
                    this.log("Script done");
                // Only the current executor turns Run back on. An older executor that finishes
                // after a newer Run has started leaves the button disabled until the newer run is
                // done.
                if (sender == this._executor)
                    this.btnRun.Enabled = true;
            });
        }

        private void log(string line)
        {
            this.tbLog.AppendText(line + Environment.NewLine);
        }

        /// <summary>Shows the command templates that start with the line under the cursor.</summary>
        private void showTips()
        {
            string text = this.tbScript.Text;
            // The -1 keeps a cursor at the end of a line on that line. For "ab\ncd" with the
            // cursor at 2, the search starts at 1 and finds no newline, so start is 0 and the line
            // read is "ab". Searching from 2 would find the newline itself and read "cd".
            int start = text.LastIndexOf('\n', Math.Max(0, Math.Min(this.tbScript.SelectionStart, text.Length) - 1)) + 1;
            int end = text.IndexOf('\n', start);
            // When no newline follows, the line runs to the end of the text.
            string line = text.Substring(start, (end < 0 ? text.Length : end) - start).Trim();
            this.lblTips.Text = string.Join(Environment.NewLine, SyntaxCheck.GetCommandHelp(line));
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.Script;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            this.cbDebug.Checked = cf.DebugVerbose;
            this.cbProgress.Checked = cf.ScriptReportProgress;
            // Setting the text raises TextChanged, which writes the text back into cf.Script and
            // refreshes the tips.
            this.tbScript.Text = cf.Script;
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            this.AddLabel("Board", 5, 6);
            this.cbBoard = this.AddBoardCombo(45, 6);
            this.btnRun = this.AddButton("Run", 95, 5, delegate { this.Run(); });
            this.btnStop = this.AddButton("Stop", 175, 5, delegate { this.StopScript(); });
            this.cbDebug = this.AddCheck("Debug", 260, 8, delegate { this._cf.DebugVerbose = this.cbDebug.Checked; });
            this.cbProgress = this.AddCheck("Report progress", 320, 8, delegate { this._cf.ScriptReportProgress = this.cbProgress.Checked; });
            this.tbScript = new TextBox();
            this.tbScript.Multiline = true;
            this.tbScript.AcceptsReturn = true;
            this.tbScript.ScrollBars = ScrollBars.Both;
            this.tbScript.WordWrap = false;
            this.tbScript.Font = new Font(FontFamily.GenericMonospace, 9f);
            this.tbScript.Location = new Point(5, 35);
            this.tbScript.Size = new Size(440, 190);
            this.tbScript.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            this.tbScript.TextChanged += delegate { this._cf.Script = this.tbScript.Text; this.showTips(); };
            this.tbScript.KeyUp += delegate { this.showTips(); };
            this.tbScript.MouseUp += delegate { this.showTips(); };
            this.lblTips = new Label();
            this.lblTips.ForeColor = Color.DimGray;
            this.lblTips.Location = new Point(5, 230);
            this.lblTips.Size = new Size(440, 45);
            this.lblTips.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            this.tbLog = new TextBox();
            this.tbLog.Multiline = true;
            this.tbLog.ReadOnly = true;
            this.tbLog.ScrollBars = ScrollBars.Vertical;
            this.tbLog.Location = new Point(5, 280);
            this.tbLog.Size = new Size(440, 110);
            this.tbLog.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            this.Controls.Add(this.tbScript);
            this.Controls.Add(this.lblTips);
            this.Controls.Add(this.tbLog);
            base.ClientSize = new Size(450, 395);
            base.Name = "FormScript";
            this.Text = "Script";
            base.FormClosed += delegate { this.StopScript(); };
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
