/*
 * Every 100 ms the timer turns the tracker's yaw and pitch into fractions centred on 0.5 and hands
 * them to two ServoAxis objects, whose Move results make up the status text. The same yaw fraction
 * is then placed on the X axis's range to decide whether the robot should turn. DeviceInput.Drive
 * gets that choice, Stop included, on every tick. Each control writes into the configuration when
 * changed, and SetConfiguration fills the controls back.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// Polls the Vuzix head tracker: yaw sets VuzixPadServoX and pitch VuzixPadServoY, each within its
    /// range and invertible. At sensitivity 1 the head's -90..90 degrees cover the whole range, at 2
    /// half of that. With VuzixAutoTurn the robot turns toward the head's side while the head's
    /// horizontal position is outside VuzixMinX..VuzixMaxX (VuzixInvertTurn swaps the sides).
    /// </summary>
    public class FormVuzix : FormMaster
    {
        private Vuzix _vuzix = new Vuzix();
        private DeviceInput _input = new DeviceInput(0);
        private ServoAxis axisX, axisY;
        private ComboBox cbBoard;
        private NumericUpDown nudSensitivityX, nudSensitivityY, nudTurnMin, nudTurnMax;
        private CheckBox cbAutoTurn, cbInvertTurn;
        private Label lblStatus;

        public FormVuzix(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // This gives a fraction of the range: yaw 45 at sensitivity 1 gives 0.5 + 45/180 =
            // 0.75, and at sensitivity 2 it gives 1.0.
            double x = 0.5 + this._vuzix.Yaw * this._cf.VuzixSensitivityX / 180;
            double y = 0.5 + this._vuzix.Pitch * this._cf.VuzixSensitivityY / 180;
            this.lblStatus.Text = this.axisX.Move(this.EZB, x) + Environment.NewLine + this.axisY.Move(this.EZB, y);
            Movement.MovementDirectionEnum turn = Movement.MovementDirectionEnum.Stop;
            // The fraction is expressed on VuzixPadMinX..VuzixPadMaxX without inversion, so it can
            // be compared with VuzixMinX and VuzixMaxX, which are entered on the servo scale.
            int head = ServoPosition(x, this._cf.VuzixPadMinX, this._cf.VuzixPadMaxX, false);
            // Past VuzixMaxX the robot turns Right and past VuzixMinX it turns Left; the != with
            // VuzixInvertTurn swaps the two.
            if (this._cf.VuzixAutoTurn && (head >= this._cf.VuzixMaxX || head <= this._cf.VuzixMinX))
                turn = (head >= this._cf.VuzixMaxX) != this._cf.VuzixInvertTurn ? Movement.MovementDirectionEnum.Right : Movement.MovementDirectionEnum.Left;
            this._input.Drive(this.EZB, turn);
            this.lblStatus.Text += Environment.NewLine + "Turn: " + this._input.Direction;
        }

        private NumericUpDown addNumber(string text, int x, int y, decimal min, decimal max, int decimals, EventHandler changed)
        {
            this.AddLabel(text, x, y);
            NumericUpDown n = this.AddNumber(x + 75, y, min, max, changed);
            n.DecimalPlaces = decimals;
            // Boxes with decimal places step by 0.1, and whole-number boxes step by 1.
            n.Increment = decimals > 0 ? 0.1M : 1;
            return n;
        }

        private void InitializeComponent()
        {
            this.AddLabel("Board", 5, 5);
            this.cbBoard = this.AddBoardCombo(60, 5);
            this.axisX = new ServoAxis(this, "Yaw", 5, 35, "VuzixPadServoX", "VuzixPadMinX", "VuzixPadMaxX", "VuzixInvertX");
            this.axisY = new ServoAxis(this, "Pitch", 5, 63, "VuzixPadServoY", "VuzixPadMinY", "VuzixPadMaxY", "VuzixInvertY");
            this.nudSensitivityX = this.addNumber("Sensitivity X", 5, 93, 0.1M, 10, 1, delegate { this._cf.VuzixSensitivityX = (double)this.nudSensitivityX.Value; });
            this.nudSensitivityY = this.addNumber("Sensitivity Y", 180, 93, 0.1M, 10, 1, delegate { this._cf.VuzixSensitivityY = (double)this.nudSensitivityY.Value; });
            this.cbAutoTurn = this.AddCheck("Auto turn", 5, 123, delegate { this._cf.VuzixAutoTurn = this.cbAutoTurn.Checked; });
            this.cbInvertTurn = this.AddCheck("Invert turn", 100, 123, delegate { this._cf.VuzixInvertTurn = this.cbInvertTurn.Checked; });
            this.nudTurnMin = this.addNumber("Turn below", 5, 150, Servo.SERVO_MIN, Servo.SERVO_MAX, 0, delegate { this._cf.VuzixMinX = (int)this.nudTurnMin.Value; });
            this.nudTurnMax = this.addNumber("Turn above", 180, 150, Servo.SERVO_MIN, Servo.SERVO_MAX, 0, delegate { this._cf.VuzixMaxX = (int)this.nudTurnMax.Value; });
            this.lblStatus = this.AddLabel(string.Empty, 5, 180);
            this.AddTimer(100, this.timer_Tick);
            this.ClientSize = new Size(360, 235);
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.Vuzix;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            this.axisX.Show(cf);
            this.axisY.Show(cf);
            this.nudSensitivityX.Value = (decimal)cf.VuzixSensitivityX;
            this.nudSensitivityY.Value = (decimal)cf.VuzixSensitivityY;
            this.cbAutoTurn.Checked = cf.VuzixAutoTurn;
            this.cbInvertTurn.Checked = cf.VuzixInvertTurn;
            this.nudTurnMin.Value = cf.VuzixMinX;
            this.nudTurnMax.Value = cf.VuzixMaxX;
        }
    }
}
