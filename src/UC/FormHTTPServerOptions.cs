/*
 * A modal dialog that edits the HTTP server port and user list of a configuration object. The
 * Configuration setter loads the controls. OK writes them back into that same object, and Cancel
 * leaves it untouched.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// The HTTP server's port and the user names allowed in, one a line. The edits reach the
    /// configuration only on OK.
    /// </summary>
    public class FormHTTPServerOptions : Form
    {
        private ConfigurationForm _cf = new ConfigurationForm();
        private NumericUpDown numPort;
        private TextBox tbUsers;

        public FormHTTPServerOptions()
        {
            this.InitializeComponent();
        }

        public ConfigurationForm Configuration
        {
            get
            {
                return this._cf;
            }
            set
            {
                this._cf = value;
                // NumericUpDown throws if a stored port lies outside 1..65535.
                this.numPort.Value = value.HttpServerPort;
                this.tbUsers.Lines = value.HttpServerUsers;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this._cf.HttpServerPort = (int)this.numPort.Value;
            // Each line is trimmed and blank lines are dropped, so the lines " ann ", "" and "bob"
            // are stored as ann and bob.
            this._cf.HttpServerUsers = this.tbUsers.Lines.Select(u => u.Trim()).Where(u => u != string.Empty).ToArray();
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            Label port = new Label();
            port.Text = "Port";
            port.Location = new Point(8, 11);
            port.AutoSize = true;
            this.numPort = new NumericUpDown();
            this.numPort.Location = new Point(90, 8);
            this.numPort.Minimum = 1;
            this.numPort.Maximum = 65535;
            Label users = new Label();
            users.Text = "Users (one a line)";
            users.Location = new Point(8, 38);
            users.AutoSize = true;
            this.tbUsers = new TextBox();
            this.tbUsers.Multiline = true;
            this.tbUsers.AcceptsReturn = true;
            this.tbUsers.ScrollBars = ScrollBars.Vertical;
            this.tbUsers.Location = new Point(8, 56);
            this.tbUsers.Size = new Size(200, 80);
            Button ok = new Button();
            ok.Text = "OK";
            ok.Location = new Point(52, 144);
            ok.Click += this.btnOK_Click;
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.Location = new Point(133, 144);
            cancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { port, this.numPort, users, this.tbUsers, ok, cancel });
            this.AcceptButton = ok;
            this.CancelButton = cancel;
            this.ClientSize = new Size(216, 176);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "HTTP Server";
        }
    }
}
