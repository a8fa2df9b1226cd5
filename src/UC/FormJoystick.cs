/*
 * Every 100 ms, reads joystick 1's four axes. Each stick either positions two servos or proposes a
 * movement direction, and the chosen direction is passed to the board through DeviceInput every
 * tick. Button state changes run that button's down or up script. The settings controls write
 * straight into _cf as they are edited.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// Polls joystick 1: stick 1 (X1/Y1) and stick 2 (X2/Y2) set their servos within
    /// JoystickMin/Max, each invertible, or drive the board's Movement when
    /// Joystick1MovementControl / Joystick2MovementControl is on; button n runs
    /// JoystickScriptsDown[n] when pressed and JoystickScriptsUp[n] when released.
    /// </summary>
    public class FormJoystick : FormMaster
    {
        private Joystick _joystick = new Joystick(1);
        /// <summary>
        /// Kept across ticks, it receives each button's state and the chosen direction.
        /// </summary>
        private DeviceInput _input = new DeviceInput(Joystick.BUTTON_COUNT);
        private ServoAxis[] axes;
        private ComboBox cbBoard, cbButton;
        private CheckBox cbMove1, cbMove2;
        private TextBox tbDown, tbUp;
        private Label lblStatus;

        public FormJoystick(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            double[] values = new double[] { this._joystick.X1, this._joystick.Y1, this._joystick.X2, this._joystick.Y2 };
            bool[] movement = new bool[] { this._cf.Joystick1MovementControl, this._cf.Joystick2MovementControl };
            Movement.MovementDirectionEnum direction = Movement.MovementDirectionEnum.Stop;
            string status = string.Empty;
            for (int stick = 0; stick < 2; stick++)
            {
                // Stick 0 uses values and axes 0 and 1 (X1/Y1), and stick 1 uses 2 and 3 (X2/Y2).
                double x = values[stick * 2], y = values[stick * 2 + 1];
                // Only the first movement stick that is pushed past 0.5 sets the direction, and Y
                // is tested before X. For example, y=0.6 with x=0.9 gives Forward. A centred first
                // stick leaves Stop, so the second stick gets its turn.
                if (!movement[stick])
                    status += ServoAxis.MoveStick(this.EZB, this.axes[stick * 2], this.axes[stick * 2 + 1], x, y);
                else if (direction == Movement.MovementDirectionEnum.Stop)
                    direction = y > 0.5 ? Movement.MovementDirectionEnum.Forward : y < -0.5 ? Movement.MovementDirectionEnum.Reverse : x < -0.5 ? Movement.MovementDirectionEnum.Left : x > 0.5 ? Movement.MovementDirectionEnum.Right : direction;
            }
            // This runs every tick, so Stop is sent whenever no movement stick is deflected.
            this._input.Drive(this.EZB, direction);
            for (int n = 0; n < Joystick.BUTTON_COUNT; n++)
            {
                bool down = this._joystick.GetButton(n);
                // The new state picks the list: pressed runs JoystickScriptsDown[n], released runs
                // JoystickScriptsUp[n]. Nothing runs when Changed returns false.
                if (this._input.Changed(n, down))
                    this._input.RunScript(this.EZB, (down ? this._cf.JoystickScriptsDown : this._cf.JoystickScriptsUp)[n]);
            }
            this.lblStatus.Text = status + "Movement: " + this._input.Direction + Environment.NewLine + this._input.ScriptError;
        }

        /// <summary>
        /// Needs cbButton to have a selection. Setting the text boxes fires their TextChanged
        /// handlers, which write the same text back into the same slot.
        /// </summary>
        private void showScripts()
        {
            this.tbDown.Text = this._cf.JoystickScriptsDown[this.cbButton.SelectedIndex];
            this.tbUp.Text = this._cf.JoystickScriptsUp[this.cbButton.SelectedIndex];
        }

        private void InitializeComponent()
        {
            this.AddLabel("Board", 5, 5);
            this.cbBoard = this.AddBoardCombo(60, 5);
            this.cbMove1 = this.AddCheck("Stick 1 drives movement", 110, 5, delegate { this._cf.Joystick1MovementControl = this.cbMove1.Checked; });
            this.cbMove2 = this.AddCheck("Stick 2 drives movement", 110, 25, delegate { this._cf.Joystick2MovementControl = this.cbMove2.Checked; });
            string[] names = new string[] { "X1", "Y1", "X2", "Y2" };
            this.axes = new ServoAxis[4];
            for (int i = 0; i < 4; i++)
            {
                string a = names[i];
                this.axes[i] = new ServoAxis(this, a, 5, 50 + i * 28, "Joystick" + a + "Servo", "JoystickMin" + a, "JoystickMax" + a, "JoystickInvert" + a);
            }
            string[] buttons = new string[Joystick.BUTTON_COUNT];
            for (int n = 0; n < buttons.Length; n++)
                buttons[n] = "Button " + n;
            this.cbButton = this.AddCombo(5, 165, 80, buttons, delegate { this.showScripts(); });
            this.AddLabel("Down", 95, 165);
            this.tbDown = new TextBox();
            this.tbDown.Location = new Point(135, 165);
            this.tbDown.Width = 220;
            this.tbDown.TextChanged += delegate { this._cf.JoystickScriptsDown[this.cbButton.SelectedIndex] = this.tbDown.Text; };
            this.AddLabel("Up", 95, 192);
            this.tbUp = new TextBox();
            this.tbUp.Location = new Point(135, 192);
            this.tbUp.Width = 220;
            this.tbUp.TextChanged += delegate { this._cf.JoystickScriptsUp[this.cbButton.SelectedIndex] = this.tbUp.Text; };
            this.Controls.Add(this.tbDown);
            this.Controls.Add(this.tbUp);
            this.lblStatus = this.AddLabel(string.Empty, 5, 220);
            this.lblStatus.AutoSize = false;
            this.lblStatus.Size = new Size(350, 75);
            this.AddTimer(100, this.timer_Tick);
            this.ClientSize = new Size(360, 300);
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.Joystick;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            this.cbMove1.Checked = cf.Joystick1MovementControl;
            this.cbMove2.Checked = cf.Joystick2MovementControl;
            foreach (ServoAxis axis in this.axes)
                axis.Show(cf);
            // If the index was already 0, no change event fires, so showScripts is also called
            // directly.
            this.cbButton.SelectedIndex = 0;
            this.showScripts();
        }
    }
}
