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
        private ComboBox cbBoard;
        private ComboBox cbTrigger;
        private ComboBox cbEcho;
        private NumericUpDown nudInterval;
        private Label lblDistance;
        private ProgressBar pbDistance;
        private Timer timer;

        public FormPing(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            if (!this.EZB.IsConnected)
                return;
            int distance = this.EZB.HC_SR04.GetValue(this._cf.PingTriggerPort, this._cf.PingEchoPort);
            this.lblDistance.Text = distance.ToString();
            this.pbDistance.Value = distance;
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.Ping;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            this.cbTrigger.SelectedIndex = (int)cf.PingTriggerPort;
            this.cbEcho.SelectedIndex = (int)cf.PingEchoPort;
            this.nudInterval.Value = cf.PingReadIntervalMS;
            this.timer.Start();
        }

        private void InitializeComponent()
        {
            Array ports = Enum.GetValues(typeof(Digital.DigitalPortEnum));
            base.SuspendLayout();
            this.timer = new Timer();
            this.timer.Tick += new EventHandler(this.timer_Tick);
            this.AddLabel("Board", 5, 5);
            this.cbBoard = this.AddBoardCombo(50, 5);
            this.AddLabel("Every ms", 95, 5);
            this.nudInterval = this.AddNumber(150, 5, 10, 60000, delegate { this.timer.Interval = this._cf.PingReadIntervalMS = (int)this.nudInterval.Value; });
            this.AddLabel("Trigger", 5, 33);
            this.cbTrigger = this.AddCombo(50, 33, 50, ports, delegate { this._cf.PingTriggerPort = (Digital.DigitalPortEnum)this.cbTrigger.SelectedIndex; });
            this.AddLabel("Echo", 110, 33);
            this.cbEcho = this.AddCombo(150, 33, 50, ports, delegate { this._cf.PingEchoPort = (Digital.DigitalPortEnum)this.cbEcho.SelectedIndex; });
            this.lblDistance = this.AddLabel("0", 5, 60);
            this.lblDistance.Font = new Font(this.Font.FontFamily, 14f);
            this.pbDistance = new ProgressBar();
            this.pbDistance.SetBounds(5, 95, 205, 15);
            this.pbDistance.Maximum = HC_SR04.MAX_VALUE;
            base.Controls.Add(this.pbDistance);
            base.ClientSize = new Size(215, 118);
            base.MaximizeBox = false;
            base.Name = "FormPing";
            base.Disposed += delegate { this.timer.Stop(); };
            base.ResumeLayout(false);
        }
    }
}
