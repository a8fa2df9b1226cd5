/*
 * Shows a digital input as On or Off. A SensorPoll calls read on its schedule, and read takes the
 * port from _cf each time. SetConfiguration passes each loaded configuration on to the poll after
 * the base has taken it.
 */
namespace EZ_Builder.UC
{
    using EZ_B;
    using EZ_Builder.Config.v1;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Reads DigitalPort every DigitalPortReadIntervalMs while the board is connected and shows on or
    /// off. The title's {0} shows the port.
    /// </summary>
    public class FormReadDigital : FormMaster
    {
        private SensorPoll poll;
        private Label lblState;

        public FormReadDigital(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void read()
        {
            bool on = this.EZB.Digital.GetDigitalPort(this._cf.DigitalPort);
            this.lblState.Text = on ? "On" : "Off";
            // Green for On and grey for Off; InitializeComponent gives the label's starting "Off"
            // the same grey.
            this.lblState.BackColor = on ? Color.LightGreen : Color.LightGray;
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.ReadDigital;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.poll.Show(cf);
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            this.poll = new SensorPoll(this, () => this.EZB, this.read, "DigitalPortReadIntervalMs");
            this.poll.AddList("Port", 95, 5, 130, 50, "DigitalPort");
            this.poll.TitlePort = "DigitalPort";
            this.poll.AddInterval("Every ms", 5, 33, 70);
            this.lblState = this.poll.AddReading("Off", 5, 60);
            this.lblState.BackColor = Color.LightGray;
            base.ClientSize = new Size(190, 100);
            base.MaximizeBox = false;
            base.Name = "FormReadDigital";
            base.ResumeLayout(false);
        }
    }
}
