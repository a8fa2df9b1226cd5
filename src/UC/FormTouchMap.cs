/*
 * Drives the robot by dead reckoning. _position and _heading are the map's own estimate, starting
 * at the picture's centre facing up, and each step changes them by the set amounts instead of
 * measuring. A click stores _target. The 500 ms timer, started on Load, picks one action per tick
 * and sends it only when it differs from _asked. Closing the form disposes the timer and stops the
 * robot if the last command was not Stop.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// A map of the floor: a click turns the robot toward that point and drives it there. Each
    /// half second, until the point is within half a step, the robot turns TouchMapTurningPixels
    /// degrees while the point is more than half a turn off its heading, else goes
    /// TouchMapForwardPixels forward; then it stops.
    /// </summary>
    public class FormTouchMap : FormMaster
    {
        private PictureBox pbMap;
        private ComboBox cbBoard;
        private NumericUpDown nudForward;
        private NumericUpDown nudTurning;
        private Timer tmrTick;
        private PointF _position;
        private PointF? _target;
        private double _heading;
        private Movement.MovementDirectionEnum _asked;

        public FormTouchMap(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
            this.HelpID = 64;
            this._position = new PointF(this.pbMap.Width / 2, this.pbMap.Height / 2);
        }

        private void pbMap_MouseClick(object sender, MouseEventArgs e)
        {
            this._target = e.Location;
            this.pbMap.Invalidate();
        }

        private void tmrTick_Tick(object sender, EventArgs e)
        {
            if (this._target == null)
                return;
            float dx = this._target.Value.X - this._position.X, dy = this._target.Value.Y - this._position.Y;
            // Atan2(dx, -dy) gives a bearing with 0 up and clockwise positive, because screen y
            // grows downward. A target 10 px to the right gives 90°.
            double off = (Math.Atan2(dx, -dy) * 180 / Math.PI - this._heading) % 360;
            // Folds the angle into -180..180 so the shorter way round is chosen: 270 becomes -90,
            // which is a left turn.
            off = off > 180 ? off - 360 : off < -180 ? off + 360 : off;
            Movement.MovementDirectionEnum direction = Movement.MovementDirectionEnum.Stop;
            if (Math.Sqrt(dx * dx + dy * dy) <= this._cf.TouchMapForwardPixels / 2.0)
                this._target = null;
            else if (Math.Abs(off) > this._cf.TouchMapTurningPixels / 2.0)
            {
                direction = off < 0 ? Movement.MovementDirectionEnum.Left : Movement.MovementDirectionEnum.Right;
                // A turn is taken only while |off| exceeds half a turn step; once inside that
                // band, another step could not bring off closer to zero. For example, with step 30
                // and off 90 the robot turns Right three times (off 60, 30, 0), then goes forward.
                this._heading += Math.Sign(off) * this._cf.TouchMapTurningPixels;
            }
            else
            {
                direction = Movement.MovementDirectionEnum.Forward;
                this._position = FormFloorMap.Ahead(this._position, this._heading, this._cf.TouchMapForwardPixels);
            }
            // The command is sent only on change, so a run of forward ticks sends a single Go.
            // Stop is sent with speed 0.
            if (direction != this._asked)
                this.EZB.Movement.Go(direction, direction == Movement.MovementDirectionEnum.Stop ? (byte)0 : this._cf.MovementSpeedValue);
            this._asked = direction;
            this.pbMap.Invalidate();
        }

        private void pbMap_Paint(object sender, PaintEventArgs e)
        {
            if (this._target != null)
                e.Graphics.DrawEllipse(Pens.Green, this._target.Value.X - 6, this._target.Value.Y - 6, 12, 12);
            FormFloorMap.DrawRobot(e.Graphics, this._position, this._heading);
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.TouchMap;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            // The values are clamped to the boxes' ranges, because NumericUpDown.Value throws for
            // anything outside Minimum..Maximum.
            this.nudForward.Value = Math.Max(1, Math.Min(200, cf.TouchMapForwardPixels));
            this.nudTurning.Value = Math.Max(1, Math.Min(180, cf.TouchMapTurningPixels));
        }

        private void InitializeComponent()
        {
            this.pbMap = new PictureBox();
            this.pbMap.BackColor = Color.White;
            this.pbMap.BorderStyle = BorderStyle.FixedSingle;
            this.pbMap.SetBounds(8, 8, 300, 300);
            this.pbMap.MouseClick += new MouseEventHandler(this.pbMap_MouseClick);
            this.pbMap.Paint += new PaintEventHandler(this.pbMap_Paint);
            this.Controls.Add(this.pbMap);
            this.AddLabel("Step px", 8, 316);
            this.nudForward = this.AddNumber(60, 316, 1, 200, delegate { this._cf.TouchMapForwardPixels = (int)this.nudForward.Value; });
            this.AddLabel("Turn °", 125, 316);
            this.nudTurning = this.AddNumber(170, 316, 1, 180, delegate { this._cf.TouchMapTurningPixels = (int)this.nudTurning.Value; });
            this.nudForward.Width = this.nudTurning.Width = 50;
            this.AddLabel("Board", 230, 316);
            this.cbBoard = this.AddBoardCombo(268, 316);
            this.tmrTick = new Timer();
            this.tmrTick.Interval = 500;
            this.tmrTick.Tick += new EventHandler(this.tmrTick_Tick);
            this.Load += delegate { this.tmrTick.Start(); };
            this.FormClosed += delegate
            {
                // A drive the map started ends with it.
                this.tmrTick.Dispose();
                if (this._asked != Movement.MovementDirectionEnum.Stop)
                    this.EZB.Movement.GoStop();
            };
            this.ClientSize = new Size(316, 345);
        }
    }
}
