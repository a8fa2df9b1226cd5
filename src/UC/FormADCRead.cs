/*
 * Shows one ADC reading, refreshed by a SensorPoll. The form hands SensorPoll a getter for the
 * current board, the read callback and the config key for its interval. SensorPoll then calls
 * read, which fetches the value of the configured port and writes it to the value label.
 */
namespace EZ_Builder.UC
{
    using EZ_B;
    using EZ_Builder.Config.v1;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Reads ADCPort every ADCReadIntervalMs while the board is connected and shows the value. The
    /// title's {0} shows the port.
    /// </summary>
    public class FormADCRead : FormMaster
    {
        private SensorPoll poll;
        private Label lblValue;

        public FormADCRead(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void read()
        {
            // Runs each time the poll fires; the port comes from the configuration, so a change of
            // port takes effect on the next call.
            this.lblValue.Text = this.EZB.ADC.GetADCValue(this._cf.ADCPort).ToString();
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.ReadADC;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            // The base class fills _cf first, so the poll shows the settings as loaded.
            this.poll.Show(cf);
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            this.poll = new SensorPoll(this, () => this.EZB, this.read, "ADCReadIntervalMs");
            this.poll.AddList("Port", 95, 5, 130, 60, "ADCPort");
            this.poll.TitlePort = "ADCPort";
            this.poll.AddInterval("Every ms", 5, 33, 70);
            this.lblValue = this.poll.AddReading("0", 5, 60);
            base.ClientSize = new Size(200, 100);
            base.MaximizeBox = false;
            base.Name = "FormADCRead";
            base.ResumeLayout(false);
        }
    }
}
