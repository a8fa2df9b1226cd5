/*
 * Sweeps a distance sensor on a servo, keeps one reading per servo position, draws the readings as
 * a half-circle plot and passes each reading to the collision rule. The Configuration setter loads
 * a ConfigurationForm into the editors, and their change handlers write back into that same
 * object, so the control and its caller share one settings instance. Each call to Step updates
 * _position and _distances, which pnlPlot_Paint reads when it redraws. Turning after an avoidance
 * runs on a background thread, so Step does not wait for it.
 */
namespace EZ_Builder.UC
{
    using EZ_B;
    using EZ_Builder.Config.v1;
    using System;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// The radar of the ping and Sharp IR radar windows: its settings and the sweep. Each Step moves
    /// ServoPort by RadarIncrement between ServoMin (plotted left) and ServoMax (right), turning back
    /// at the ends, reads the distance there and plots it. While moving forward, a distance under
    /// RadarMinCollisionDistance goes through the shared collision rule: it stops, or with
    /// RadarEnableTurning turns away from the obstacle's side (reversing first with
    /// RadarReverseBeforeTurn) for RadarTurnDelay ms each and then goes forward again.
    /// RadarOnlyScanForward sweeps only while moving forward.
    /// </summary>
    public class UCRadar : UserControl
    {
        private ConfigurationForm _cf = new ConfigurationForm();
        /// <summary>
        /// Indexed by servo position. The constructor fills it with -1 to mean never read, and
        /// Paint skips those entries.
        /// </summary>
        private int[] _distances = new int[Servo.SERVO_MAX + 1];
        private int _position;
        /// <summary>
        /// Sweep direction, +1 or -1. Step flips it at each end of the range.
        /// </summary>
        private int _direction = 1;
        private ComboBox cbServo;
        private NumericUpDown nudMin, nudMax, nudIncrement, nudMinDistance, nudTurnDelay;
        private CheckBox cbOnlyForward, cbTurning, cbReverse;
        private Panel pnlPlot;

        public UCRadar()
        {
            this.InitializeComponent();
            for (int i = 0; i < this._distances.Length; i++)
                this._distances[i] = -1;
        }

        public ConfigurationForm Configuration
        {
            set
            {
                // _cf is assigned first because setting each editor below fires its change
                // handler, which writes into _cf; otherwise the old configuration would receive
                // the new values.
                this._cf = value;
                this.cbServo.SelectedIndex = (int)value.ServoPort;
                this.nudMin.Value = value.ServoMin;
                this.nudMax.Value = value.ServoMax;
                this.nudIncrement.Value = value.RadarIncrement;
                this.nudMinDistance.Value = value.RadarMinCollisionDistance;
                this.nudTurnDelay.Value = value.RadarTurnDelay;
                this.cbOnlyForward.Checked = value.RadarOnlyScanForward;
                this.cbTurning.Checked = value.RadarEnableTurning;
                this.cbReverse.Checked = value.RadarReverseBeforeTurn;
            }
        }

        /// <summary>One step of the sweep on the board, reading the distance with readDistance.</summary>
        public void Step(EZB ezb, Func<int> readDistance)
        {
            Movement m = ezb.Movement;
            // With RadarOnlyScanForward set and the robot not moving forward, nothing happens: no
            // servo move, no reading and no collision check.
            if (this._cf.RadarOnlyScanForward && m.CurrentDirection != Movement.MovementDirectionEnum.Forward)
                return;
            // The ends are put in order, so a ServoMin larger than ServoMax still sweeps the same
            // range.
            int min = Math.Min(this._cf.ServoMin, this._cf.ServoMax), max = Math.Max(this._cf.ServoMin, this._cf.ServoMax);
            // A position outside the range restarts at min, and an increment below 1 counts as 1.
            // Example: min 10, max 90, increment 30, position 70, direction +1 gives 100, clamped
            // to 90.
            this._position = this._position < min || this._position > max ? min : Math.Max(min, Math.Min(max, this._position + this._direction * Math.Max(1, this._cf.RadarIncrement)));
            // When min equals max, the position always equals max, so the servo stays put.
            if (this._position == max)
                this._direction = -1;
            else if (this._position == min)
                this._direction = 1;
            ezb.Servo.SetServoPosition(this._cf.ServoPort, this._position);
            int distance = readDistance();
            this._distances[this._position] = distance;
            this.pnlPlot.Invalidate();

            byte speed = m.CurrentSpeed;
            // True in the lower half of the range, which is plotted on the left, so the turn goes
            // right. Example: min 0, max 180, position 60 gives 120 < 180, so right; position 90
            // turns left.
            bool right = this._position * 2 < min + max;
            // Without turning the action is Stop; with reverse-first it is Reverse, and turnAway
            // makes the turn later.
            Constants.SensorMovementTypeEnum action = !this._cf.RadarEnableTurning ? Constants.SensorMovementTypeEnum.Stop
                : this._cf.RadarReverseBeforeTurn ? Constants.SensorMovementTypeEnum.Reverse
                : right ? Constants.SensorMovementTypeEnum.Right : Constants.SensorMovementTypeEnum.Left;
            // The speed read before the collision rule runs is the one turnAway resumes with.
            // turnAway runs only when AvoidCollision reports an avoidance and turning is on.
            if (FormMaster.AvoidCollision(ezb, Movement.MovementDirectionEnum.Forward, distance, this._cf.RadarMinCollisionDistance, action) && this._cf.RadarEnableTurning)
                this.turnAway(m, right ? Movement.MovementDirectionEnum.Right : Movement.MovementDirectionEnum.Left, speed, this._cf.RadarTurnDelay);
        }

