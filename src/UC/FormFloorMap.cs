/*
 * Dead-reckons the robot's path. Each second, tmrTick_Tick reads the board's current direction.
 * Left or Right turns the heading by FloorMapTurningPixels degrees. Forward adds a point
 * FloorMapForwardPixels along the heading, and Reverse adds one the same distance backward. The
 * path always holds at least the start point, which btnClear_Click sets to the map's centre.
 * pbMap_Paint draws the lines and the robot at the last point, and Ahead supplies the geometry for
 * both.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// Draws the path the robot takes, from the board's movement direction once a second: forward
    /// and reverse move FloorMapForwardPixels along the heading, left and right turn the heading
    /// FloorMapTurningPixels degrees.
    /// </summary>
    public class FormFloorMap : FormMaster
    {
        private PictureBox pbMap;
        private ComboBox cbBoard;
        private NumericUpDown nudForward;
        private NumericUpDown nudTurning;
        private Timer tmrTick;
        private List<PointF> _path = new List<PointF>();
        /// <summary>
        /// Degrees clockwise from up; the value is never wrapped, since sine and cosine accept any
        /// angle.
        /// </summary>
        private double _heading;

        public FormFloorMap(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
            this.HelpID = 41;
            // Seeds the path with its start point before any tick or paint reads the last element.
            this.btnClear_Click(null, EventArgs.Empty);
        }

        private void tmrTick_Tick(object sender, EventArgs e)
        {
            Movement.MovementDirectionEnum direction = this.EZB.Movement.CurrentDirection;
            // A turn changes only the heading, and the repaint shows the new marker; any other
            // direction, such as Stop, returns without repainting.
            if (direction == Movement.MovementDirectionEnum.Left)
                this._heading -= this._cf.FloorMapTurningPixels;
            else if (direction == Movement.MovementDirectionEnum.Right)
                this._heading += this._cf.FloorMapTurningPixels;
            else if (direction == Movement.MovementDirectionEnum.Forward || direction == Movement.MovementDirectionEnum.Reverse)
            {
                // Reverse steps backward along the same heading without turning.
                float step = direction == Movement.MovementDirectionEnum.Forward ? this._cf.FloorMapForwardPixels : -this._cf.FloorMapForwardPixels;
                this._path.Add(Ahead(this._path[this._path.Count - 1], this._heading, step));
            }
            else
                return;
            this.pbMap.Invalidate();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            this._path.Clear();
            // With the 300 by 300 map the start is (150, 150).
            this._path.Add(new PointF(this.pbMap.Width / 2, this.pbMap.Height / 2));
            this._heading = 0;
            this.pbMap.Invalidate();
        }

        private void pbMap_Paint(object sender, PaintEventArgs e)
        {
            // DrawLines needs at least two points.
            if (this._path.Count > 1)
                e.Graphics.DrawLines(Pens.Blue, this._path.ToArray());
            DrawRobot(e.Graphics, this._path[this._path.Count - 1], this._heading);
        }

        /// <summary>The point distance pixels along the heading (degrees clockwise from up).</summary>
        public static PointF Ahead(PointF p, double heading, float distance)
        {
            double a = heading * Math.PI / 180;
            // From (150, 150), heading 90 with distance 20 gives (170, 150); heading 0 moves up
            // because screen Y grows downward.
            return new PointF(p.X + (float)(Math.Sin(a) * distance), p.Y - (float)(Math.Cos(a) * distance));
        }

        public static void DrawRobot(Graphics g, PointF p, double heading)
        {
            // Draws a 10-pixel dot centred on the point and a 12-pixel line along the heading.
            g.FillEllipse(Brushes.Red, p.X - 5, p.Y - 5, 10, 10);
            g.DrawLine(Pens.Red, p, Ahead(p, heading, 12));
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.FloorMap;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            // Values are clamped to the boxes' ranges: 1 to 200 pixels and 1 to 180 degrees.
            this.nudForward.Value = (decimal)Math.Max(1, Math.Min(200, cf.FloorMapForwardPixels));
            this.nudTurning.Value = (decimal)Math.Max(1, Math.Min(180, cf.FloorMapTurningPixels));
        }

        private void InitializeComponent()
        {
            this.pbMap = new PictureBox();
            this.pbMap.BackColor = Color.White;
            this.pbMap.BorderStyle = BorderStyle.FixedSingle;
            this.pbMap.SetBounds(8, 8, 300, 300);
            this.pbMap.Paint += new PaintEventHandler(this.pbMap_Paint);
            this.Controls.Add(this.pbMap);
            this.AddLabel("Step px", 8, 316);
            this.nudForward = this.AddNumber(60, 316, 1, 200, delegate { this._cf.FloorMapForwardPixels = (float)this.nudForward.Value; });
            this.AddLabel("Turn °", 125, 316);
            this.nudTurning = this.AddNumber(170, 316, 1, 180, delegate { this._cf.FloorMapTurningPixels = (float)this.nudTurning.Value; });
            this.nudForward.Width = this.nudTurning.Width = 50;
            this.AddLabel("Board", 230, 316);
            this.cbBoard = this.AddBoardCombo(268, 316);
            this.AddButton("Clear", 8, 342, this.btnClear_Click);
            this.tmrTick = new Timer();
            this.tmrTick.Interval = 1000;
            this.tmrTick.Tick += new EventHandler(this.tmrTick_Tick);
            this.Load += delegate { this.tmrTick.Start(); };
            this.FormClosed += delegate { this.tmrTick.Dispose(); };
            this.ClientSize = new Size(316, 372);
        }
    }
}
