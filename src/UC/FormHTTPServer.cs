/*
 * Hosts an HTTPDServer for the first EZB controller in a small window, where the user can start
 * and stop it, edit its settings, and see how the machine can be reached. SetConfiguration stores
 * the configuration in _cf, replaces the server's user list and refreshes the info label. Starting
 * reads the port from that stored configuration. Opening the options dialog, closing the window,
 * or a Stop command all stop the server.
 */
namespace EZ_Builder.UC
{
    using EZ_B;
    using EZ_Builder.Config.v1;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Web;
    using System.Windows.Forms;

    public class FormHTTPServer : FormMaster
    {
        private IContainer components;
        private Button button2;
        private Button btnStartStop;
        private EZB[] _ezb;
        private HTTPDServer _httpServer;
        private Label lblInfo;

        public FormHTTPServer(EZB[] ezb)
        {
            this._ezb = ezb;
            // Only the first controller in the array goes to the server, so an empty array throws
            // here.
            this._httpServer = new HTTPDServer(this._ezb[0]);
            this.InitializeComponent();
            this.HelpID = 48;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            FormHTTPServerOptions options = new FormHTTPServerOptions();
            options.Configuration = this.GetConfiguration();
            // The server is stopped before the dialog opens, and it stays stopped even if the
            // dialog is cancelled, so the user has to start it again.
            this._httpServer.StopServer();
            this.btnStartStop.Text = "Start";
            if (options.ShowDialog() == DialogResult.OK)
            {
                // Only OK applies the edit, which also reloads the users and the info label.
                this.SetConfiguration(options.Configuration);
            }
        }

        private void btnStartStop_Click(object sender, EventArgs e)
        {
            if (!this._httpServer.IsRunning)
            {
                try
                {
                    // The button text changes only if StartServer returns without throwing, so a
                    // failed start keeps "Start" and shows the exception message.
                    this._httpServer.StartServer(this._cf.HttpServerPort);
                    this.btnStartStop.Text = "Stop";
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                this._httpServer.StopServer();
                this.btnStartStop.Text = "Start";
            }
        }

        /// <summary>
        /// Start and Stop press the Start/Stop button when the server is not already in that state.
        /// </summary>
        public override void SendCommand(Constants.WindowControlCommands controlCommand)
        {
            if (controlCommand == Constants.WindowControlCommands.Start || controlCommand == Constants.WindowControlCommands.Stop)
            {
                // For example, Start while running gives true != true, which is false, so nothing
                // happens. Start while stopped gives true != false, so the button toggles.
                if ((controlCommand == Constants.WindowControlCommands.Start) != this._httpServer.IsRunning)
                {
                    this.btnStartStop_Click(this, EventArgs.Empty);
                }
            }
            else
            {
                base.SendCommand(controlCommand);
            }
        }

        /// <summary>
        /// Builds the label one line at a time: hostname, port, each local address, then a remote
        /// address read from a web request. Any exception, such as no network, is swallowed and
        /// leaves whatever text was built so far.
        /// </summary>
        private void displayInfo()
        {
            try
            {
                string hostName = Dns.GetHostName();
                this.lblInfo.Text = string.Empty;
                this.lblInfo.Text = this.lblInfo.Text + "Hostname: " + hostName + Environment.NewLine;
                this.lblInfo.Text = this.lblInfo.Text + "Port: " + this._cf.HttpServerPort + Environment.NewLine;
                foreach (IPAddress address in Dns.GetHostEntry(hostName).AddressList)
                {
                    // Only IPv4 addresses are listed.
                    if (address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        this.lblInfo.Text = this.lblInfo.Text + "Local: " + address.ToString() + Environment.NewLine;
                    }
                }
                WebRequest request = WebRequest.Create("http://www.vendor.example/WhereAmI.aspx");
                using (WebResponse response = request.GetResponse())
                {
                    string remoteAddress = new StreamReader(response.GetResponseStream()).ReadToEnd();
                    // An empty response adds no Remote line.
                    if (remoteAddress != string.Empty)
                    {
                        this.lblInfo.Text = this.lblInfo.Text + "Remote: " + remoteAddress + Environment.NewLine;
                    }
                }
            }
            catch
            {
            }
        }

        private void FormHTTPServer_FormClosed(object sender, FormClosedEventArgs e)
        {
            this._httpServer.StopServer();
        }

        private void FormHTTPServer_Load(object sender, EventArgs e)
        {
            // The warning appears when the application's first open form is not an MDI container,
            // but loading still continues.
            this._httpServer.ParentForm = Application.OpenForms[0];
            if (!this._httpServer.ParentForm.IsMdiContainer)
            {
                MessageBox.Show("HTTP Server requires Float Windows to be disabled. Located under Windows menu option");
            }
        }

        public override ConfigurationForm GetConfiguration()
        {
            // Stamps the form type and current window position into _cf and returns that same
            // instance.
            this._cf.FormType = ConfigurationForm.FormTypeEnum.HTTPServer;
            this._cf.TopLocation = base.Top;
            this._cf.LeftLocation = base.Left;
            return this._cf;
        }

        private void InitializeComponent()
        {
            this.button2 = new Button();
            this.btnStartStop = new Button();
            this.lblInfo = new Label();
            base.SuspendLayout();
            this.button2.Location = new Point(3, 76);
            this.button2.Name = "button2";
            this.button2.Size = new Size(63, 23);
            this.button2.TabIndex = 4;
            this.button2.Text = "Config";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            this.btnStartStop.Location = new Point(72, 76);
            this.btnStartStop.Name = "btnStartStop";
            this.btnStartStop.Size = new Size(75, 23);
            this.btnStartStop.TabIndex = 9;
            this.btnStartStop.Text = "Start";
            this.btnStartStop.UseVisualStyleBackColor = true;
            this.btnStartStop.Click += new EventHandler(this.btnStartStop_Click);
            this.lblInfo.Location = new Point(5, 6);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(142, 67);
            this.lblInfo.TabIndex = 10;
            this.lblInfo.Text = "label1";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(150, 102);
            base.Controls.Add(this.lblInfo);
            base.Controls.Add(this.btnStartStop);
            base.Controls.Add(this.button2);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FormHTTPServer";
            this.Text = "5";
            base.FormClosed += new FormClosedEventHandler(this.FormHTTPServer_FormClosed);
            base.Load += new EventHandler(this.FormHTTPServer_Load);
            base.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            this.Text = cf.Title;
            base.Top = cf.TopLocation;
            base.Left = cf.LeftLocation;
            // The list is replaced rather than merged, and entries are added exactly as given.
            this._httpServer.Users.Clear();
            foreach (string str in cf.HttpServerUsers)
            {
                this._httpServer.Users.Add(str);
            }
            // _cf must be assigned before displayInfo, because displayInfo reads the port from it.
            this._cf = cf;
            this.displayInfo();
        }
    }
}
