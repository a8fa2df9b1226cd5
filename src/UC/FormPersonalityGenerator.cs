/*
 * A WinForms Timer fires at random intervals, and each tick may start one randomly chosen script
 * on a new Executor. The method schedule then draws the next interval and updates the status. The
 * timer is only started in SetConfiguration, and the pause commands in SendCommand turn it off and
 * on. The list box and text box edit PersonalityGeneratorScript in place: showScripts replaces the
 * array and rebuilds the list, and the selected index links a list entry to an array element.
 */
namespace EZ_Builder.UC
{
    using EZ_B;
    using EZ_Builder.Config.v1;
    using EZ_Builder.Script;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Every random PersonalityGeneratorMin..Max seconds runs one random script of
    /// PersonalityGeneratorScript, skipping while the robot moves when
    /// PersonalityGeneratorDisableWhenMoving. PauseOn stops it, PauseOff starts it again.
    /// </summary>
    public class FormPersonalityGenerator : FormMaster
    {
        /// <summary>
        /// One generator is shared by all instances of this form.
        /// </summary>
        private static readonly Random _random = new Random();
        private Timer timer;
        private Executor _executor;
        private ComboBox cbBoard;
        private NumericUpDown nudMin;
        private NumericUpDown nudMax;
        private CheckBox cbDisableWhenMoving;
        private ListBox lbScripts;
        private TextBox tbScript;
        private Label lblStatus;

        public FormPersonalityGenerator(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        /// <summary>Waits a new random Min..Max seconds and shows what was done.</summary>
        private void schedule(string done)
        {
            // Min is at least 1 and max is at least min, so Next(min, max + 1) covers min..max
            // inclusive. For example, Min 0 and Max 0 give 1 s, and Min 5 and Max 3 give 5 s.
            int min = Math.Max(1, this._cf.PersonalityGeneratorMin);
            this.timer.Interval = _random.Next(min, Math.Max(min, this._cf.PersonalityGeneratorMax) + 1) * 1000;
            // When the timer is disabled, the label shows Paused whatever done says.
            this.lblStatus.Text = this.timer.Enabled ? string.Format("{0}. Next in {1} s", done, this.timer.Interval / 1000) : "Paused";
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            string done;
            string[] scripts = this._cf.PersonalityGeneratorScript;
            // Movement is checked first, and a script that is still running also blocks a new one.
            // In either case the tick only reschedules.
            if (this._cf.PersonalityGeneratorDisableWhenMoving && this.EZB.Movement.CurrentDirection != Movement.MovementDirectionEnum.Stop)
                done = "Skipped while moving";
            else if (scripts.Length == 0 || (this._executor != null && this._executor.IsRunning))
                done = "Nothing run";
            else
            {
                int i = _random.Next(scripts.Length);
                // A new executor is made for each run. The old one is replaced only after it has
                // finished, since a running one leads to the Nothing run branch above.
                this._executor = new Executor(this.EZB);
                this._executor.StartScriptASync(scripts[i]);
                done = "Ran script " + (i + 1);
            }
            // Rescheduled after every tick, whichever branch ran.
            this.schedule(done);
        }

        public override void SendCommand(Constants.WindowControlCommands controlCommand)
        {
            if (controlCommand != Constants.WindowControlCommands.PauseOn && controlCommand != Constants.WindowControlCommands.PauseOff)
            {
                base.SendCommand(controlCommand);
                return;
            }
            // PauseOn stops the running script at once, while PauseOff only re-enables the timer
            // and does not resume anything.
            if (controlCommand == Constants.WindowControlCommands.PauseOn && this._executor != null)
                this._executor.Stop();
            this.UI(delegate
            {
                // The timer is switched before schedule, so schedule shows the next interval after
                // PauseOff and Paused after PauseOn.
                this.timer.Enabled = controlCommand == Constants.WindowControlCommands.PauseOff;
                this.schedule("Started");
            });
        }

        private void showScripts(List<string> scripts, int select)
        {
            // The array is replaced before the list is rebuilt. Clearing and reselecting fire
            // lbScripts_SelectedIndexChanged, which reads the new array by index.
            this._cf.PersonalityGeneratorScript = scripts.ToArray();
            this.lbScripts.Items.Clear();
            for (int i = 0; i < scripts.Count; i++)
                this.lbScripts.Items.Add("Script " + (i + 1));
            // The selection is clamped to the last entry. Add passes Count, which selects the new
            // item. Removing the last entry selects the one before it, and an empty list gives -1,
            // which clears the selection.
            this.lbScripts.SelectedIndex = Math.Min(select, scripts.Count - 1);
            this.tbScript.Enabled = scripts.Count > 0;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Appends an empty script and selects it.
            List<string> scripts = new List<string>(this._cf.PersonalityGeneratorScript) { string.Empty };
            this.showScripts(scripts, scripts.Count);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            List<string> scripts = new List<string>(this._cf.PersonalityGeneratorScript);
            int i = this.lbScripts.SelectedIndex;
            // With no selection nothing is removed, but the list is still rebuilt with nothing
            // selected.
            if (i >= 0)
                scripts.RemoveAt(i);
            this.showScripts(scripts, i);
        }

        private void lbScripts_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = this.lbScripts.SelectedIndex;
            // Line endings are made CRLF so the multiline box shows the breaks, so "a\nb" and
            // "a\r\nb" both become "a\r\nb". Setting Text also fires tbScript_TextChanged, which
            // stores the converted text back into the array.
            this.tbScript.Text = i >= 0 ? this._cf.PersonalityGeneratorScript[i].Replace("\r\n", "\n").Replace("\n", "\r\n") : string.Empty;
        }

