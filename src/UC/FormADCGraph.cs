namespace EZ_Builder.UC
{
    using EZ_B;
    using EZ_Builder.Config.v1;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A running graph of ADCPort: every ADCReadIntervalMs, while the board is connected, the
    /// reading is added at the right and the oldest falls off the left.
    /// </summary>
    public class FormADCGraph : FormMaster
    {
        private const int POINTS = 100;
        private ComboBox cbBoard;
        private ComboBox cbPort;
        private NumericUpDown nudInterval;
        private Panel pnlGraph;
        private Timer timer;
        private List<int> _readings = new List<int>();

        public FormADCGraph(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            if (!this.EZB.IsConnected)
                return;
            this._readings.Add(this.EZB.ADC.GetADCValue(this._cf.ADCPort));
            if (this._readings.Count > POINTS)
                this._readings.RemoveAt(0);
            this.pnlGraph.Invalidate();
        }

        private void pnlGraph_Paint(object sender, PaintEventArgs e)
        {
            int w = this.pnlGraph.ClientSize.Width, h = this.pnlGraph.ClientSize.Height;
            PointF[] points = new PointF[this._readings.Count];
            for (int i = 0; i < points.Length; i++)
                points[i] = new PointF(w - 1 - (points.Length - 1 - i) * (w - 1f) / (POINTS - 1), h - 1 - this._readings[i] * (h - 1f) / 255);
            if (points.Length > 1)
                e.Graphics.DrawLines(Pens.Lime, points);
            if (points.Length > 0)
                e.Graphics.DrawString(this._readings[points.Length - 1].ToString(), this.Font, Brushes.White, 2, 2);
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.ADCGraph;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            this.cbPort.SelectedIndex = (int)cf.ADCPort;
            this.nudInterval.Value = cf.ADCReadIntervalMs;
            this.timer.Start();
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            this.timer = new Timer();
            this.timer.Tick += new EventHandler(this.timer_Tick);
            this.AddLabel("Board", 5, 5);
            this.cbBoard = this.AddBoardCombo(45, 5);
            this.AddLabel("Port", 90, 5);
            this.cbPort = this.AddCombo(120, 5, 60, Enum.GetValues(typeof(ADC.ADCPortEnum)), delegate { this._cf.ADCPort = (ADC.ADCPortEnum)this.cbPort.SelectedIndex; });
            this.AddLabel("ms", 185, 5);
            this.nudInterval = this.AddNumber(210, 5, 10, 60000, delegate { this.timer.Interval = this._cf.ADCReadIntervalMs = (int)this.nudInterval.Value; });
            this.pnlGraph = new Panel();
            this.pnlGraph.SetBounds(5, 35, 265, 120);
            this.pnlGraph.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlGraph.BackColor = Color.Black;
            this.pnlGraph.Paint += new PaintEventHandler(this.pnlGraph_Paint);
            base.Controls.Add(this.pnlGraph);
            base.ClientSize = new Size(275, 160);
            base.Name = "FormADCGraph";
            base.Disposed += delegate { this.timer.Stop(); };
            base.ResumeLayout(false);
        }
    }
}
