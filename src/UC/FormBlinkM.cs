/*
 * Sets a BlinkM colour light over I2C. The user picks a colour in a ColorDialog, the swatch panel
 * takes it, and setColour sends two writes in order. 'o' stops any running light script, and 'n'
 * with red, green and blue sets the colour at once. The status label shows the values sent.
 */
namespace EZ_Builder.UC
{
    using EZ_B;
    using EZ_Builder.Config.v1;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Sets a BlinkM RGB light at I2CAddress to a chosen colour: 'o' stops its light script, then
    /// 'n' r g b goes to the colour at once.
    /// </summary>
    public class FormBlinkM : FormMaster
    {
        private ComboBox cbBoard;
        private TextBox tbAddress;
        private Panel pnlColour;
        private Label lblStatus;

        public FormBlinkM(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void btnColour_Click(object sender, EventArgs e)
        {
            using (ColorDialog d = new ColorDialog())
            {
                // The dialog opens on the colour last chosen, which starts as black.
                d.Color = this.pnlColour.BackColor;
                if (d.ShowDialog() == DialogResult.OK)
                    this.setColour(d.Color);
            }
        }

        private void setColour(Color colour)
        {
            // The swatch changes before the I2C writes, so it shows the chosen colour even when
            // the writes fail.
            this.pnlColour.BackColor = colour;
            this.RunI2C(this.lblStatus, delegate
            {
                // Stopping the light script first keeps a running script from replacing the colour
                // that the next write sets.
                this.EZB.I2C.Write(this.I2CAddress, (byte)'o');
                this.EZB.I2C.Write(this.I2CAddress, (byte)'n', colour.R, colour.G, colour.B);
                this.lblStatus.Text = string.Format("Set {0}, {1}, {2}", colour.R, colour.G, colour.B);
            });
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.BlinkM;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            this.tbAddress.Text = cf.I2CAddress;
        }

        private void InitializeComponent()
        {
            this.AddLabel("Board", 5, 5);
            this.cbBoard = this.AddBoardCombo(50, 5);
            this.tbAddress = this.AddI2CAddressBox(5, 32);
            this.AddButton("Colour...", 5, 59, new EventHandler(this.btnColour_Click));
            this.pnlColour = new Panel();
            this.pnlColour.Location = new Point(90, 59);
            this.pnlColour.Size = new Size(55, 23);
            this.pnlColour.BorderStyle = BorderStyle.FixedSingle;
            this.pnlColour.BackColor = Color.Black;
            this.Controls.Add(this.pnlColour);
            this.lblStatus = this.AddLabel(string.Empty, 5, 88);
            this.ClientSize = new Size(160, 112);
            this.MaximizeBox = false;
            this.Name = "FormBlinkM";
        }
    }
}
