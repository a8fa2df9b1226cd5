/*
 * Every 100 ms the timer reads the selected remote and moves the four ServoAxis entries as two
 * stick pairs: tilt on axes 0 and 1, nunchuk on 2 and 3. It then checks each button in
 * ButtonFields order. A button's script is stored in the ConfigurationForm field named in
 * ButtonFields and is read and written by reflection. The combo chooses which button's script the
 * text box shows and edits, and the status line shows the MoveStick results followed by the last
 * script error.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// Polls Wii Remote WiiRemoteNum: its tilt sets WiiPadServoX/Y and its nunchuk stick sets
    /// WiiNunPortX/Y, each within its range and invertible; pressing A, B, -, +, 1, 2, C or Z runs
    /// that button's script (WiiButtonA … WiiButtonZ).
    /// </summary>
    public class FormWiiRemote : FormMaster
    {
        /// <summary>The script fields of the buttons, in the order of WiiRemote.ButtonEnum.</summary>
        private static readonly string[] ButtonFields = new string[] { "WiiButtonA", "WiiButtonB", "WiiButtonMinus", "WiiButtonPlus", "WiiButton1", "WiiButton2", "WiiButtonC", "WiiButtonZ" };
        private DeviceInput _input = new DeviceInput(ButtonFields.Length);
        private ServoAxis[] axes;
        private ComboBox cbBoard, cbButton;
        private NumericUpDown nudRemote;
        private TextBox tbScript;
        private Label lblStatus;

        public FormWiiRemote(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            WiiRemote remote = new WiiRemote(this._cf.WiiRemoteNum);
            string status = ServoAxis.MoveStick(this.EZB, this.axes[0], this.axes[1], remote.TiltX, remote.TiltY);
            status += ServoAxis.MoveStick(this.EZB, this.axes[2], this.axes[3], remote.NunchukX, remote.NunchukY);
            for (int n = 0; n < ButtonFields.Length; n++)
            {
                bool down = remote.GetButton((WiiRemote.ButtonEnum)n);
                // Changed is called before the && test, so it sees every button's state on every
                // tick. The script runs only when it reports a change and the button is down.
                if (this._input.Changed(n, down) && down)
                    this._input.RunScript(this.EZB, this.script(n));
            }
            this.lblStatus.Text = status + this._input.ScriptError;
        }

        private string script(int button)
        {
            return (string)typeof(ConfigurationForm).GetField(ButtonFields[button]).GetValue(this._cf);
        }

        private void InitializeComponent()
        {
            this.AddLabel("Board", 5, 5);
            this.cbBoard = this.AddBoardCombo(60, 5);
            this.AddLabel("Remote", 120, 5);
            this.nudRemote = this.AddNumber(170, 5, 1, 4, delegate { this._cf.WiiRemoteNum = (int)this.nudRemote.Value; });
            this.axes = new ServoAxis[]
            {
                new ServoAxis(this, "Tilt X", 5, 35, "WiiPadServoX", "WiiPadMinX", "WiiPadMaxX", "WiiInvertX"),
                new ServoAxis(this, "Tilt Y", 5, 63, "WiiPadServoY", "WiiPadMinY", "WiiPadMaxY", "WiiInvertY"),
                new ServoAxis(this, "Nun X", 5, 91, "WiiNunPortX", "WiiNunMinX", "WiiNunMaxX", "WiiNunInvertX"),
                new ServoAxis(this, "Nun Y", 5, 119, "WiiNunPortY", "WiiNunMinY", "WiiNunMaxY", "WiiNunInvertY")
            };
            this.cbButton = this.AddCombo(5, 150, 60, new string[] { "A", "B", "-", "+", "1", "2", "C", "Z" }, delegate { this.tbScript.Text = this.script(this.cbButton.SelectedIndex); });
            this.tbScript = new TextBox();
            this.tbScript.Location = new Point(75, 150);
            this.tbScript.Width = 280;
            this.tbScript.TextChanged += delegate { typeof(ConfigurationForm).GetField(ButtonFields[this.cbButton.SelectedIndex]).SetValue(this._cf, this.tbScript.Text); };
            this.Controls.Add(this.tbScript);
            this.lblStatus = this.AddLabel(string.Empty, 5, 180);
            this.lblStatus.AutoSize = false;
            this.lblStatus.Size = new Size(350, 56);
            this.AddTimer(100, this.timer_Tick);
            this.ClientSize = new Size(360, 245);
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.WiiRemote;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            this.nudRemote.Value = Math.Max(1, Math.Min(4, cf.WiiRemoteNum));
            foreach (ServoAxis axis in this.axes)
                axis.Show(cf);
            this.cbButton.SelectedIndex = 0;
            // Setting SelectedIndex raises no event when it is already 0, so the first button's
            // script is loaded here as well.
            this.tbScript.Text = this.script(0);
        }
    }
}
