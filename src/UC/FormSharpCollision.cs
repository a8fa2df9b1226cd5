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
        private ComboBox cbBoard;
        private ComboBox cbPort;
        private ComboBox cbAction;
        private NumericUpDown nudInterval;
        private NumericUpDown nudLimit;
        private Label lblDistance;
        private Timer timer;

        public FormSharpCollision(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            if (!this.EZB.IsConnected)
                return;
            int distance = FormMaster.SharpIRDistance(this.EZB.ADC.GetADCValue(this._cf.SharpIRPort));
            this.lblDistance.Text = distance.ToString();
            this.lblDistance.ForeColor = distance < this._cf.CollisionDetectionValue ? Color.Red : Color.Black;
            FormMaster.AvoidCollision(this.EZB, Movement.MovementDirectionEnum.Forward, distance, this._cf.CollisionDetectionValue, this._cf.PingMovementType);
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
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            this.cbPort.SelectedIndex = (int)cf.SharpIRPort;
            this.cbAction.SelectedIndex = (int)cf.PingMovementType;
            this.nudLimit.Value = cf.CollisionDetectionValue;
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
            this.AddLabel("Every ms", 95, 5);
            this.nudInterval = this.AddNumber(150, 5, 10, 60000, delegate { this.timer.Interval = this._cf.ADCReadIntervalMs = (int)this.nudInterval.Value; });
            this.AddLabel("Port", 5, 33);
            this.cbPort = this.AddCombo(50, 33, 60, Enum.GetValues(typeof(ADC.ADCPortEnum)), delegate { this._cf.SharpIRPort = (ADC.ADCPortEnum)this.cbPort.SelectedIndex; });
            this.AddLabel("Under", 5, 61);
            this.nudLimit = this.AddNumber(50, 61, 0, HC_SR04.MAX_VALUE, delegate { this._cf.CollisionDetectionValue = (int)this.nudLimit.Value; });
            this.cbAction = this.AddCombo(120, 61, 80, Enum.GetValues(typeof(Constants.SensorMovementTypeEnum)), delegate { this._cf.PingMovementType = (Constants.SensorMovementTypeEnum)this.cbAction.SelectedIndex; });
            this.lblDistance = this.AddLabel("0", 5, 88);
            this.lblDistance.Font = new Font(this.Font.FontFamily, 14f);
            base.ClientSize = new Size(210, 125);
            base.MaximizeBox = false;
            base.Name = "FormSharpCollision";
            base.Disposed += delegate { this.timer.Stop(); };
            base.ResumeLayout(false);
        }
    }
}
