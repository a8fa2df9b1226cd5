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
        private ComboBox cbBoard;
        private ComboBox cbTrigger;
        private ComboBox cbEcho;
        private UCRadar ucRadar;
        private Timer timer;

        public FormPingRadarScan(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            if (this.EZB.IsConnected)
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
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            this.cbTrigger.SelectedIndex = (int)cf.PingTriggerPort;
            this.cbEcho.SelectedIndex = (int)cf.PingEchoPort;
            this.ucRadar.Configuration = cf;
            this.timer.Interval = Math.Max(10, cf.PingReadIntervalMS);
            this.timer.Start();
        }

        private void InitializeComponent()
        {
            Array ports = Enum.GetValues(typeof(Digital.DigitalPortEnum));
            base.SuspendLayout();
            this.timer = new Timer();
            this.timer.Tick += new EventHandler(this.timer_Tick);
            this.AddLabel("Board", 5, 5);
            this.cbBoard = this.AddBoardCombo(55, 5);
            this.AddLabel("Trigger", 110, 5);
            this.cbTrigger = this.AddCombo(155, 5, 50, ports, delegate { this._cf.PingTriggerPort = (Digital.DigitalPortEnum)this.cbTrigger.SelectedIndex; });
            this.AddLabel("Echo", 215, 5);
            this.cbEcho = this.AddCombo(265, 5, 50, ports, delegate { this._cf.PingEchoPort = (Digital.DigitalPortEnum)this.cbEcho.SelectedIndex; });
            this.ucRadar = new UCRadar();
            this.ucRadar.Location = new Point(5, 33);
            this.ucRadar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            base.Controls.Add(this.ucRadar);
            base.ClientSize = new Size(320, 273);
            base.Name = "FormPingRadarScan";
            base.Disposed += delegate { this.timer.Stop(); };
            base.ResumeLayout(false);
        }
    }
}
