/*
 * A modal prompt for one line of text, built entirely in the constructor. OK and Cancel carry
 * their DialogResult, so under ShowDialog either one closes the form. Enter and Escape act as the
 * two buttons. It opens centred on its parent.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EZ_Builder
{
    /// <summary>Asks for one line of text; GetText holds it after OK.</summary>
    public class FormPromptText : Form
    {
        private TextBox tbText;

        public FormPromptText(string prompt)
        {
            Label label = new Label();
            label.Text = prompt;
            label.AutoSize = true;
            label.Location = new Point(8, 8);
            this.tbText = new TextBox();
            this.tbText.Location = new Point(8, 28);
            this.tbText.Width = 260;
            Button btnOK = new Button();
            btnOK.Text = "OK";
            // With DialogResult set on the button, a click closes a modal dialog without any
            // handler.
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(112, 56);
            Button btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(193, 56);
            this.Controls.AddRange(new Control[] { label, this.tbText, btnOK, btnCancel });
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(276, 88);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Constants.APP_TITLE;
        }

        /// <summary>
        /// Returns the text even after Cancel, so a caller must check the dialog's result first.
        /// </summary>
        public string GetText
        {
            get
            {
                return this.tbText.Text;
            }
        }
    }
}