        /// <summary>After each delay, turns (when reversing) and goes forward, unless it was moved meanwhile.</summary>
        private void turnAway(Movement m, Movement.MovementDirectionEnum turn, byte speed, int delay)
        {
            // Example with delay 500: with reverse-first, 500 ms reverse, then 500 ms turn, then
            // forward; otherwise 500 ms turn, then forward.
            new Thread(delegate ()
            {
                Thread.Sleep(delay);
                if (m.CurrentDirection == Movement.MovementDirectionEnum.Reverse)
                {
                    m.Go(turn, speed);
                    Thread.Sleep(delay);
                }
                // Goes forward only if the robot is still turning, so a movement ordered meanwhile
                // is kept.
                if (m.CurrentDirection == turn)
                    m.GoForward(speed);
            }) { IsBackground = true }.Start();
        }

        private void pnlPlot_Paint(object sender, PaintEventArgs e)
        {
            int min = Math.Min(this._cf.ServoMin, this._cf.ServoMax), max = Math.Max(this._cf.ServoMin, this._cf.ServoMax);
            // The radius fits a half circle in the panel, centred at the bottom middle.
            float r = Math.Min(this.pnlPlot.Width / 2f, this.pnlPlot.Height - 2f), cx = this.pnlPlot.Width / 2f, cy = this.pnlPlot.Height - 1f;
            for (int p = min; p <= max; p++)
            {
                // The angle runs from 0 at min (left) to pi at max (right). A single-position
                // range points straight up.
                double a = max == min ? Math.PI / 2 : Math.PI * (p - min) / (max - min);
                // The current position is drawn at full radius as the sweep line. Other positions
                // are scaled by reading / HC_SR04.MAX_VALUE, so half of MAX_VALUE draws half the
                // radius.
                float d = p == this._position ? r : r * this._distances[p] / HC_SR04.MAX_VALUE;
                if (this._distances[p] >= 0 || p == this._position)
                    e.Graphics.DrawLine(p == this._position ? Pens.Yellow : this._distances[p] < this._cf.RadarMinCollisionDistance ? Pens.Red : Pens.Lime, cx, cy, cx - (float)(Math.Cos(a) * d), cy - (float)(Math.Sin(a) * d));
            }
        }

        private NumericUpDown number(string text, int x, int y, int min, int max, Action<int> set)
        {
            Label l = new Label();
            l.Text = text;
            l.AutoSize = true;
            l.Location = new Point(x, y + 3);
            NumericUpDown n = new NumericUpDown();
            n.SetBounds(x + 50, y, 50, 20);
            n.Minimum = min;
            n.Maximum = max;
            // The plot is repainted because the range and the collision distance change how it is
            // drawn.
            n.ValueChanged += delegate
            {
                set((int)n.Value);
                this.pnlPlot.Invalidate();
            };
            this.Controls.Add(l);
            this.Controls.Add(n);
            return n;
        }

        private CheckBox check(string text, int x, int y, Action<bool> set)
        {
            CheckBox c = new CheckBox();
            c.Text = text;
            c.AutoSize = true;
            c.Location = new Point(x, y);
            c.CheckedChanged += delegate { set(c.Checked); };
            this.Controls.Add(c);
            return c;
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            this.pnlPlot = new Panel();
            this.pnlPlot.SetBounds(0, 85, 310, 150);
            this.pnlPlot.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlPlot.BackColor = Color.Black;
            this.pnlPlot.Paint += new PaintEventHandler(this.pnlPlot_Paint);
            this.cbServo = new ComboBox();
            this.cbServo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbServo.SetBounds(50, 0, 50, 20);
            foreach (object port in Enum.GetValues(typeof(Servo.ServoPortEnum)))
                this.cbServo.Items.Add(port);
            this.cbServo.SelectedIndexChanged += delegate { this._cf.ServoPort = (Servo.ServoPortEnum)this.cbServo.SelectedIndex; };
            this.Controls.Add(this.cbServo);
            this.Controls.Add(new Label { Text = "Servo", AutoSize = true, Location = new Point(0, 3) });
            this.nudMin = this.number("Min", 105, 0, Servo.SERVO_MIN, Servo.SERVO_MAX, v => this._cf.ServoMin = v);
            this.nudMax = this.number("Max", 210, 0, Servo.SERVO_MIN, Servo.SERVO_MAX, v => this._cf.ServoMax = v);
            this.nudIncrement = this.number("Step", 0, 28, 1, Servo.SERVO_MAX, v => this._cf.RadarIncrement = v);
            this.nudMinDistance = this.number("Avoid <", 105, 28, 0, HC_SR04.MAX_VALUE, v => this._cf.RadarMinCollisionDistance = v);
            this.nudTurnDelay = this.number("Turn ms", 210, 28, 0, 60000, v => this._cf.RadarTurnDelay = v);
            this.cbOnlyForward = this.check("Only forward", 0, 56, v => this._cf.RadarOnlyScanForward = v);
            this.cbTurning = this.check("Turn", 105, 56, v => this._cf.RadarEnableTurning = v);
            this.cbReverse = this.check("Reverse first", 170, 56, v => this._cf.RadarReverseBeforeTurn = v);
            this.Controls.Add(this.pnlPlot);
            base.Size = new Size(310, 235);
            base.Name = "UCRadar";
            base.ResumeLayout(false);
        }
    }
}
