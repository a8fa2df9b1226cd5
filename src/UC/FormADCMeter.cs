/*
 * SensorPoll calls read on its interval; read stores the reading and showValue refreshes the
 * label's text, the label's colour and the bar. Edits to the multiplier, unit or colour write into
 * _cf and call showValue straight away, so the display changes without waiting for the next
 * reading.
 */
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
        private SensorPoll poll;
        private TextBox tbMultiplier;
        private TextBox tbUnit;
        private Label lblValue;
        private Panel pnlMeter;
        private int _reading;

        public FormADCMeter(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void read()
        {
            this._reading = this.EZB.ADC.GetADCValue(this._cf.ADCPort);
            this.showValue();
        }

        private void showValue()
        {
            // For example, a reading of 128 with multiplier 0.5 and unit V shows "64.0 V".
            this.lblValue.Text = string.Format("{0:0.0#} {1}", this._reading * this._cf.ADCMultiplier, this._cf.ADCUnit);
            // The colour comes from the enum value's name, and the bar reuses it through the
            // label's ForeColor.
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
            // Unparseable text keeps the previous multiplier, but the display is refreshed either
            // way.
            if (decimal.TryParse(this.tbMultiplier.Text, out multiplier))
                this._cf.ADCMultiplier = multiplier;
            this.showValue();
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            // Marks the configuration so that it is restored as a meter window.
            this._cf.FormType = ConfigurationForm.FormTypeEnum.ADCMeter;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            // Setting Text raises TextChanged when the text differs, which parses the value back
            // into _cf and refreshes the display.
            this.tbMultiplier.Text = cf.ADCMultiplier.ToString();
            this.tbUnit.Text = cf.ADCUnit;
            this.poll.Show(cf);
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            this.poll = new SensorPoll(this, () => this.EZB, this.read, "ADCReadIntervalMs");
            this.poll.AddList("Port", 95, 5, 130, 60, "ADCPort");
            this.poll.AddInterval("Every ms", 5, 33, 70);
            ComboBox cbColor = this.poll.AddList(null, 0, 33, 135, 55, "ADCMeterColor");
            cbColor.SelectedIndexChanged += delegate { this.showValue(); };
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
            this.lblValue = this.poll.AddReading("", 5, 88);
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
            base.ResumeLayout(false);
        }
    }
}
