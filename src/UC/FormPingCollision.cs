/*
 * Shows the ping distance and leaves the collision response to SensorPoll. read takes one HC_SR04
 * reading from the ports in _cf and hands it to poll.ShowDistance along with the label created by
 * AddCollision. SetConfiguration passes each loaded configuration on to the poll after the base
 * has taken it.
 */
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
        private SensorPoll poll;
        private Label lblDistance;

        public FormPingCollision(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void read()
        {
            int distance = this.EZB.HC_SR04.GetValue(this._cf.PingTriggerPort, this._cf.PingEchoPort);
            // Forward and PingMovementType go with the distance so that ShowDistance can apply the
            // configured response.
            this.poll.ShowDistance(this.lblDistance, Movement.MovementDirectionEnum.Forward, distance, this._cf.PingMovementType);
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
            this.poll.Show(cf);
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            this.poll = new SensorPoll(this, () => this.EZB, this.read, "PingReadIntervalMS");
            this.poll.AddInterval("Every ms", 95, 5, 150);
            this.poll.AddList("Trigger", 5, 33, 50, 50, "PingTriggerPort");
            this.poll.AddList("Echo", 110, 33, 150, 50, "PingEchoPort");
            this.lblDistance = this.poll.AddCollision(61);
            base.ClientSize = new Size(210, 125);
            base.MaximizeBox = false;
            base.Name = "FormPingCollision";
            base.ResumeLayout(false);
        }
    }
}
