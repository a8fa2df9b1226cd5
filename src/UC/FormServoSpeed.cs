/*
 * Sets the speed of one servo from a track bar. Each user move of the bar sends the new value to
 * the configured port, unless no port is chosen or the board is not connected. The status label
 * tells which of these happened.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>A slider that sets the speed of ServoPort from SERVO_SPEED_FASTEST to SERVO_SPEED_SLOWEST.</summary>
    public class FormServoSpeed : FormMaster
    {
        private ComboBox cbBoard;
        private ComboBox cbPort;
        private TrackBar tbSpeed;
        private Label lblStatus;

        public FormServoSpeed(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void tbSpeed_Scroll(object sender, EventArgs e)
        {
            // A missing port is reported before a missing connection is checked.
            if (this._cf.ServoPort == Servo.ServoPortEnum.Not_Set)
                this.lblStatus.Text = "Port not set: nothing sent";
            else if (!this.EZB.IsConnected)
                this.lblStatus.Text = "Board " + this._cf.EZBIndex + " not connected";
            else
            {
                // The bar's value is sent as it is, since the bar's range is already
                // SERVO_SPEED_FASTEST to SERVO_SPEED_SLOWEST.
                this.EZB.Servo.SetServoSpeed(this._cf.ServoPort, this.tbSpeed.Value);
                this.lblStatus.Text = string.Format("{0} speed {1}", this._cf.ServoPort, this.tbSpeed.Value);
            }
        }

        private void InitializeComponent()
        {
            this.tbSpeed = new TrackBar();
            this.tbSpeed.Minimum = Servo.SERVO_SPEED_FASTEST;
            this.tbSpeed.Maximum = Servo.SERVO_SPEED_SLOWEST;
            this.tbSpeed.Location = new Point(5, 5);
            this.tbSpeed.Width = 250;
            this.tbSpeed.Scroll += new EventHandler(this.tbSpeed_Scroll);
            this.Controls.Add(this.tbSpeed);
            this.AddLabel("Fastest", 5, 45);
            this.AddLabel("Slowest", 210, 45);
            this.AddLabel("Board", 5, 70);
            this.cbBoard = this.AddBoardCombo(50, 70);
            this.AddLabel("Servo", 100, 70);
            this.cbPort = this.AddCombo(145, 70, 65, Enum.GetValues(typeof(Servo.ServoPortEnum)), delegate { this._cf.ServoPort = (Servo.ServoPortEnum)this.cbPort.SelectedItem; });
            this.lblStatus = this.AddLabel(string.Empty, 5, 100);
            this.ClientSize = new Size(260, 125);
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.ServoSpeed;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            this.cbPort.SelectedItem = cf.ServoPort;
            // The bar starts at the speed the board reports for the port. Setting Value in code
            // does not raise Scroll, so loading a configuration sends no speed.
            this.tbSpeed.Value = this.EZB.Servo.GetServoSpeed(cf.ServoPort);
        }
    }
}
