namespace EZ_Builder.UC
{
    using EZ_B;
    using EZ_Builder.Config.v1;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Reads the Sharp IR sensor on the ADC port SharpIRPort every ADCReadIntervalMs while the board
    /// is connected, as a distance by FormMaster.SharpIRDistance; while moving forward, a distance
    /// under CollisionDetectionValue does what PingMovementType says.
    /// </summary>
    public class FormSharpCollision : FormMaster
    {
        private SensorPoll poll;
        private Label lblDistance;

        public FormSharpCollision(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void read()
        {
            int distance = FormMaster.SharpIRDistance(this.EZB.ADC.GetADCValue(this._cf.SharpIRPort));
            this.poll.ShowDistance(this.lblDistance, Movement.MovementDirectionEnum.Forward, distance, this._cf.PingMovementType);
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.SharpCollision;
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
            this.poll.AddInterval("Every ms", 95, 5, 150);
            this.poll.AddList("Port", 5, 33, 50, 60, "SharpIRPort");
            this.lblDistance = this.poll.AddCollision(61);
            base.ClientSize = new Size(210, 125);
            base.MaximizeBox = false;
            base.Name = "FormSharpCollision";
            base.ResumeLayout(false);
        }
    }
}
