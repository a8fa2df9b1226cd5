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
        private SensorPoll poll;
        private UCRadar ucRadar;

        public FormSharpRadarScan(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void read()
        {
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
            this.poll.Show(cf);
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            this.poll = new SensorPoll(this, () => this.EZB, this.read, "ADCReadIntervalMs");
            this.poll.AddList("Port", 110, 5, 155, 60, "SharpIRPort");
            this.ucRadar = this.poll.AddRadar();
            base.ClientSize = new Size(320, 273);
            base.Name = "FormSharpRadarScan";
            base.ResumeLayout(false);
        }
    }
}
