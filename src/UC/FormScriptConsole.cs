/*
 * Runs single commands typed into a box on one board and keeps them as a history. RunCommand
 * records each command in _cf.ScriptConsoleCommandList and in the list box before starting it. It
 * reuses one executor for as long as the board stays the same. The command's log lines and any
 * error reported at its end go to tbLog.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;
    using EZ_Builder.Script;

    /// <summary>
    /// Script Console: a command typed and entered runs at once on the chosen board. Entered
    /// commands are kept in ScriptConsoleCommandList; picking one from the history types it again.
    /// </summary>
    public class FormScriptConsole : FormMaster
    {
        private ComboBox cbBoard;
        private TextBox tbCommand;
        private ListBox lbHistory;
        private TextBox tbLog;
        private Executor _executor;

        public FormScriptConsole(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        /// <summary>Runs the typed command on the board and adds it to the history.</summary>
        public void RunCommand()
        {
            // Blank or whitespace-only input is ignored and is not recorded.
            string command = this.tbCommand.Text.Trim();
            if (command == string.Empty)
                return;

            List<string> history = new List<string>(this._cf.ScriptConsoleCommandList);
            // Empty entries are dropped each time the list is rewritten. Repeated commands are
            // kept, so the same command can appear many times.
            history.RemoveAll(s => s == string.Empty);
            history.Add(command);
            this._cf.ScriptConsoleCommandList = history.ToArray();
            this.lbHistory.Items.Add(command);
            this.tbCommand.Clear();
            this.log("> " + command);

            // A new executor is made for the first command and whenever the selected board differs
            // from the one the current executor was built for. Otherwise commands share one
            // executor.
            if (this._executor == null || this._executor.EZB != this.EZB)
            {
                this._executor = new Executor(this.EZB);
                this._executor.OnLog += delegate(Executor sender, string line) { this.UI(() => this.log(line)); };
                this._executor.OnDone += delegate(Executor sender, string error)
                {
                    if (error != string.Empty)
                        this.UI(() => this.log(error));
                };
            }
            this._executor.StartScriptASync(command);
        }

        private void log(string line)
        {
            this.tbLog.AppendText(line + Environment.NewLine);
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.ScriptConsole;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            this.lbHistory.Items.Clear();
            // Empty entries are skipped here just as RunCommand skips them, so the list box
            // matches the saved history.
            foreach (string command in cf.ScriptConsoleCommandList)
                if (command != string.Empty)
                    this.lbHistory.Items.Add(command);
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            this.AddLabel("Board", 5, 6);
            this.cbBoard = this.AddBoardCombo(45, 6);
            this.tbCommand = new TextBox();
            this.tbCommand.Location = new Point(5, 35);
            this.tbCommand.Size = new Size(300, 20);
            this.tbCommand.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbCommand.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Enter)
                {
                    e.SuppressKeyPress = true;
                    this.RunCommand();
                }
            };
            this.AddButton("Run", 310, 34, delegate { this.RunCommand(); }).Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.tbLog = new TextBox();
            this.tbLog.Multiline = true;
            this.tbLog.ReadOnly = true;
            this.tbLog.ScrollBars = ScrollBars.Vertical;
            this.tbLog.Location = new Point(5, 62);
            this.tbLog.Size = new Size(380, 140);
            this.tbLog.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            this.lbHistory = new ListBox();
            this.lbHistory.Location = new Point(5, 208);
            this.lbHistory.Size = new Size(380, 95);
            this.lbHistory.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            this.lbHistory.SelectedIndexChanged += delegate
            {
                if (this.lbHistory.SelectedItem != null)
                    this.tbCommand.Text = this.lbHistory.SelectedItem.ToString();
            };
            this.Controls.Add(this.tbCommand);
            this.Controls.Add(this.tbLog);
            this.Controls.Add(this.lbHistory);
            base.ClientSize = new Size(390, 305);
            base.Name = "FormScriptConsole";
            this.Text = "Script Console";
            base.FormClosed += delegate { if (this._executor != null) this._executor.Stop(); };
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
