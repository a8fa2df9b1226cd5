/*
 * Maps a press on a pad to one of five directions, sends it to the board's Movement, and stops
 * when the button is released. GetDirection and pnlPad_Paint use the same geometry. A middle box a
 * third of each side gives Stop, and the rest of the pad is split by the diagonals running from
 * each corner towards that box. The pad is anchored to all four edges and repainted on every
 * resize, so the drawn regions stay in step with the hit test.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// A touch pad that asks the board's Movement for a direction while it is pressed: the middle
    /// third stops, above or below it goes forward or reverse, beside it turns left or right.
    /// Letting go stops.
    /// </summary>
    public class FormMovementPad : FormMaster
    {
        private Panel pnlPad;
        private ComboBox cbBoard;

        public FormMovementPad(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
            this.HelpID = 63;
        }

        /// <summary>The direction of a point on a pad of the given size.</summary>
        private static Movement.MovementDirectionEnum GetDirection(Size pad, Point p)
        {
            // Scales the point to -1..1 from the centre on each axis, so the test also works on a
            // pad that is not square. For example, on a 240 by 240 pad, X=200 gives (200-120)/120
            // = 0.67.
            double dx = (p.X - pad.Width / 2.0) / (pad.Width / 2.0);
            double dy = (p.Y - pad.Height / 2.0) / (pad.Height / 2.0);
            // The middle box needs both offsets under a third. For example, X=150 and Y=130 give
            // 0.25 and 0.08, so the result is Stop.
            if (Math.Abs(dx) < 1 / 3.0 && Math.Abs(dy) < 1 / 3.0)
                return Movement.MovementDirectionEnum.Stop;
            // Otherwise the larger offset decides, and a point exactly on a diagonal goes to
            // Forward or Reverse. Screen Y grows downward, so dy < 0 is the upper half. For
            // example, X=200 and Y=30 give dx 0.67 and dy -0.75, so the result is Forward.
            if (Math.Abs(dy) >= Math.Abs(dx))
                return dy < 0 ? Movement.MovementDirectionEnum.Forward : Movement.MovementDirectionEnum.Reverse;
            return dx < 0 ? Movement.MovementDirectionEnum.Left : Movement.MovementDirectionEnum.Right;
        }

        private void pnlPad_MouseDown(object sender, MouseEventArgs e)
        {
            Movement.MovementDirectionEnum direction = GetDirection(this.pnlPad.ClientSize, e.Location);
            // Stop is sent with speed 0, and every other direction uses the configured
            // MovementSpeedValue.
            this.EZB.Movement.Go(direction, direction == Movement.MovementDirectionEnum.Stop ? (byte)0 : this._cf.MovementSpeedValue);
        }

        private void pnlPad_MouseUp(object sender, MouseEventArgs e)
        {
            // The panel captures the mouse on press, so this runs even when the button is released
            // outside the pad.
            this.EZB.Movement.GoStop();
        }

        private void pnlPad_Paint(object sender, PaintEventArgs e)
        {
            int w = this.pnlPad.ClientSize.Width, h = this.pnlPad.ClientSize.Height;
            // The corner lines end on this box's corners, which lie on the same diagonals that
            // GetDirection compares.
            Rectangle middle = new Rectangle(w / 3, h / 3, w / 3, h / 3);
            e.Graphics.DrawRectangle(Pens.Gray, middle);
            e.Graphics.DrawLine(Pens.Gray, 0, 0, middle.Left, middle.Top);
            e.Graphics.DrawLine(Pens.Gray, w, 0, middle.Right, middle.Top);
            e.Graphics.DrawLine(Pens.Gray, 0, h, middle.Left, middle.Bottom);
            e.Graphics.DrawLine(Pens.Gray, w, h, middle.Right, middle.Bottom);
            StringFormat center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            string[] names = { "Forward", "Reverse", "Left", "Right", "Stop" };
            RectangleF[] areas = { new RectangleF(0, 0, w, h / 3), new RectangleF(0, h * 2 / 3, w, h / 3), new RectangleF(0, 0, w / 3, h), new RectangleF(w * 2 / 3, 0, w / 3, h), middle };
            for (int i = 0; i < names.Length; i++)
                e.Graphics.DrawString(names[i], this.Font, Brushes.Black, areas[i], center);
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.MovementPad;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.cbBoard.SelectedIndex = cf.EZBIndex;
        }

        private void InitializeComponent()
        {
            this.ClientSize = new Size(256, 285);
            this.pnlPad = new Panel();
            this.pnlPad.BorderStyle = BorderStyle.FixedSingle;
            this.pnlPad.BackColor = Color.White;
            this.pnlPad.SetBounds(8, 8, 240, 240);
            this.pnlPad.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlPad.MouseDown += new MouseEventHandler(this.pnlPad_MouseDown);
            this.pnlPad.MouseUp += new MouseEventHandler(this.pnlPad_MouseUp);
            this.pnlPad.Paint += new PaintEventHandler(this.pnlPad_Paint);
            this.pnlPad.Resize += delegate { this.pnlPad.Invalidate(); };
            this.Controls.Add(this.pnlPad);
            this.AddLabel("Board", 8, 256).Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cbBoard = this.AddBoardCombo(58, 256);
            this.cbBoard.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        }
    }
}
