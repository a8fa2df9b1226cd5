namespace EZ_Builder.UC
{
    using EZ_B;
    using EZ_Builder.Config.v1;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A meter of ADCPort: every ADCReadIntervalMs, while the board is connected, the reading ×
    /// ADCMultiplier shows in ADCUnit, with a bar of the reading in ADCMeterColor.
    /// </summary>
    public class FormADCMeter : FormMaster
    {
        private ComboBox cbBoard;
        private ComboBox cbPort;
        private ComboBox cbColor;
        private NumericUpDown nudInterval;
        private TextBox tbMultiplier;
        private TextBox tbUnit;
        private Label lblValue;
        private Panel pnlMeter;
        private Timer timer;
        private int _reading;

        public FormADCMeter(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            if (!this.EZB.IsConnected)
                return;
            this._reading = this.EZB.ADC.GetADCValue(this._cf.ADCPort);
            this.showValue();
        }

        private void showValue()
        {
            this.lblValue.Text = string.Format("{0:0.0#} {1}", this._reading * this._cf.ADCMultiplier, this._cf.ADCUnit);
            this.lblValue.ForeColor = Color.FromName(this._cf.ADCMeterColor.ToString());
            this.pnlMeter.Invalidate();
        }

        private void pnlMeter_Paint(object sender, PaintEventArgs e)
        {
            using (Brush b = new SolidBrush(this.lblValue.ForeColor))
                e.Graphics.FillRectangle(b, 0, 0, this.pnlMeter.Width * this._reading / 255, this.pnlMeter.Height);
        }

        private void tbMultiplier_TextChanged(object sender, EventArgs e)
        {
            decimal multiplier;
            if (decimal.TryParse(this.tbMultiplier.Text, out multiplier))
                this._cf.ADCMultiplier = multiplier;
            this.showValue();
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.ADCMeter;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.tbMultiplier.Text = cf.ADCMultiplier.ToString();
            this.tbUnit.Text = cf.ADCUnit;
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            this.cbPort.SelectedIndex = (int)cf.ADCPort;
            this.cbColor.SelectedIndex = (int)cf.ADCMeterColor;
            this.nudInterval.Value = cf.ADCReadIntervalMs;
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
            this.cbPort = this.AddCombo(130, 5, 60, Enum.GetValues(typeof(ADC.ADCPortEnum)), delegate { this._cf.ADCPort = (ADC.ADCPortEnum)this.cbPort.SelectedIndex; });
            this.AddLabel("Every ms", 5, 33);
            this.nudInterval = this.AddNumber(70, 33, 10, 60000, delegate { this.timer.Interval = this._cf.ADCReadIntervalMs = (int)this.nudInterval.Value; });
            this.cbColor = this.AddCombo(135, 33, 55, Enum.GetValues(typeof(ConfigurationForm.MeterColorEnum)), delegate
            {
                this._cf.ADCMeterColor = (ConfigurationForm.MeterColorEnum)this.cbColor.SelectedIndex;
                this.showValue();
            });
            this.AddLabel("×", 5, 61);
            this.tbMultiplier = new TextBox();
            this.tbMultiplier.SetBounds(20, 61, 110, 20);
            this.tbMultiplier.TextChanged += new EventHandler(this.tbMultiplier_TextChanged);
            this.tbUnit = new TextBox();
            this.tbUnit.SetBounds(135, 61, 55, 20);
            this.tbUnit.TextChanged += delegate
            {
                this._cf.ADCUnit = this.tbUnit.Text;
                this.showValue();
            };
            this.lblValue = this.AddLabel("", 5, 88);
            this.lblValue.Font = new Font(this.Font.FontFamily, 14f);
            this.pnlMeter = new Panel();
            this.pnlMeter.SetBounds(5, 125, 185, 20);
            this.pnlMeter.BorderStyle = BorderStyle.FixedSingle;
            this.pnlMeter.Paint += new PaintEventHandler(this.pnlMeter_Paint);
            base.Controls.Add(this.tbMultiplier);
            base.Controls.Add(this.tbUnit);
            base.Controls.Add(this.pnlMeter);
            base.ClientSize = new Size(200, 155);
            base.MaximizeBox = false;
            base.Name = "FormADCMeter";
            base.Disposed += delegate { this.timer.Stop(); };
            base.ResumeLayout(false);
        }
    }
}
