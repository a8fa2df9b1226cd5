/*
 * Drives a BV4113 two-motor controller through a movement panel. MovementPanel calls
 * Movement_OnMovement with each direction and speed. The method turns these into one six-byte
 * serial write: motor number, direction and speed for the left motor, then the same for the right.
 * The serial port is read from _cf at send time, so changing the combo takes effect on the next
 * movement.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// Movement panel for a BV4113 dual motor controller on a serial line (9600 baud) out of
    /// BV4113SerialPort. Each direction sends one three-byte command per motor: the motor (1 left,
    /// 2 right), its direction (0 stop, 1 forward, 2 reverse) and the speed 0-255.
    /// </summary>
    public class FormBV4113MovementPanel : FormMaster
    {
        public const Uart.BAUD_RATE_ENUM BAUD = Uart.BAUD_RATE_ENUM.BAUD_9600;
        private const byte STOP = 0, FORWARD = 1, REVERSE = 2;

        private MovementPanel _panel;
        private ComboBox cbPort;

        public FormBV4113MovementPanel(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
            this.HelpID = 60;
        }

        private void Movement_OnMovement(Movement.MovementDirectionEnum direction, byte speed)
        {
            // Both motors start at STOP, so the Stop direction falls through with left and right
            // still stopped.
            byte left = STOP, right = STOP;
            if (direction == Movement.MovementDirectionEnum.Forward)
                left = right = FORWARD;
            else if (direction == Movement.MovementDirectionEnum.Reverse)
                left = right = REVERSE;
            else if (direction == Movement.MovementDirectionEnum.Left)
            {
                // Turning on the spot runs the motors against each other. Left with speed 200
                // sends { 1, 2, 200, 2, 1, 200 }.
                left = REVERSE;
                right = FORWARD;
            }
            else if (direction == Movement.MovementDirectionEnum.Right)
            {
                left = FORWARD;
                right = REVERSE;
            }
            else if (direction != Movement.MovementDirectionEnum.Stop)
                return;
            if (left == STOP)
                speed = 0;
            this.EZB.Uart.SendSerial(this._cf.BV4113SerialPort, BAUD, new byte[] { 1, left, speed, 2, right, speed });
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.BV4113;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.cbPort.SelectedItem = cf.BV4113SerialPort;
            // Runs after base.SetConfiguration so the panel is attached to the loaded settings.
            this._panel.Attach(cf);
        }

        private void InitializeComponent()
        {
            this._panel = new MovementPanel(this, this._ezbs, this.Movement_OnMovement);
            this.AddLabel("Serial port", 8, MovementPanel.BOTTOM);
            this.cbPort = this.AddCombo(80, MovementPanel.BOTTOM, 55, Enum.GetValues(typeof(Digital.DigitalPortEnum)), null);
            this.cbPort.SelectedIndexChanged += delegate { this._cf.BV4113SerialPort = (Digital.DigitalPortEnum)this.cbPort.SelectedItem; };
            this.ClientSize = new System.Drawing.Size(260, MovementPanel.BOTTOM + 35);
        }
    }
}
