/*
 * Speaks a stored line of text. Every edit of the text box is copied into SpeechSyntehsisText, and
 * the Say button reads that field rather than the box. So SetConfiguration filling the box also
 * updates what Say will speak.
 */
namespace EZ_Builder.UC
{
    using EZ_B;
    using EZ_Builder.Config.v1;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Says the text of SpeechSyntehsisText through EZ_Builder.Speech, with the Speech Settings.
    /// </summary>
    public class FormSpeechSynthesis : FormMaster
    {
        private TextBox tbText;
        private Button btnSay;

        public FormSpeechSynthesis(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void btnSay_Click(object sender, EventArgs e)
        {
            Speech.Say(this._cf.SpeechSyntehsisText);
        }

        private void tbText_TextChanged(object sender, EventArgs e)
        {
            this._cf.SpeechSyntehsisText = this.tbText.Text;
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.SpeechSynthesis;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            // Assigning Text raises TextChanged when the value differs, and that writes the same
            // string back into the configuration.
            this.tbText.Text = cf.SpeechSyntehsisText;
        }

        private void InitializeComponent()
        {
            this.tbText = new TextBox();
            this.tbText.Location = new Point(5, 5);
            this.tbText.Size = new Size(230, 45);
            this.tbText.Multiline = true;
            this.tbText.TextChanged += new EventHandler(this.tbText_TextChanged);
            this.Controls.Add(this.tbText);
            this.btnSay = this.AddButton("Say", 5, 55, new EventHandler(this.btnSay_Click));
            this.ClientSize = new Size(240, 85);
            this.MaximizeBox = false;
            this.Name = "FormSpeechSynthesis";
        }
    }
}