        private void tbScript_TextChanged(object sender, EventArgs e)
        {
            // With no selection the edit is not stored anywhere.
            if (this.lbScripts.SelectedIndex >= 0)
                this._cf.PersonalityGeneratorScript[this.lbScripts.SelectedIndex] = this.tbScript.Text;
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.PersonalityGenerator;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            this.nudMin.Value = cf.PersonalityGeneratorMin;
            this.nudMax.Value = cf.PersonalityGeneratorMax;
            this.cbDisableWhenMoving.Checked = cf.PersonalityGeneratorDisableWhenMoving;
            this.showScripts(new List<string>(cf.PersonalityGeneratorScript), 0);
            // Start comes before schedule so the status reads as running rather than Paused. The
            // first run waits one full random interval.
            this.timer.Start();
            this.schedule("Started");
        }

        private void InitializeComponent()
        {
            this.timer = new Timer();
            this.FormClosed += delegate
            {
                this.timer.Dispose();
                if (this._executor != null)
                    this._executor.Stop();
            };
            this.timer.Tick += new EventHandler(this.timer_Tick);
            this.AddLabel("Board", 5, 5);
            this.cbBoard = this.AddBoardCombo(50, 5);
            this.AddLabel("Every", 5, 32);
            this.nudMin = this.AddNumber(50, 32, 0, 3600, delegate { this._cf.PersonalityGeneratorMin = (int)this.nudMin.Value; });
            this.AddLabel("to", 115, 32);
            this.nudMax = this.AddNumber(135, 32, 0, 3600, delegate { this._cf.PersonalityGeneratorMax = (int)this.nudMax.Value; });
            this.AddLabel("seconds", 200, 32);
            this.cbDisableWhenMoving = this.AddCheck("Skip while the robot moves", 5, 59, delegate { this._cf.PersonalityGeneratorDisableWhenMoving = this.cbDisableWhenMoving.Checked; });
            this.lbScripts = new ListBox();
            this.lbScripts.Location = new Point(5, 86);
            this.lbScripts.Size = new Size(90, 120);
            this.lbScripts.SelectedIndexChanged += new EventHandler(this.lbScripts_SelectedIndexChanged);
            this.Controls.Add(this.lbScripts);
            this.tbScript = new TextBox();
            this.tbScript.Location = new Point(100, 86);
            this.tbScript.Size = new Size(235, 120);
            this.tbScript.Multiline = true;
            this.tbScript.TextChanged += new EventHandler(this.tbScript_TextChanged);
            this.Controls.Add(this.tbScript);
            this.AddButton("Add", 5, 211, new EventHandler(this.btnAdd_Click));
            this.AddButton("Remove", 85, 211, new EventHandler(this.btnRemove_Click));
            this.lblStatus = this.AddLabel(string.Empty, 5, 240);
            this.ClientSize = new Size(340, 265);
            this.Name = "FormPersonalityGenerator";
        }
    }
}
