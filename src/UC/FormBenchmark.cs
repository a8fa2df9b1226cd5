namespace EZ_Builder.UC
{
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// Sends a batch of commands (ADC reads, each a round trip) to the chosen board and shows how
    /// many commands per second it answered.
    /// </summary>
    public class FormBenchmark : FormMaster
    {
        /// <summary>
        /// The number of ADC reads timed in one run.
        /// </summary>
        private const int COMMANDS = 200;
        private ComboBox cbBoard;
        private Label lblResult;

        public FormBenchmark(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
            this.HelpID = 4;
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // Gives up before timing when the board is not connected.
            if (!this.EZB.IsConnected)
            {
                this.lblResult.Text = string.Format("Board {0} is not connected", this._cf.EZBIndex);
                return;
            }
            // The loop runs inside the click handler, so the window does not respond until all 200
            // reads return.
            Stopwatch watch = Stopwatch.StartNew();
            for (int i = 0; i < COMMANDS; i++)
                this.EZB.ADC.GetADCValue(ADC.ADCPortEnum.ADC0);
            // The floor of one millisecond avoids dividing by zero, which caps the result at
            // 200,000.
            double seconds = Math.Max(watch.Elapsed.TotalSeconds, 0.001);
            // For example, 200 reads taking 0.5 s show "400 commands per second".
            this.lblResult.Text = string.Format("{0:0} commands per second", COMMANDS / seconds);
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.Benchmark;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.cbBoard.SelectedIndex = cf.EZBIndex;
        }

        private void InitializeComponent()
        {
            this.AddLabel("Board", 8, 8);
            this.cbBoard = this.AddBoardCombo(50, 8);
            this.AddButton("Start", 100, 8, this.btnStart_Click);
            this.lblResult = this.AddLabel(string.Empty, 8, 40);
            this.ClientSize = new Size(220, 70);
            this.MaximizeBox = false;
        }
    }
}
