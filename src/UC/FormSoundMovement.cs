/*
 * A 100 ms timer, started only when a configuration is loaded, reads the left and right microphone
 * levels and picks Left, Right or Stop. It shows the levels and that choice, and sends a movement
 * command only when the choice differs from the last one sent. The two number boxes write the
 * per-side thresholds straight into the configuration. Closing the form disposes the timer.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// Turns the robot toward a sound: a side at or above its SoundLeftMinDB / SoundRightMinDB and
    /// louder than the other side turns the robot that way; when neither does, a turn it began stops.
    /// </summary>
    public class FormSoundMovement : FormMaster
    {
        private const int POLL_MS = 100;
        private ComboBox cbBoard;
        private NumericUpDown nudLeft;
        private NumericUpDown nudRight;
        private Label lblLevel;
        private Timer timer;
        /// <summary>
        /// Last direction sent; starting at Stop means quiet ticks send nothing until one side
        /// first gets loud.
        /// </summary>
        private Movement.MovementDirectionEnum _turn = Movement.MovementDirectionEnum.Stop;

        public FormSoundMovement(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            int left = Microphone.LeftLevel;
            int right = Microphone.RightLevel;
            bool leftLoud = left >= this._cf.SoundLeftMinDB;
            bool rightLoud = right >= this._cf.SoundRightMinDB;
            Movement.MovementDirectionEnum turn = Movement.MovementDirectionEnum.Stop;
            // With both minimums at 40: left 55, right 50 gives Left; left 30, right 45 gives
            // Right; 50 and 50 are both loud but neither is louder, so the result is Stop.
            if (leftLoud && (!rightLoud || left > right))
                turn = Movement.MovementDirectionEnum.Left;
            else if (rightLoud && (!leftLoud || right > left))
                turn = Movement.MovementDirectionEnum.Right;
            this.lblLevel.Text = string.Format("Left {0} dB, right {1} dB: {2}", left, right, turn);
            if (turn == this._turn)
                return;
            this._turn = turn;
            this.EZB.Movement.Go(turn, turn == Movement.MovementDirectionEnum.Stop ? (byte)0 : this._cf.MovementSpeedValue);
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.SoundMovement;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            this.nudLeft.Value = cf.SoundLeftMinDB;
            this.nudRight.Value = cf.SoundRightMinDB;
            this.timer.Start();
        }

        private void InitializeComponent()
        {
            this.AddLabel("Board", 3, 3);
            this.cbBoard = this.AddBoardCombo(45, 3);
            this.AddLabel("Left min dB", 3, 31);
            this.nudLeft = this.AddNumber(75, 31, 0, 100, delegate { this._cf.SoundLeftMinDB = (int)this.nudLeft.Value; });
            this.AddLabel("Right min dB", 140, 31);
            this.nudRight = this.AddNumber(215, 31, 0, 100, delegate { this._cf.SoundRightMinDB = (int)this.nudRight.Value; });
            this.lblLevel = this.AddLabel(string.Empty, 3, 59);
            this.timer = new Timer();
            this.timer.Interval = POLL_MS;
            this.timer.Tick += new EventHandler(this.timer_Tick);
            this.ClientSize = new System.Drawing.Size(280, 85);
            this.Name = "FormSoundMovement";
            this.FormClosed += delegate { this.timer.Dispose(); };
        }
    }
}
