namespace EZ_Builder.UC
{
    using EZ_B;
    using EZ_Builder.Config.v1;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Reads the ping sensor every PingReadIntervalMS while the board is connected; while moving
    /// forward, a distance under CollisionDetectionValue does what PingMovementType says.
    /// </summary>
    public class FormPingCollision : FormMaster
    {
        private ComboBox cbBoard;
        private ComboBox cbTrigger;
        private ComboBox cbEcho;
        private ComboBox cbAction;
        private NumericUpDown nudInterval;
        private NumericUpDown nudLimit;
        private Label lblDistance;
        private Timer timer;

        public FormPingCollision(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            if (!this.EZB.IsConnected)
                return;
            int distance = this.EZB.HC_SR04.GetValue(this._cf.PingTriggerPort, this._cf.PingEchoPort);
            this.lblDistance.Text = distance.ToString();
            this.lblDistance.ForeColor = distance < this._cf.CollisionDetectionValue ? Color.Red : Color.Black;
            FormMaster.AvoidCollision(this.EZB, Movement.MovementDirectionEnum.Forward, distance, this._cf.CollisionDetectionValue, this._cf.PingMovementType);
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.PingCollision;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            this.cbTrigger.SelectedIndex = (int)cf.PingTriggerPort;
            this.cbEcho.SelectedIndex = (int)cf.PingEchoPort;
            this.cbAction.SelectedIndex = (int)cf.PingMovementType;
            this.nudLimit.Value = cf.CollisionDetectionValue;
            this.nudInterval.Value = cf.PingReadIntervalMS;
            this.timer.Start();
        }

        private void InitializeComponent()
        {
            Array ports = Enum.GetValues(typeof(Digital.DigitalPortEnum));
            base.SuspendLayout();
            this.timer = new Timer();
            this.timer.Tick += new EventHandler(this.timer_Tick);
            this.AddLabel("Board", 5, 5);
            this.cbBoard = this.AddBoardCombo(50, 5);
            this.AddLabel("Every ms", 95, 5);
            this.nudInterval = this.AddNumber(150, 5, 10, 60000, delegate { this.timer.Interval = this._cf.PingReadIntervalMS = (int)this.nudInterval.Value; });
            this.AddLabel("Trigger", 5, 33);
            this.cbTrigger = this.AddCombo(50, 33, 50, ports, delegate { this._cf.PingTriggerPort = (Digital.DigitalPortEnum)this.cbTrigger.SelectedIndex; });
            this.AddLabel("Echo", 110, 33);
            this.cbEcho = this.AddCombo(150, 33, 50, ports, delegate { this._cf.PingEchoPort = (Digital.DigitalPortEnum)this.cbEcho.SelectedIndex; });
            this.AddLabel("Under", 5, 61);
            this.nudLimit = this.AddNumber(50, 61, 0, HC_SR04.MAX_VALUE, delegate { this._cf.CollisionDetectionValue = (int)this.nudLimit.Value; });
            this.cbAction = this.AddCombo(120, 61, 80, Enum.GetValues(typeof(Constants.SensorMovementTypeEnum)), delegate { this._cf.PingMovementType = (Constants.SensorMovementTypeEnum)this.cbAction.SelectedIndex; });
            this.lblDistance = this.AddLabel("0", 5, 88);
            this.lblDistance.Font = new Font(this.Font.FontFamily, 14f);
            base.ClientSize = new Size(210, 125);
            base.MaximizeBox = false;
            base.Name = "FormPingCollision";
            base.Disposed += delegate { this.timer.Stop(); };
            base.ResumeLayout(false);
        }
    }
}
