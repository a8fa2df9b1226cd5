/*
 * Turns the direction callbacks of a MovementPanel into positions for a left and a right wheel
 * servo. Ports and positions are read from the shared configuration on every call, so edits take
 * effect on the next movement. The port combos, the six spinners and the check box copy their
 * values into that same configuration through Settings_Changed. SetConfiguration fills these
 * controls from the configuration and then attaches the panel to it.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// Movement panel for two modified (continuous) servos as wheels: each direction sets each
    /// wheel to its Forward or Reverse position; Stop sets the stop positions when
    /// ModifiedServoUseStop is on, else releases both servos.
    /// </summary>
    public class FormModifiedServoMovementPanel : FormMaster
    {
        private MovementPanel _panel;
        private ComboBox cbLeftPort;
        private ComboBox cbRightPort;
        /// <summary>
        /// These are six spinners in the order left and right Forward, then Reverse, then Stop.
        /// Index i sits in row i / 2 and column i % 2, and both SetConfiguration and
        /// Settings_Changed rely on this order.
        /// </summary>
        private NumericUpDown[] _positions;
        private CheckBox cbUseStop;

        public FormModifiedServoMovementPanel(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
            this.HelpID = 17;
        }

        private void Movement_OnMovement(Movement.MovementDirectionEnum direction, byte speed)
        {
            ConfigurationForm cf = this._cf;
            // Stop without ModifiedServoUseStop releases both ports instead of driving them to a
            // position. A Left turn runs the left wheel in reverse and the right wheel forward,
            // and Right is the mirror of this. Any direction other than these five does nothing.
            if (direction == Movement.MovementDirectionEnum.Stop && !cf.ModifiedServoUseStop)
            {
                this.EZB.Servo.ReleaseServo(cf.ModifiedServoLeftPort);
                this.EZB.Servo.ReleaseServo(cf.ModifiedServoRightPort);
            }
            else if (direction == Movement.MovementDirectionEnum.Stop)
                this.SetWheels(cf.ModifiedServoLeftStop, cf.ModifiedServoRightStop);
            else if (direction == Movement.MovementDirectionEnum.Forward)
                this.SetWheels(cf.ModifiedServoLeftForward, cf.ModifiedServoRightForward);
            else if (direction == Movement.MovementDirectionEnum.Reverse)
                this.SetWheels(cf.ModifiedServoLeftReverse, cf.ModifiedServoRightReverse);
            else if (direction == Movement.MovementDirectionEnum.Left)
                this.SetWheels(cf.ModifiedServoLeftReverse, cf.ModifiedServoRightForward);
            else if (direction == Movement.MovementDirectionEnum.Right)
                this.SetWheels(cf.ModifiedServoLeftForward, cf.ModifiedServoRightReverse);
        }

        /// <summary>
        /// Sets the left wheel, then the right, on the board that EZB names, using the ports held
        /// in _cf at the moment of the call.
        /// </summary>
        private void SetWheels(int left, int right)
        {
            this.EZB.Servo.SetServoPosition(this._cf.ModifiedServoLeftPort, left);
            this.EZB.Servo.SetServoPosition(this._cf.ModifiedServoRightPort, right);
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.ModifiedServoMovementPanel;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.cbLeftPort.SelectedItem = cf.ModifiedServoLeftPort;
            this.cbRightPort.SelectedItem = cf.ModifiedServoRightPort;
            // The values are in the same order as the _positions indices. Setting Value throws
            // ArgumentOutOfRangeException if a stored position lies outside SERVO_MIN..SERVO_MAX.
            int[] values = { cf.ModifiedServoLeftForward, cf.ModifiedServoRightForward, cf.ModifiedServoLeftReverse, cf.ModifiedServoRightReverse, cf.ModifiedServoLeftStop, cf.ModifiedServoRightStop };
            for (int i = 0; i < values.Length; i++)
                this._positions[i].Value = values[i];
            this.cbUseStop.Checked = cf.ModifiedServoUseStop;
            this._panel.Attach(cf);
        }

        private void Settings_Changed(object sender, EventArgs e)
        {
            // Settings_Changed reads every control at once. If it ran while SetConfiguration was
            // still filling them, it would write the remaining old spinner values over cf, and a
            // combo with no selection would make this unboxing cast throw.
            this._cf.ModifiedServoLeftPort = (Servo.ServoPortEnum)this.cbLeftPort.SelectedItem;
            this._cf.ModifiedServoRightPort = (Servo.ServoPortEnum)this.cbRightPort.SelectedItem;
            this._cf.ModifiedServoLeftForward = (int)this._positions[0].Value;
            this._cf.ModifiedServoRightForward = (int)this._positions[1].Value;
            this._cf.ModifiedServoLeftReverse = (int)this._positions[2].Value;
            this._cf.ModifiedServoRightReverse = (int)this._positions[3].Value;
            this._cf.ModifiedServoLeftStop = (int)this._positions[4].Value;
            this._cf.ModifiedServoRightStop = (int)this._positions[5].Value;
            this._cf.ModifiedServoUseStop = this.cbUseStop.Checked;
        }

        private void InitializeComponent()
        {
            this._panel = new MovementPanel(this, this._ezbs, this.Movement_OnMovement);
            int y = MovementPanel.BOTTOM;
            this.AddLabel("Left", 70, y);
            this.AddLabel("Right", 150, y);
            Array ports = Enum.GetValues(typeof(Servo.ServoPortEnum));
            this.AddLabel("Port", 8, y + 22);
            this.cbLeftPort = this.AddCombo(70, y + 22, 70, ports, null);
            this.cbRightPort = this.AddCombo(150, y + 22, 70, ports, null);
            string[] rows = { "Forward", "Reverse", "Stop" };
            this._positions = new NumericUpDown[6];
            for (int i = 0; i < 6; i++)
            {
                if (i % 2 == 0)
                    this.AddLabel(rows[i / 2], 8, y + 50 + i / 2 * 26);
                this._positions[i] = this.AddNumber(70 + i % 2 * 80, y + 50 + i / 2 * 26, Servo.SERVO_MIN, Servo.SERVO_MAX, null);
            }
            this.cbUseStop = this.AddCheck("Use stop positions (else release)", 8, y + 130, null);
            this.ClientSize = new System.Drawing.Size(260, y + 160);
            this.Load += delegate
            {
                // Hooked once the settings are shown, so showing them does not write them back.
                this.cbLeftPort.SelectedIndexChanged += this.Settings_Changed;
                this.cbRightPort.SelectedIndexChanged += this.Settings_Changed;
                foreach (NumericUpDown n in this._positions)
                    n.ValueChanged += this.Settings_Changed;
                this.cbUseStop.CheckedChanged += this.Settings_Changed;
            };
        }
    }
}
