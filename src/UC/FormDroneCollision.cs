namespace EZ_Builder.UC
{
    using EZ_B;
    using EZ_Builder.Config.v1;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Four ping sensors around a drone (Drone*Trigger/Echo), read every PingReadIntervalMS while the
    /// board is connected. Through the shared collision rule, a distance under
    /// CollisionDetectionValue stops the drone while it moves toward that sensor's side: front
    /// forward, right roll right, rear reverse, left roll left.
    /// </summary>
    public class FormDroneCollision : FormMaster
    {
        private static readonly string[] SIDES = { "Front", "Right", "Rear", "Left" };
        private static readonly Movement.MovementDirectionEnum[] TOWARD = { Movement.MovementDirectionEnum.Forward, Movement.MovementDirectionEnum.RollRight, Movement.MovementDirectionEnum.Reverse, Movement.MovementDirectionEnum.RollLeft };
        private ComboBox cbBoard;
        private ComboBox[] cbPorts = new ComboBox[8];
        private Label[] lblDistances = new Label[4];
        private NumericUpDown nudInterval;
        private NumericUpDown nudLimit;
        private Timer timer;

        public FormDroneCollision(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        /// <summary>Trigger and echo of each side, in SIDES order.</summary>
        private Digital.DigitalPortEnum[] ports(ConfigurationForm cf)
        {
            return new Digital.DigitalPortEnum[] { cf.DroneFrontTrigger, cf.DroneFrontEcho, cf.DroneRightTrigger, cf.DroneRightEcho, cf.DroneRearTrigger, cf.DroneRearEcho, cf.DroneLeftTrigger, cf.DroneLeftEcho };
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            if (!this.EZB.IsConnected)
                return;
            Digital.DigitalPortEnum[] p = this.ports(this._cf);
            for (int i = 0; i < SIDES.Length; i++)
            {
                int distance = this.EZB.HC_SR04.GetValue(p[2 * i], p[2 * i + 1]);
                this.lblDistances[i].Text = distance.ToString();
                this.lblDistances[i].ForeColor = distance < this._cf.CollisionDetectionValue ? Color.Red : Color.Black;
                FormMaster.AvoidCollision(this.EZB, TOWARD[i], distance, this._cf.CollisionDetectionValue, Constants.SensorMovementTypeEnum.Stop);
            }
        }

        private void cbPorts_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Array.Exists(this.cbPorts, c => c.SelectedIndex < 0))
                return;
            Digital.DigitalPortEnum[] p = Array.ConvertAll(this.cbPorts, c => (Digital.DigitalPortEnum)c.SelectedIndex);
            this._cf.DroneFrontTrigger = p[0];
            this._cf.DroneFrontEcho = p[1];
            this._cf.DroneRightTrigger = p[2];
            this._cf.DroneRightEcho = p[3];
            this._cf.DroneRearTrigger = p[4];
            this._cf.DroneRearEcho = p[5];
            this._cf.DroneLeftTrigger = p[6];
            this._cf.DroneLeftEcho = p[7];
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.DroneCollision;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            Digital.DigitalPortEnum[] p = this.ports(cf);
            base.SetConfiguration(cf);
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            for (int i = 0; i < p.Length; i++)
                this.cbPorts[i].SelectedIndex = (int)p[i];
            this.cbPorts_SelectedIndexChanged(this, EventArgs.Empty);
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
            this.AddLabel("Stop under", 5, 33);
            this.nudLimit = this.AddNumber(75, 33, 0, HC_SR04.MAX_VALUE, delegate { this._cf.CollisionDetectionValue = (int)this.nudLimit.Value; });
            this.AddLabel("Trigger   Echo", 50, 58);
            for (int i = 0; i < SIDES.Length; i++)
            {
                int y = 78 + 28 * i;
                this.AddLabel(SIDES[i], 5, y);
                this.cbPorts[2 * i] = this.AddCombo(50, y, 50, ports, this.cbPorts_SelectedIndexChanged);
                this.cbPorts[2 * i + 1] = this.AddCombo(105, y, 50, ports, this.cbPorts_SelectedIndexChanged);
                this.lblDistances[i] = this.AddLabel("0", 165, y);
            }
            base.ClientSize = new Size(215, 190);
            base.MaximizeBox = false;
            base.Name = "FormDroneCollision";
            base.Disposed += delegate { this.timer.Stop(); };
            base.ResumeLayout(false);
        }
    }
}
