/*
 * Drives a UCRadar from a SensorPoll: each poll tick calls read, which asks the radar for one
 * step. The ports come from _cf, which SetConfiguration refreshes and then passes on to the poll.
 */
namespace EZ_Builder.UC
{
    using EZ_B;
    using EZ_Builder.Config.v1;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Ping radar: every PingReadIntervalMS, while the board is connected, the radar takes one step
    /// of its sweep, reading the ping sensor on PingTriggerPort/PingEchoPort.
    /// </summary>
    public class FormPingRadarScan : FormMaster
    {
        private SensorPoll poll;
        private UCRadar ucRadar;

        public FormPingRadarScan(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void read()
        {
            // The reading goes in as a delegate rather than a value, so it reads _cf's ports at
            // the moment it is invoked.
            this.ucRadar.Step(this.EZB, () => this.EZB.HC_SR04.GetValue(this._cf.PingTriggerPort, this._cf.PingEchoPort));
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.PingRadar;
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
            this.poll = new SensorPoll(this, () => this.EZB, this.read, "PingReadIntervalMS");
            this.poll.AddList("Trigger", 110, 5, 155, 50, "PingTriggerPort");
            this.poll.AddList("Echo", 215, 5, 265, 50, "PingEchoPort");
            this.ucRadar = this.poll.AddRadar();
            base.ClientSize = new Size(320, 273);
            base.Name = "FormPingRadarScan";
            base.ResumeLayout(false);
        }
    }
}
