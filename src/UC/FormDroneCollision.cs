/*
 * Polls four HC-SR04 ping sensors through a SensorPoll, which calls read at the configured
 * interval and builds the settings controls bound to configuration keys. read takes each side's
 * trigger and echo ports from the configuration and measures the distance. It passes that distance
 * to ShowDistance with the Stop action and the direction that drives toward that side.
 */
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
        /// <summary>
        /// SIDES, TOWARD and lblDistances share indexes, so side i pairs a name, a direction and a
        /// label.
        /// </summary>
        private static readonly string[] SIDES = { "Front", "Right", "Rear", "Left" };
        private static readonly Movement.MovementDirectionEnum[] TOWARD = { Movement.MovementDirectionEnum.Forward, Movement.MovementDirectionEnum.RollRight, Movement.MovementDirectionEnum.Reverse, Movement.MovementDirectionEnum.RollLeft };
        private SensorPoll poll;
        private Label[] lblDistances = new Label[4];

        public FormDroneCollision(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        /// <summary>Trigger and echo of each side, in SIDES order.</summary>
        private Digital.DigitalPortEnum[] ports(ConfigurationForm cf)
        {
            // Each pair sits at 2i and 2i+1: the rear side, i = 2, uses entries 4 and 5, which are
            // DroneRearTrigger and DroneRearEcho.
            return new Digital.DigitalPortEnum[] { cf.DroneFrontTrigger, cf.DroneFrontEcho, cf.DroneRightTrigger, cf.DroneRightEcho, cf.DroneRearTrigger, cf.DroneRearEcho, cf.DroneLeftTrigger, cf.DroneLeftEcho };
        }

        private void read()
        {
            // Ports are read from the configuration on every pass rather than kept.
            Digital.DigitalPortEnum[] p = this.ports(this._cf);
            for (int i = 0; i < SIDES.Length; i++)
            {
                int distance = this.EZB.HC_SR04.GetValue(p[2 * i], p[2 * i + 1]);
                this.poll.ShowDistance(this.lblDistances[i], TOWARD[i], distance, Constants.SensorMovementTypeEnum.Stop);
            }
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.DroneCollision;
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
            this.poll = new SensorPoll(this, () => this.EZB, this.read, "PingReadIntervalMS");
            this.poll.AddInterval("Every ms", 95, 5, 150);
            this.poll.AddNumber("Stop under", 5, 33, 75, 0, HC_SR04.MAX_VALUE, "CollisionDetectionValue");
            this.AddLabel("Trigger   Echo", 50, 58);
            for (int i = 0; i < SIDES.Length; i++)
            {
                int y = 78 + 28 * i;
                this.poll.AddList(SIDES[i], 5, y, 50, 50, "Drone" + SIDES[i] + "Trigger");
                this.poll.AddList(null, 0, y, 105, 50, "Drone" + SIDES[i] + "Echo");
                this.lblDistances[i] = this.AddLabel("0", 165, y);
            }
            base.ClientSize = new Size(215, 190);
            base.MaximizeBox = false;
            base.Name = "FormDroneCollision";
            base.ResumeLayout(false);
        }
    }
}
