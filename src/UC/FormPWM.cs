/*
 * Sends the track bar's value as PWM to the configured digital port each time the user moves the
 * slider, or reports that the selected board is not connected. Port changes are saved to PWMPort
 * as soon as the combo's selection changes.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>A slider that sets the PWM duty of PWMPort from PWM_MIN to PWM_MAX.</summary>
    public class FormPWM : FormMaster
    {
        private ComboBox cbBoard;
        private ComboBox cbPort;
        private TrackBar tbPWM;
        private Label lblStatus;

        public FormPWM(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void tbPWM_Scroll(object sender, EventArgs e)
        {
            // Scroll fires only when the user moves the slider, so nothing is sent when the form
            // opens. The slider value itself is not kept in the configuration.
            if (!this.EZB.IsConnected)
                this.lblStatus.Text = "Board " + this._cf.EZBIndex + " not connected";
            else
            {
                this.EZB.PWM.SetPWM(this._cf.PWMPort, this.tbPWM.Value);
                // The status repeats the port and value just sent, so it shows the last value the
                // board accepted.
                this.lblStatus.Text = string.Format("{0} PWM {1}", this._cf.PWMPort, this.tbPWM.Value);
            }
        }

        private void InitializeComponent()
        {
            this.tbPWM = new TrackBar();
            this.tbPWM.Minimum = PWM.PWM_MIN;
            this.tbPWM.Maximum = PWM.PWM_MAX;
            this.tbPWM.TickFrequency = 10;
            this.tbPWM.Location = new Point(5, 5);
            this.tbPWM.Width = 250;
            this.tbPWM.Scroll += new EventHandler(this.tbPWM_Scroll);
            this.Controls.Add(this.tbPWM);
            this.AddLabel("Board", 5, 50);
            this.cbBoard = this.AddBoardCombo(50, 50);
            this.AddLabel("Port", 100, 50);
            this.cbPort = this.AddCombo(145, 50, 65, Enum.GetValues(typeof(Digital.DigitalPortEnum)), delegate { this._cf.PWMPort = (Digital.DigitalPortEnum)this.cbPort.SelectedItem; });
            this.lblStatus = this.AddLabel(string.Empty, 5, 80);
            this.ClientSize = new Size(260, 105);
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.PWM;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            this.cbPort.SelectedItem = cf.PWMPort;
        }
    }
}
