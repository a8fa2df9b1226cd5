namespace EZ_Builder.UC
{
    using EZ_B;
    using EZ_Builder.Config.v1;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Sharp IR radar: every ADCReadIntervalMs, while the board is connected, the radar takes one
    /// step of its sweep, reading the Sharp IR sensor on the ADC port SharpIRPort as a distance by
    /// FormMaster.SharpIRDistance.
    /// </summary>
    public class FormSharpRadarScan : FormMaster
    {
        private ComboBox cbBoard;
        private ComboBox cbPort;
        private UCRadar ucRadar;
        private Timer timer;

        public FormSharpRadarScan(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            if (this.EZB.IsConnected)
                this.ucRadar.Step(this.EZB, () => FormMaster.SharpIRDistance(this.EZB.ADC.GetADCValue(this._cf.SharpIRPort)));
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.SharpRadarScan;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            this.cbPort.SelectedIndex = (int)cf.SharpIRPort;
            this.ucRadar.Configuration = cf;
            this.timer.Interval = Math.Max(10, cf.ADCReadIntervalMs);
            this.timer.Start();
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            this.timer = new Timer();
            this.timer.Tick += new EventHandler(this.timer_Tick);
            this.AddLabel("Board", 5, 5);
            this.cbBoard = this.AddBoardCombo(55, 5);
            this.AddLabel("Port", 110, 5);
            this.cbPort = this.AddCombo(155, 5, 60, Enum.GetValues(typeof(ADC.ADCPortEnum)), delegate { this._cf.SharpIRPort = (ADC.ADCPortEnum)this.cbPort.SelectedIndex; });
            this.ucRadar = new UCRadar();
            this.ucRadar.Location = new Point(5, 33);
            this.ucRadar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            base.Controls.Add(this.ucRadar);
            base.ClientSize = new Size(320, 273);
            base.Name = "FormSharpRadarScan";
            base.Disposed += delegate { this.timer.Stop(); };
            base.ResumeLayout(false);
        }
    }
}
