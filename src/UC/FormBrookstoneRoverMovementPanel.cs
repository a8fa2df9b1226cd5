/*
 * Drives a Brookstone Rover through a movement panel. The Connect button creates the rover object
 * and connects it, or disconnects it and drops it. Movement_OnMovement ignores every direction
 * while there is no rover. Each direction becomes one SetTracks call with left and right track
 * speeds, where a negative speed runs a track backwards.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// Movement panel for a Brookstone Rover: both tracks at the movement speed, forward or back;
    /// Left and Right turn on the spot with the tracks opposed; Stop halts both.
    /// </summary>
    public class FormBrookstoneRoverMovementPanel : FormMaster
    {
        private MovementPanel _panel;
        /// <summary>
        /// Not null only while connected; the Connect button and the close handler set and clear
        /// it.
        /// </summary>
        private BrookstoneRover _rover;
        private Button btnConnect;

        public FormBrookstoneRoverMovementPanel(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void Movement_OnMovement(Movement.MovementDirectionEnum direction, byte speed)
        {
            // Reads the field once, so the null check and the call below use the same object even
            // if Disconnect clears the field meanwhile.
            BrookstoneRover rover = this._rover;
            if (rover == null)
                return;
            if (direction == Movement.MovementDirectionEnum.Forward)
                rover.SetTracks(speed, speed);
            else if (direction == Movement.MovementDirectionEnum.Reverse)
                rover.SetTracks(-speed, -speed);
            else if (direction == Movement.MovementDirectionEnum.Left)
                rover.SetTracks(-speed, speed);
            else if (direction == Movement.MovementDirectionEnum.Right)
                rover.SetTracks(speed, -speed);
            else if (direction == Movement.MovementDirectionEnum.Stop)
                rover.SetTracks(0, 0);
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            if (this._rover == null)
            {
                BrookstoneRover rover = new BrookstoneRover(this.EZB);
                rover.Connect();
                // Stored only after Connect returns, so a Connect that throws leaves no rover and
                // the button still reads Connect.
                this._rover = rover;
                this.btnConnect.Text = "Disconnect";
            }
            else
            {
                this._rover.Disconnect();
                this._rover = null;
                this.btnConnect.Text = "Connect";
            }
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.BrookstoneRoverMovementPanel;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this._panel.Attach(cf);
        }

        private void InitializeComponent()
        {
            this._panel = new MovementPanel(this, this._ezbs, this.Movement_OnMovement);
            this.btnConnect = this.AddButton("Connect", 172, 140, this.btnConnect_Click);
            this.ClientSize = new System.Drawing.Size(260, MovementPanel.BOTTOM);
            this.FormClosed += delegate
            {
                if (this._rover != null)
                    this._rover.Disconnect();
            };
        }
    }
}
