namespace EZ_Builder.UC
{
    using System;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// Movement panel for a Roomba through its serial Open Interface, out of DigitalPort. Before the
    /// first drive it sends Start (128) and then Control (130) for the old protocol or Safe (131)
    /// for the newer one; each direction is Drive (137) with a signed velocity (mm/s, speed 255 =
    /// 500) and a turn radius (0x8000 straight, 1 turn left on the spot, -1 turn right), both
    /// 16-bit, high byte first. 57600 baud, or 115200 with Roomba115200.
    /// </summary>
    public class FormRoombaMovementPanel : FormMaster
    {
        private const short STRAIGHT = -32768;

        private MovementPanel _panel;
        private ComboBox cbPort;
        private CheckBox cbOldProtocol;
        private CheckBox cb115200;
        /// <summary>The board the Roomba was last started on while connected; null after a setting changes.</summary>
        private EZB _startedBoard;

        public FormRoombaMovementPanel(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
            this.HelpID = 34;
        }

        /// <summary>Sends the bytes to a Roomba on the window's port and baud.</summary>
        public static void Send(EZB ezb, ConfigurationForm cf, params byte[] data)
        {
            ezb.Uart.SendSerial(cf.DigitalPort, cf.Roomba115200 ? Uart.BAUD_RATE_ENUM.BAUD_115200 : Uart.BAUD_RATE_ENUM.BAUD_57600, data);
        }

        /// <summary>Start, then Control (old protocol) or Safe: the Roomba then takes commands.</summary>
        public static void Start(EZB ezb, ConfigurationForm cf)
        {
            Send(ezb, cf, 128);
            Send(ezb, cf, cf.RoombaOldProtocol ? (byte)130 : (byte)131);
        }

        private void Movement_OnMovement(Movement.MovementDirectionEnum direction, byte speed)
        {
            int velocity = speed * 500 / Movement.MAX_SPEED;
            short radius = STRAIGHT;
            if (direction == Movement.MovementDirectionEnum.Stop)
                velocity = 0;
            else if (direction == Movement.MovementDirectionEnum.Reverse)
                velocity = -velocity;
            else if (direction == Movement.MovementDirectionEnum.Left)
                radius = 1;
            else if (direction == Movement.MovementDirectionEnum.Right)
                radius = -1;
            else if (direction != Movement.MovementDirectionEnum.Forward)
                return;
            if (this._startedBoard != this.EZB)
                Start(this.EZB, this._cf);
            this._startedBoard = this.EZB.IsConnected ? this.EZB : null;
            Send(this.EZB, this._cf, 137, (byte)(velocity >> 8), (byte)velocity, (byte)(radius >> 8), (byte)radius);
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.RoombaMovementPanel;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.cbPort.SelectedItem = cf.DigitalPort;
            this.cbOldProtocol.Checked = cf.RoombaOldProtocol;
            this.cb115200.Checked = cf.Roomba115200;
            this._panel.Attach(cf);
        }

        private void InitializeComponent()
        {
            this._panel = new MovementPanel(this, this._ezbs, this.Movement_OnMovement);
            int y = MovementPanel.BOTTOM;
            this.AddLabel("Serial port", 8, y);
            this.cbPort = this.AddCombo(80, y, 55, Enum.GetValues(typeof(Digital.DigitalPortEnum)), null);
            this.cbOldProtocol = this.AddCheck("Old protocol (SCI)", 8, y + 28, null);
            this.cb115200 = this.AddCheck("115200 baud", 150, y + 28, null);
            // New settings take effect with a new Start; so does another board.
            this.cbPort.SelectedIndexChanged += delegate { this._cf.DigitalPort = (Digital.DigitalPortEnum)this.cbPort.SelectedItem; this._startedBoard = null; };
            this.cbOldProtocol.CheckedChanged += delegate { this._cf.RoombaOldProtocol = this.cbOldProtocol.Checked; this._startedBoard = null; };
            this.cb115200.CheckedChanged += delegate { this._cf.Roomba115200 = this.cb115200.Checked; this._startedBoard = null; };
            this.ClientSize = new System.Drawing.Size(260, y + 60);
        }
    }
}
