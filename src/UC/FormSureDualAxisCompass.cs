/*
 * Every 500 ms the timer reads the magnetic sensor over I2C through RunI2C. It turns the X and Y
 * field values into a heading in degrees and stores it in _heading. The tick then invalidates the
 * panel, and pnlCompass_Paint draws the needle from _heading, so that field links reading to
 * drawing. The board, address and offset controls write into the configuration, which each tick
 * reads afresh.
 */
namespace EZ_Builder.UC
{
    using EZ_B;
    using EZ_Builder.Config.v1;
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// Reads the heading of a Sure dual-axis magnetic sensor (MMC2120) at I2CAddress, adds
    /// CompassOffsetDegrees and shows it on a compass rose.
    /// </summary>
    public class FormSureDualAxisCompass : FormMaster
    {
        private ComboBox cbBoard;
        private TextBox tbAddress;
        private NumericUpDown nudOffset;
        private Panel pnlCompass;
        private Label lblHeading;
        private double _heading;

        public FormSureDualAxisCompass(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            this.RunI2C(this.lblHeading, delegate
            {
                // Take a measurement (register 0, TM bit), then read registers 1-4: X and Y,
                // 12 bits each, high byte first; 2048 is no field.
                byte[] b = this.MeasureI2C(0x00, 0x01, 0x01, 4);
                // The low four bits of the first byte and all of the second byte form a 12-bit
                // value from 0 to 4095. Subtracting 2048 centres it: for example, bytes 0x0A, 0x00
                // give 2560, so x = 512.
                int x = ((b[0] & 0x0F) << 8 | b[1]) - 2048;
                int y = ((b[2] & 0x0F) << 8 | b[3]) - 2048;
                double heading = Math.Atan2(y, x) * 180 / Math.PI + this._cf.CompassOffsetDegrees;
                // C# % keeps the dividend's sign, hence the second +360 and %. A heading of -90
                // gives -90 % 360 = -90, then (-90 + 360) % 360 = 270.
                this._heading = (heading % 360 + 360) % 360;
                this.lblHeading.Text = string.Format("{0:0}°", this._heading);
                this.pnlCompass.Invalidate();
            });
        }

        private void pnlCompass_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.DrawEllipse(Pens.Black, 10, 10, 120, 120);
            g.DrawString("N", this.Font, Brushes.Black, 65, 12);
            g.DrawString("S", this.Font, Brushes.Black, 65, 115);
            g.DrawString("W", this.Font, Brushes.Black, 12, 63);
            g.DrawString("E", this.Font, Brushes.Black, 118, 63);
            // Angles run clockwise from north. The needle starts at the ellipse centre (70,70) and
            // is 48 long, so 90° puts its tip at (118,70), toward E.
            double a = this._heading * Math.PI / 180;
            using (Pen p = new Pen(Color.Red, 3))
                g.DrawLine(p, 70, 70, 70 + (float)(Math.Sin(a) * 48), 70 - (float)(Math.Cos(a) * 48));
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.SureDualAxisCompass;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            this.tbAddress.Text = cf.I2CAddress;
            this.nudOffset.Value = cf.CompassOffsetDegrees;
        }

        private void InitializeComponent()
        {
            this.AddTimer(500, this.timer_Tick);
            this.AddLabel("Board", 5, 5);
            this.cbBoard = this.AddBoardCombo(50, 5);
            this.tbAddress = this.AddI2CAddressBox(5, 32);
            this.AddLabel("Offset (degrees)", 5, 59);
            this.nudOffset = this.AddNumber(105, 59, -360, 360, delegate { this._cf.CompassOffsetDegrees = (int)this.nudOffset.Value; });
            this.pnlCompass = new Panel();
            this.pnlCompass.Location = new Point(5, 86);
            this.pnlCompass.Size = new Size(140, 140);
            this.pnlCompass.Paint += new PaintEventHandler(this.pnlCompass_Paint);
            this.Controls.Add(this.pnlCompass);
            this.lblHeading = this.AddLabel(string.Empty, 5, 230);
            this.ClientSize = new Size(170, 255);
            this.MaximizeBox = false;
            this.Name = "FormSureDualAxisCompass";
        }
    }
}
