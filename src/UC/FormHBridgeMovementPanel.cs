/*
 * Turns each direction from the movement panel into on/off states for four digital ports that
 * drive an H-bridge. Each side gets a sign: +1 sets its A port, -1 sets its B port, and 0 clears
 * both. Speed is ignored. SetConfiguration shows the stored ports and attaches the panel to the
 * same configuration. Edits to the combos are written back only after Load.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// Movement panel for a 4-wire H-bridge: each wheel has an A and a B input; A on drives the
    /// wheel forward, B on drives it backward, both off stops it. The ports only switch on and off,
    /// so the speed does not change how fast it goes.
    /// </summary>
    public class FormHBridgeMovementPanel : FormMaster
    {
        /// <summary>
        /// Created in InitializeComponent with Movement_OnMovement as its callback.
        /// </summary>
        private MovementPanel _panel;
        /// <summary>
        /// Index order is Left A, Left B, Right A, Right B, matching both the label names and the
        /// Ports_Changed assignments.
        /// </summary>
        private ComboBox[] _ports;

        public FormHBridgeMovementPanel(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
            // F1 opens help page 44 through FormMaster's help handler.
            this.HelpID = 44;
        }

        /// <summary>
        /// Left and Right spin the robot in place. For example, Right gives left=1 and right=-1, so
        /// Left A and Right B go on while Left B and Right A go off.
        /// </summary>
        private void Movement_OnMovement(Movement.MovementDirectionEnum direction, byte speed)
        {
            int left = 0, right = 0;
            // Stop keeps both signs at 0, which turns all four ports off. Any direction other than
            // these five returns before any port is written, so the wheels keep their last state.
            if (direction == Movement.MovementDirectionEnum.Forward)
                left = right = 1;
            else if (direction == Movement.MovementDirectionEnum.Reverse)
                left = right = -1;
            else if (direction == Movement.MovementDirectionEnum.Left)
            {
                left = -1;
                right = 1;
            }
            else if (direction == Movement.MovementDirectionEnum.Right)
            {
                left = 1;
                right = -1;
            }
            else if (direction != Movement.MovementDirectionEnum.Stop)
                return;
            // A sign cannot be both above and below zero, so the A and B ports of one side are
            // never on together.
            this.EZB.Digital.SetDigitalPort(this._cf.HBridgeLeftTriggerA, left > 0);
            this.EZB.Digital.SetDigitalPort(this._cf.HBridgeLeftTriggerB, left < 0);
            this.EZB.Digital.SetDigitalPort(this._cf.HBridgeRightTriggerA, right > 0);
            this.EZB.Digital.SetDigitalPort(this._cf.HBridgeRightTriggerB, right < 0);
        }

        /// <summary>
        /// The base call stores the window's place. FormType then marks the saved settings as
        /// belonging to this panel.
        /// </summary>
        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.HBridgeMovementPanel;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this._ports[0].SelectedItem = cf.HBridgeLeftTriggerA;
            this._ports[1].SelectedItem = cf.HBridgeLeftTriggerB;
            this._ports[2].SelectedItem = cf.HBridgeRightTriggerA;
            this._ports[3].SelectedItem = cf.HBridgeRightTriggerB;
            this._panel.Attach(cf);
        }

        private void Ports_Changed(object sender, EventArgs e)
        {
            // All four ports are read whenever any one combo changes, so each combo is expected to
            // hold a selection by then.
            this._cf.HBridgeLeftTriggerA = (Digital.DigitalPortEnum)this._ports[0].SelectedItem;
            this._cf.HBridgeLeftTriggerB = (Digital.DigitalPortEnum)this._ports[1].SelectedItem;
            this._cf.HBridgeRightTriggerA = (Digital.DigitalPortEnum)this._ports[2].SelectedItem;
            this._cf.HBridgeRightTriggerB = (Digital.DigitalPortEnum)this._ports[3].SelectedItem;
        }

        /// <summary>
        /// Combos are laid out two per row: i%2 picks the column and i/2 the row. For example,
        /// Right B (i=3) sits at x=185, one row (28 px) down.
        /// </summary>
        private void InitializeComponent()
        {
            this._panel = new MovementPanel(this, this._ezbs, this.Movement_OnMovement);
            int y = MovementPanel.BOTTOM;
            string[] names = { "Left A", "Left B", "Right A", "Right B" };
            this._ports = new ComboBox[4];
            for (int i = 0; i < 4; i++)
            {
                this.AddLabel(names[i], 8 + i % 2 * 125, y + i / 2 * 28);
                this._ports[i] = this.AddCombo(60 + i % 2 * 125, y + i / 2 * 28, 55, Enum.GetValues(typeof(Digital.DigitalPortEnum)), null);
            }
            this.ClientSize = new System.Drawing.Size(260, y + 60);
            this.Load += delegate
            {
                // Hooked once the settings are shown, so showing them does not write them back.
                foreach (ComboBox c in this._ports)
                    c.SelectedIndexChanged += this.Ports_Changed;
            };
        }
    }
}
