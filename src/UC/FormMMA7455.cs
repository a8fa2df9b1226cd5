namespace EZ_Builder.UC
{
    using EZ_B;
    using EZ_Builder.Config.v1;
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Reads and shows the x, y and z acceleration of an MMA7455 accelerometer at I2CAddress.
    /// </summary>
    public class FormMMA7455 : FormMaster
    {
        private ComboBox cbBoard;
        private TextBox tbAddress;
        private Label lblValues;

        public FormMMA7455(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            this.RunI2C(this.lblValues, delegate
            {
                // Mode control register 0x16 = 0x05: measure, 2 g range (64 counts a g); then
                // registers 0x06-0x08 hold x, y and z as signed 8-bit values.
                byte[] b = this.MeasureI2C(0x16, 0x05, 0x06, 3);
                this.lblValues.Text = string.Empty;
                for (int i = 0; i < 3; i++)
                    this.lblValues.Text += string.Format("{0}: {1} ({2:0.00} g)\n", "XYZ"[i], (sbyte)b[i], (sbyte)b[i] / 64.0);
            });
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.MMA7455;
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
            this.AddTimer(500, this.timer_Tick);
            this.AddLabel("Board", 5, 5);
            this.cbBoard = this.AddBoardCombo(50, 5);
            this.tbAddress = this.AddI2CAddressBox(5, 32);
            this.lblValues = this.AddLabel(string.Empty, 5, 59);
            this.ClientSize = new System.Drawing.Size(170, 110);
            this.MaximizeBox = false;
            this.Name = "FormMMA7455";
        }
    }
}
