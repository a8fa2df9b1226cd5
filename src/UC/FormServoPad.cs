/*
 * Turns a point on a pad into two servo moves. A left-button press, or a drag with the left button
 * held, gives fractions across and up the pad, and each fraction is handed to a ServoAxis for its
 * servo. The point is kept in _point and drawn as a crosshair with a dot.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// A square pad: a click or drag sets FingerPadServoX from the left edge to the right and
    /// FingerPadServoY from the bottom edge to the top, each within its min..max, each invertible.
    /// </summary>
    public class FormServoPad : FormMaster
    {
        private ComboBox cbBoard;
        private Panel pnlPad;
        private ServoAxis axisX, axisY;
        private Label lblStatus;
        /// <summary>
        /// Starts at the middle of the 200 by 200 pad.
        /// </summary>
        private Point _point = new Point(100, 100);

        public FormServoPad(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void pnlPad_MouseDown(object sender, MouseEventArgs e)
        {
            // MouseMove also comes here, so this check makes plain hovering do nothing.
            if (e.Button != MouseButtons.Left)
                return;
            this._point = e.Location;
            double x = (double)e.X / this.pnlPad.ClientSize.Width;
            // Y is flipped because screen Y grows downward. On a client area 200 wide and 200
            // high, a click at (50, 150) gives x 0.25 and y 0.25.
            double y = 1 - (double)e.Y / this.pnlPad.ClientSize.Height;
            // The status shows the text returned by each axis move.
            this.lblStatus.Text = this.axisX.Move(this.EZB, x) + "   " + this.axisY.Move(this.EZB, y);
            // Repaints so the crosshair follows the new point.
            this.pnlPad.Invalidate();
        }

        private void pnlPad_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawLine(Pens.Gray, this._point.X, 0, this._point.X, this.pnlPad.Height);
            e.Graphics.DrawLine(Pens.Gray, 0, this._point.Y, this.pnlPad.Width, this._point.Y);
            e.Graphics.FillEllipse(Brushes.Red, this._point.X - 6, this._point.Y - 6, 12, 12);
        }

        private void InitializeComponent()
        {
            this.pnlPad = new Panel();
            this.pnlPad.Location = new Point(5, 5);
            this.pnlPad.Size = new Size(200, 200);
            this.pnlPad.BackColor = Color.White;
            this.pnlPad.BorderStyle = BorderStyle.FixedSingle;
            this.pnlPad.MouseDown += new MouseEventHandler(this.pnlPad_MouseDown);
            this.pnlPad.MouseMove += new MouseEventHandler(this.pnlPad_MouseDown);
            this.pnlPad.Paint += new PaintEventHandler(this.pnlPad_Paint);
            this.Controls.Add(this.pnlPad);
            this.AddLabel("Board", 5, 215);
            this.cbBoard = this.AddBoardCombo(60, 215);
            this.axisX = new ServoAxis(this, "X", 5, 245, "FingerPadServoX", "FingerPadMinX", "FingerPadMaxX", "FingerPadInvertX");
            this.axisY = new ServoAxis(this, "Y", 5, 275, "FingerPadServoY", "FingerPadMinY", "FingerPadMaxY", "FingerPadInvertY");
            this.lblStatus = this.AddLabel(string.Empty, 5, 305);
            this.ClientSize = new Size(360, 330);
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.FingerPad;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            this.axisX.Show(cf);
            this.axisY.Show(cf);
        }
    }
}
