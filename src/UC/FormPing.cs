/*
 * Shows the ping sensor's distance as a number and as a bar. A SensorPoll built in
 * InitializeComponent calls read on its schedule. read takes one HC_SR04 reading from the ports
 * held in _cf and writes it to both controls. SetConfiguration passes each loaded configuration on
 * to the poll after the base has taken it.
 */
namespace EZ_Builder.UC
{
    using EZ_B;
    using EZ_Builder.Config.v1;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The distance of the HC-SR04 ping sensor on PingTriggerPort/PingEchoPort, read every
    /// PingReadIntervalMS while the board is connected.
    /// </summary>
    public class FormPing : FormMaster
    {
        private SensorPoll poll;
        private Label lblDistance;
        private ProgressBar pbDistance;

        public FormPing(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void read()
        {
            int distance = this.EZB.HC_SR04.GetValue(this._cf.PingTriggerPort, this._cf.PingEchoPort);
            this.lblDistance.Text = distance.ToString();
            this.pbDistance.Value = distance;
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            // FormType is stamped only after the base has filled _cf.
            this._cf.FormType = ConfigurationForm.FormTypeEnum.Ping;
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
            this.poll.AddInterval("Every ms", 95, 5, 150);
            this.poll.AddList("Trigger", 5, 33, 50, 50, "PingTriggerPort");
            this.poll.AddList("Echo", 110, 33, 150, 50, "PingEchoPort");
            this.lblDistance = this.poll.AddReading("0", 5, 60);
            this.pbDistance = new ProgressBar();
            this.pbDistance.SetBounds(5, 95, 205, 15);
            this.pbDistance.Maximum = HC_SR04.MAX_VALUE;
            base.Controls.Add(this.pbDistance);
            base.ClientSize = new Size(215, 118);
            base.MaximizeBox = false;
            base.Name = "FormPing";
            base.ResumeLayout(false);
        }
    }
}
