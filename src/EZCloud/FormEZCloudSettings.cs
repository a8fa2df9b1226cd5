/*
 * A dialog that edits the cloud account name and password, stored as registry settings through
 * Common. The static Username and Password read the registry on each access and are what the other
 * cloud dialogs pass to the web service. The class also holds the two layout helpers shared by the
 * cloud dialogs: AddRow places a label and a text box at a given height, and AddButtons adds the
 * action and Cancel buttons at a given height and sizes and fixes the dialog around them.
 */
namespace EZ_Builder.EZCloud
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>The cloud account's name and password, kept in the registry.</summary>
    public class FormEZCloudSettings : Form
    {
        private TextBox tbUsername;
        private TextBox tbPassword;

        public FormEZCloudSettings()
        {
            this.InitializeComponent();
            this.tbUsername.Text = Username;
            this.tbPassword.Text = Password;
        }

        public static string Username
        {
            get
            {
                // Empty when nothing was saved yet.
                return Common.GetRegistryEntry(Constants.RegistryKeys.EZCloudUsername, string.Empty);
            }
        }

        public static string Password
        {
            get
            {
                return Common.GetRegistryEntry(Constants.RegistryKeys.EZCloudPassword, string.Empty);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The name is trimmed but the password is stored as typed, since spaces may belong to
            // it.
            Common.SetRegistryEntry(Constants.RegistryKeys.EZCloudUsername, this.tbUsername.Text.Trim());
            Common.SetRegistryEntry(Constants.RegistryKeys.EZCloudPassword, this.tbPassword.Text);
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>Adds a row of label and text box; it and AddButtons are shared by the cloud dialogs.</summary>
        internal static TextBox AddRow(Form form, string label, int y)
        {
            Label l = new Label();
            l.Text = label;
            l.AutoSize = true;
            // The label sits 3 pixels lower than the text box so their text lines up.
            l.Location = new Point(8, y + 3);
            TextBox t = new TextBox();
            t.Location = new Point(90, y);
            t.Width = 180;
            form.Controls.Add(l);
            form.Controls.Add(t);
            return t;
        }

        internal static void AddButtons(Form form, string ok, EventHandler click, int y)
        {
            Button b = new Button();
            b.Text = ok;
            b.Location = new Point(114, y);
            // The action button has no DialogResult, so its handler decides: the cloud dialogs set
            // OK only on success and stay open on an error.
            b.Click += click;
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.Location = new Point(195, y);
            // Cancel closes a modal dialog by itself, with no handler.
            cancel.DialogResult = DialogResult.Cancel;
            form.Controls.Add(b);
            form.Controls.Add(cancel);
            form.AcceptButton = b;
            form.CancelButton = cancel;
            // The dialog ends 31 pixels below y, so the buttons must be its last row; for y 66 the
            // client height is 97.
            form.ClientSize = new Size(278, y + 31);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
        }

        private void InitializeComponent()
        {
            this.tbUsername = AddRow(this, "Account name", 8);
            this.tbPassword = AddRow(this, "Password", 36);
            this.tbPassword.PasswordChar = '*';
            AddButtons(this, "OK", this.btnOK_Click, 66);
            this.Text = "Cloud Account";
        }
    }
}
