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
        private ComboBox cbBoard;
        private ComboBox cbPort;
        private NumericUpDown nudInterval;
        private Label lblValue;
        private Timer timer;

        public FormADCRead(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            if (this.EZB.IsConnected)
                this.lblValue.Text = this.EZB.ADC.GetADCValue(this._cf.ADCPort).ToString();
        }

        private void cbPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            this._cf.ADCPort = (ADC.ADCPortEnum)this.cbPort.SelectedIndex;
            this.Text = string.Format(this._cf.Title, this._cf.ADCPort);
        }

        private void nudInterval_ValueChanged(object sender, EventArgs e)
        {
            this._cf.ADCReadIntervalMs = (int)this.nudInterval.Value;
            this.timer.Interval = this._cf.ADCReadIntervalMs;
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
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            this.cbPort.SelectedIndex = (int)cf.ADCPort;
            this.nudInterval.Value = cf.ADCReadIntervalMs;
            this.Text = string.Format(cf.Title, cf.ADCPort);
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
            this.cbPort = this.AddCombo(130, 5, 60, Enum.GetValues(typeof(ADC.ADCPortEnum)), this.cbPort_SelectedIndexChanged);
            this.AddLabel("Every ms", 5, 33);
            this.nudInterval = this.AddNumber(70, 33, 10, 60000, this.nudInterval_ValueChanged);
            this.lblValue = this.AddLabel("0", 5, 60);
            this.lblValue.Font = new Font(this.Font.FontFamily, 14f);
            base.ClientSize = new Size(200, 100);
            base.MaximizeBox = false;
            base.Name = "FormADCRead";
            base.Disposed += delegate { this.timer.Stop(); };
            base.ResumeLayout(false);
        }
    }
}
