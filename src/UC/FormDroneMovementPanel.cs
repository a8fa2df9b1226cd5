/*
 * Drives an AR Drone from movement events. MovementPanel passes each board movement to
 * Movement_OnMovement, which turns it into a drone command while a drone is connected. The Connect
 * button creates and connects an ARDrone on this.EZB, or disconnects it. The extra buttons send
 * their directions through the board's Movement. Four rate boxes, from 0 to 1 in steps of 0.05,
 * mirror the rates kept in the configuration.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// Movement panel for an AR Drone: take off, land, and each direction as the drone's roll,
    /// pitch, yaw and gaz at the Drone* rates (Forward pitches forward, Left and Right yaw, Up and
    /// Down climb and sink, RollLeft and RollRight roll); Stop hovers.
    /// </summary>
    public class FormDroneMovementPanel : FormMaster
    {
        private MovementPanel _panel;
        private ARDrone _drone;
        private Button btnConnect;
        private NumericUpDown[] _rates;

        public FormDroneMovementPanel(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void Movement_OnMovement(Movement.MovementDirectionEnum direction, byte speed)
        {
            // The local copy keeps the null check and the calls on one drone, even if Disconnect
            // clears the field meanwhile.
            ARDrone drone = this._drone;
            if (drone == null)
                return;
            // Rates are read from the configuration at each event, so a changed box applies to the
            // next movement.
            float fr = (float)this._cf.DroneForwardReverseRate, yaw = (float)this._cf.DroneYawLeftRightRate;
            float gaz = (float)this._cf.DroneUpDownRate, roll = (float)this._cf.DroneRollLeftRightRate;
            // Arguments go in the order roll, pitch, yaw, gaz: at rate 0.25, Forward sends pitch
            // -0.25 and Reverse sends +0.25. Directions without a case do nothing.
            switch (direction)
            {
                case Movement.MovementDirectionEnum.TakeOff: drone.TakeOff(); break;
                case Movement.MovementDirectionEnum.Land: drone.Land(); break;
                case Movement.MovementDirectionEnum.Stop: drone.Hover(); break;
                case Movement.MovementDirectionEnum.Forward: drone.SetProgressiveInputValues(0, -fr, 0, 0); break;
                case Movement.MovementDirectionEnum.Reverse: drone.SetProgressiveInputValues(0, fr, 0, 0); break;
                case Movement.MovementDirectionEnum.Left: drone.SetProgressiveInputValues(0, 0, -yaw, 0); break;
                case Movement.MovementDirectionEnum.Right: drone.SetProgressiveInputValues(0, 0, yaw, 0); break;
                case Movement.MovementDirectionEnum.Up: drone.SetProgressiveInputValues(0, 0, 0, gaz); break;
                case Movement.MovementDirectionEnum.Down: drone.SetProgressiveInputValues(0, 0, 0, -gaz); break;
                case Movement.MovementDirectionEnum.RollLeft: drone.SetProgressiveInputValues(-roll, 0, 0, 0); break;
                case Movement.MovementDirectionEnum.RollRight: drone.SetProgressiveInputValues(roll, 0, 0, 0); break;
            }
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            if (this._drone == null)
            {
                ARDrone drone = new ARDrone(this.EZB);
                // The field is assigned only after Connect returns, so a throwing Connect leaves
                // no drone and the button still reads Connect.
                drone.Connect();
                this._drone = drone;
                this.btnConnect.Text = "Disconnect";
            }
            else
            {
                // Disconnect runs before the field is cleared; movement events after this see null
                // and are dropped.
                this._drone.Disconnect();
                this._drone = null;
                this.btnConnect.Text = "Connect";
            }
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.ARDroneMovementPanel;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            // Each change writes all four rates from the boxes, so the rates are read out first.
            decimal[] rates = { cf.DroneForwardReverseRate, cf.DroneYawLeftRightRate, cf.DroneUpDownRate, cf.DroneRollLeftRightRate };
            for (int i = 0; i < 4; i++)
                this._rates[i].Value = rates[i];
            this._panel.Attach(cf);
        }

        private void AddGo(string text, int x, int y, Movement.MovementDirectionEnum direction)
        {
            // Sends the direction with the configured speed to the board's Movement, not to the
            // drone directly.
            this.AddButton(text, x, y, delegate { this.EZB.Movement.Go(direction, this._cf.MovementSpeedValue); });
        }

        private void InitializeComponent()
        {
            this._panel = new MovementPanel(this, this._ezbs, this.Movement_OnMovement);
            this.btnConnect = this.AddButton("Connect", 260, 8, this.btnConnect_Click);
            this.AddGo("Take Off", 260, 37, Movement.MovementDirectionEnum.TakeOff);
            this.AddGo("Land", 260, 66, Movement.MovementDirectionEnum.Land);
            this.AddGo("Up", 8, 8, Movement.MovementDirectionEnum.Up);
            this.AddGo("Down", 8, 66, Movement.MovementDirectionEnum.Down);
            this.AddGo("Roll Left", 172, 8, Movement.MovementDirectionEnum.RollLeft);
            this.AddGo("Roll Right", 172, 66, Movement.MovementDirectionEnum.RollRight);
            string[] names = { "Forward/reverse", "Yaw", "Up/down", "Roll" };
            this._rates = new NumericUpDown[4];
            for (int i = 0; i < 4; i++)
            {
                this.AddLabel(names[i] + " rate", 8 + i % 2 * 190, MovementPanel.BOTTOM + i / 2 * 28);
                this._rates[i] = this.AddNumber(125 + i % 2 * 150, MovementPanel.BOTTOM + i / 2 * 28, 0, 1, this.Rates_Changed);
                this._rates[i].DecimalPlaces = 2;
                this._rates[i].Increment = 0.05M;
            }
            this.ClientSize = new System.Drawing.Size(345, MovementPanel.BOTTOM + 60);
            this.FormClosed += delegate
            {
                if (this._drone != null)
                    this._drone.Disconnect();
            };
        }

        private void Rates_Changed(object sender, EventArgs e)
        {
            // All four boxes are copied on every change, whichever box moved.
            this._cf.DroneForwardReverseRate = this._rates[0].Value;
            this._cf.DroneYawLeftRightRate = this._rates[1].Value;
            this._cf.DroneUpDownRate = this._rates[2].Value;
            this._cf.DroneRollLeftRightRate = this._rates[3].Value;
        }
    }
}
