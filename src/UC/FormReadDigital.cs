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
        private ComboBox cbBoard;
        private ComboBox cbPort;
        private NumericUpDown nudInterval;
        private Label lblState;
        private Timer timer;

        public FormReadDigital(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            if (!this.EZB.IsConnected)
                return;
            bool on = this.EZB.Digital.GetDigitalPort(this._cf.DigitalPort);
            this.lblState.Text = on ? "On" : "Off";
            this.lblState.BackColor = on ? Color.LightGreen : Color.LightGray;
        }

        private void cbPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            this._cf.DigitalPort = (Digital.DigitalPortEnum)this.cbPort.SelectedIndex;
            this.Text = string.Format(this._cf.Title, this._cf.DigitalPort);
        }

        private void nudInterval_ValueChanged(object sender, EventArgs e)
        {
            this._cf.DigitalPortReadIntervalMs = (int)this.nudInterval.Value;
            this.timer.Interval = this._cf.DigitalPortReadIntervalMs;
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
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            this.cbPort.SelectedIndex = (int)cf.DigitalPort;
            this.nudInterval.Value = cf.DigitalPortReadIntervalMs;
            this.Text = string.Format(cf.Title, cf.DigitalPort);
            this.timer.Start();
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            this.timer = new Timer();
            this.timer.Tick += new EventHandler(this.timer_Tick);
            this.AddLabel("Board", 5, 5);
            this.cbBoard = this.AddBoardCombo(50, 5);
            this.AddLabel("Port", 95, 5);
            this.cbPort = this.AddCombo(130, 5, 50, Enum.GetValues(typeof(Digital.DigitalPortEnum)), this.cbPort_SelectedIndexChanged);
            this.AddLabel("Every ms", 5, 33);
            this.nudInterval = this.AddNumber(70, 33, 10, 60000, this.nudInterval_ValueChanged);
            this.lblState = this.AddLabel("Off", 5, 60);
            this.lblState.Font = new Font(this.Font.FontFamily, 14f);
            this.lblState.BackColor = Color.LightGray;
            base.ClientSize = new Size(190, 100);
            base.MaximizeBox = false;
            base.Name = "FormReadDigital";
            base.Disposed += delegate { this.timer.Stop(); };
            base.ResumeLayout(false);
        }
    }
}
