/*
 * Runs one script for each change of the movement direction, using a single Executor that is
 * stopped before every new start. DIRECTIONS, the Scripts property, the _scripts text boxes and
 * Script_Changed all use one index order: Forward, Right, Reverse, Left, Stop. That order links
 * each direction to its text box and its configuration field. Executor results reach the status
 * label through OnDone, and closing the form stops any running script.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;
    using EZ_Builder.Script;

    /// <summary>
    /// Runs a script each time the board's movement changes direction: MovementScriptForward,
    /// Right, Reverse, Left or Stop. A new direction stops the script still running.
    /// </summary>
    public class FormMovementScript : FormMaster
    {
        /// <summary>
        /// Scripts, _scripts and Script_Changed use this same index order, so changing it means
        /// changing all four.
        /// </summary>
        private static readonly Movement.MovementDirectionEnum[] DIRECTIONS = { Movement.MovementDirectionEnum.Forward, Movement.MovementDirectionEnum.Right, Movement.MovementDirectionEnum.Reverse, Movement.MovementDirectionEnum.Left, Movement.MovementDirectionEnum.Stop };

        private MovementPanel _panel;
        private TextBox[] _scripts;
        private Label lblStatus;
        private Executor _executor;
        /// <summary>
        /// This is null until the first event, so the first direction in the list always gets its
        /// script run.
        /// </summary>
        private Movement.MovementDirectionEnum? _last;

        public FormMovementScript(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
            this.HelpID = 46;
        }

        private string[] Scripts
        {
            get
            {
                return new string[] { this._cf.MovementScriptForward, this._cf.MovementScriptRight, this._cf.MovementScriptReverse, this._cf.MovementScriptLeft, this._cf.MovementScriptStop };
            }
        }

        private void Movement_OnMovement(Movement.MovementDirectionEnum direction, byte speed)
        {
            int i = Array.IndexOf(DIRECTIONS, direction);
            // A repeat of the current direction is ignored, so its script is not restarted. A
            // direction missing from DIRECTIONS gives an index of -1 and is dropped without
            // updating _last.
            if (direction == this._last || i < 0)
                return;
            this._last = direction;
            // The previous script is stopped even when the new direction's script is empty.
            if (this._executor != null)
                this._executor.Stop();
            // A new executor is made the first time and whenever the form's board differs from the
            // one the current executor was made with.
            if (this._executor == null || this._executor.EZB != this.EZB)
            {
                this._executor = new Executor(this.EZB);
                this._executor.OnDone += this.Executor_OnDone;
            }
            // A blank script starts nothing, but _last has already moved on, so repeats of this
            // direction stay ignored.
            if (this.Scripts[i].Trim() == string.Empty)
                return;
            this._executor.StartScriptASync(this.Scripts[i]);
        }

        private void Executor_OnDone(Executor sender, string error)
        {
            // The label is updated through UI. An empty error string is shown as Done.
            this.UI(delegate { this.lblStatus.Text = error == string.Empty ? "Done" : error; });
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.MovementScript;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            for (int i = 0; i < this._scripts.Length; i++)
                this._scripts[i].Text = this.Scripts[i];
            this._panel.Attach(cf);
        }

        private void Script_Changed(object sender, EventArgs e)
        {
            this._cf.MovementScriptForward = this._scripts[0].Text;
            this._cf.MovementScriptRight = this._scripts[1].Text;
            this._cf.MovementScriptReverse = this._scripts[2].Text;
            this._cf.MovementScriptLeft = this._scripts[3].Text;
            this._cf.MovementScriptStop = this._scripts[4].Text;
        }

        private void InitializeComponent()
        {
            this._panel = new MovementPanel(this, this._ezbs, this.Movement_OnMovement, false);
            this._scripts = new TextBox[DIRECTIONS.Length];
            for (int i = 0; i < DIRECTIONS.Length; i++)
            {
                this.AddLabel(DIRECTIONS[i].ToString(), 8, 40 + i * 60);
                this._scripts[i] = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Location = new System.Drawing.Point(70, 40 + i * 60), Size = new System.Drawing.Size(250, 52) };
                this.Controls.Add(this._scripts[i]);
            }
            this.lblStatus = this.AddLabel(string.Empty, 8, 335);
            this.lblStatus.AutoSize = false;
            this.lblStatus.Size = new System.Drawing.Size(315, 30);
            this.FormClosed += delegate
            {
                if (this._executor != null)
                    this._executor.Stop();
            };
            this.Load += delegate
            {
                // Hooked once the settings are shown, so showing them does not write them back.
                foreach (TextBox t in this._scripts)
                    t.TextChanged += this.Script_Changed;
            };
            this.ClientSize = new System.Drawing.Size(330, 380);
        }
    }
}
