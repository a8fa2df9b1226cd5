/*
 * Toggles one digital output on the selected board and labels the button with the output state
 * read back from the board. The port list writes DigitalPort into the configuration. A toggle, a
 * port change, a board change or a loaded configuration each re-read the output through showState,
 * so the button follows the board's state.
 */
namespace EZ_Builder.UC
{
    using EZ_B;
    using EZ_Builder.Config.v1;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>A button that turns DigitalPort on and off and shows the state it drove it to.</summary>
    public class FormSetDigital : FormMaster
    {
        private ComboBox cbBoard;
        private ComboBox cbPort;
        private Button btnToggle;

        public FormSetDigital(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void btnToggle_Click(object sender, EventArgs e)
        {
            // Reads the current output and writes its opposite, so a port that is on turns off and
            // one that is off turns on.
            this.EZB.Digital.SetDigitalPort(this._cf.DigitalPort, !this.EZB.Digital.GetDigitalPortOutput(this._cf.DigitalPort));
            this.showState();
        }

        private void cbPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list's index is stored directly as the port enum value.
            this._cf.DigitalPort = (Digital.DigitalPortEnum)this.cbPort.SelectedIndex;
            this.showState();
        }

        private void showState()
        {
            bool on = this.EZB.Digital.GetDigitalPortOutput(this._cf.DigitalPort);
            this.btnToggle.Text = on ? "On" : "Off";
            this.btnToggle.BackColor = on ? Color.LightGreen : SystemColors.Control;
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.SetDigital;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            this.cbPort.SelectedIndex = (int)cf.DigitalPort;
            this.showState();
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            this.AddLabel("Board", 5, 5);
            this.cbBoard = this.AddBoardCombo(50, 5);
            this.cbBoard.SelectedIndexChanged += delegate { this.showState(); };
            this.AddLabel("Port", 95, 5);
            this.cbPort = this.AddCombo(130, 5, 50, Enum.GetValues(typeof(Digital.DigitalPortEnum)), this.cbPort_SelectedIndexChanged);
            this.btnToggle = this.AddButton("Off", 5, 35, this.btnToggle_Click);
            this.btnToggle.Size = new Size(175, 40);
            base.ClientSize = new Size(190, 85);
            base.MaximizeBox = false;
            base.Name = "FormSetDigital";
            base.ResumeLayout(false);
        }
    }
}
