/*
 * Draws a rolling ADC graph. SensorPoll calls read on its interval; read appends the reading to a
 * list capped at POINTS and invalidates the panel. The panel's Paint handler scales the list into
 * a polyline anchored at the right edge and prints the latest value. Configuration is saved and
 * restored through the base class and the poll.
 */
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
        private SensorPoll poll;
        private Panel pnlGraph;
        private List<int> _readings = new List<int>();

        public FormADCGraph(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void read()
        {
            this._readings.Add(this.EZB.ADC.GetADCValue(this._cf.ADCPort));
            // At most POINTS readings are kept; once full, each new reading drops the oldest.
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
            // DrawLines needs at least two points.
            if (points.Length > 1)
                e.Graphics.DrawLines(Pens.Lime, points);
            if (points.Length > 0)
                e.Graphics.DrawString(this._readings[points.Length - 1].ToString(), this.Font, Brushes.White, 2, 2);
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            // Marks the configuration so that it is restored as a graph window.
            this._cf.FormType = ConfigurationForm.FormTypeEnum.ADCGraph;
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
            this.poll = new SensorPoll(this, () => this.EZB, this.read, "ADCReadIntervalMs");
            this.poll.AddList("Port", 95, 5, 125, 55, "ADCPort");
            this.poll.AddInterval("ms", 185, 5, 210);
            this.pnlGraph = new Panel();
            this.pnlGraph.SetBounds(5, 35, 265, 120);
            this.pnlGraph.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlGraph.BackColor = Color.Black;
            this.pnlGraph.Paint += new PaintEventHandler(this.pnlGraph_Paint);
            base.Controls.Add(this.pnlGraph);
            base.ClientSize = new Size(275, 160);
            base.Name = "FormADCGraph";
            base.ResumeLayout(false);
        }
    }
}
