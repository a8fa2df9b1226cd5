/*
 * Polls the listed servos four times a second and releases them all once they have been held
 * without moving for the configured number of seconds. timer_Tick keeps the last seen position of
 * each port in _positions and the time of the latest change in _lastMove. A move on any listed
 * port therefore restarts the wait for all of them.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// Releases the held servos of ServoPortList once none of them has moved for
    /// ServoNumberOfSecondsBeforeRelease seconds.
    /// </summary>
    public class FormServoAutoRelease : FormMaster
    {
        private ComboBox cbBoard;
        private CheckedListBox clbPorts;
        private NumericUpDown nudSeconds;
        private Label lblStatus;
        private Timer timer;
        /// <summary>
        /// Indexed by port number. It starts all zero, so on the first tick any held servo away
        /// from 0 counts as a move.
        /// </summary>
        private int[] _positions = new int[20];
        private DateTime _lastMove = DateTime.Now;

        public FormServoAutoRelease(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            if (this._cf.ServoPortList.Length == 0)
            {
                this.lblStatus.Text = "No ports set";
                return;
            }
            Servo servo = this.EZB.Servo;
            // Becomes true when at least one listed port is holding.
            bool held = false;
            foreach (Servo.ServoPortEnum port in this._cf.ServoPortList)
            {
                // A released servo counts as 0, so one sent again to its old place has moved.
                int position = servo.IsServoReleased(port) ? 0 : servo.GetServoPosition(port);
                if (this._positions[(int)port] != position)
                    this._lastMove = DateTime.Now;
                this._positions[(int)port] = position;
                held |= !servo.IsServoReleased(port);
            }
            // Example with 5 seconds: a servo set to a place and left there reads the same on each
            // tick. It shows Holding until 5 seconds after the last change, and then every listed
            // port is released together.
            if (!held)
                this.lblStatus.Text = "Released";
            else if ((DateTime.Now - this._lastMove).TotalSeconds < this._cf.ServoNumberOfSecondsBeforeRelease)
                this.lblStatus.Text = "Holding";
            else
            {
                foreach (Servo.ServoPortEnum port in this._cf.ServoPortList)
                    servo.ReleaseServo(port);
                this.lblStatus.Text = "Released";
            }
        }

        private void InitializeComponent()
        {
            this.AddLabel("Board", 5, 5);
            this.cbBoard = this.AddBoardCombo(60, 5);
            this.AddLabel("Seconds", 5, 35);
            this.nudSeconds = this.AddNumber(60, 35, 1, 3600, delegate { this._cf.ServoNumberOfSecondsBeforeRelease = (int)this.nudSeconds.Value; });
            this.AddLabel("Ports", 5, 65);
            this.clbPorts = ServoAxis.AddPortList(this, 60, 65, () => this._cf);
            this.lblStatus = this.AddLabel(string.Empty, 5, 170);
            this.timer = new Timer();
            this.timer.Interval = 250;
            this.timer.Tick += new EventHandler(this.timer_Tick);
            this.timer.Start();
            this.FormClosed += delegate { this.timer.Stop(); };
            this.ClientSize = new Size(180, 195);
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.ServoAutoRelease;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            // NumericUpDown rejects a Value below its Minimum of 1, so a stored 0 is raised to 1
            // before it is shown.
            this.nudSeconds.Value = Math.Max(1, cf.ServoNumberOfSecondsBeforeRelease);
            ServoAxis.ShowPortList(this.clbPorts, cf.ServoPortList);
        }
    }
}
