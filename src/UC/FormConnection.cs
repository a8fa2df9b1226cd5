/*
 * Manages five boards through parallel arrays indexed by board number: each board has a port box,
 * a status label, a script executor and a TCP script server. The Connect and Disconnect buttons
 * act on one board. That board's connection-change event then updates the status, starts or stops
 * its server and runs its connection script. The lower panel edits the TCP and script settings of
 * the board picked in cbBoard. Values are copied in on selection and back on each edit, and
 * _loading keeps the two directions apart.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Drawing;
    using System.IO.Ports;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;
    using EZ_Builder.Script;

    /// <summary>
    /// Connects the five boards, each on its port. Once a board connects, its connection script
    /// runs and, when enabled, its TCP script server starts; a disconnect stops the server.
    /// </summary>
    public class FormConnection : FormMaster
    {
        private ComboBox[] _ports = new ComboBox[5];
        private Label[] _status = new Label[5];
        private Executor[] _executors = new Executor[5];
        private TCPScriptServer[] _servers = new TCPScriptServer[5];
        private ComboBox cbBoard;
        private CheckBox cbTCP;
        private NumericUpDown numTCPPort;
        private TextBox tbScript;
        /// <summary>
        /// True while cbBoard_SelectedIndexChanged fills the boxes, so settings_Changed ignores the
        /// changes that filling causes.
        /// </summary>
        private bool _loading;

        public FormConnection(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
            for (int i = 0; i < 5; i++)
            {
                this._executors[i] = new Executor(ezb[i]);
                this._executors[i].OnDone += this.executor_OnDone;
                this._servers[i] = new TCPScriptServer(ezb[i], i);
                ezb[i].OnConnectionChange += this.ezb_OnConnectionChange;
            }
            this.HelpID = 1;
        }

        private void connect(int i)
        {
            try
            {
                this._ezbs[i].Connect(this._ports[i].Text);
            }
            catch (Exception ex)
            {
                // A failed connect shows its message in that board's status label instead of
                // raising.
                this._status[i].Text = ex.Message;
            }
        }

        private void disconnect(int i)
        {
            this._ezbs[i].Disconnect();
        }

        private void ezb_OnConnectionChange(EZB sender, bool isConnected)
        {
            // The sender's position in the board array gives the index used for every per-board
            // array.
            int i = Array.IndexOf(this._ezbs, sender);
            // The status text, including any server message, is built here and only assigned
            // inside UI.
            string status = isConnected ? "Connected" + this.startServer(i) : "Disconnected";
            if (!isConnected)
                this._servers[i].Stop();
            // The script runs only on connect, and only when it holds text other than whitespace.
            if (isConnected && this._cf.ConnectionEstablishedScripts[i].Trim() != string.Empty)
                this._executors[i].StartScriptASync(this._cf.ConnectionEstablishedScripts[i]);
            this.UI(delegate { this._status[i].Text = status; });
        }

        /// <summary>Starts board i's TCP server when it is enabled; returns the text the status adds.</summary>
        private string startServer(int i)
        {
            if (!this._cf.ConnectionTCPEnabled[i])
                return string.Empty;
            try
            {
                this._servers[i].Start(this._cf.ConnectionTCPPorts[i]);
                // With port 8080 the status reads "Connected, TCP port 8080"; a failed start gives
                // ", TCP: " followed by the exception message instead.
                return ", TCP port " + this._cf.ConnectionTCPPorts[i];
            }
            catch (Exception ex)
            {
                return ", TCP: " + ex.Message;
            }
        }

        private void executor_OnDone(Executor sender, string error)
        {
            int i = Array.IndexOf(this._executors, sender);
            // Only failures reach the status, and they replace that board's connection text.
            if (!string.IsNullOrEmpty(error))
                this.UI(delegate { this._status[i].Text = "Script: " + error; });
        }

        private void cbBoard_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = this.cbBoard.SelectedIndex;
            // Without the flag, setting cbTCP.Checked would fire settings_Changed and write the
            // previous board's port and script into the new board's slots.
            this._loading = true;
            this.cbTCP.Checked = this._cf.ConnectionTCPEnabled[i];
            this.numTCPPort.Value = this._cf.ConnectionTCPPorts[i];
            this.tbScript.Text = this._cf.ConnectionEstablishedScripts[i];
            this._loading = false;
        }

        private void settings_Changed(object sender, EventArgs e)
        {
            int i = this.cbBoard.SelectedIndex;
            // i is -1 while the selection is cleared, as SetConfiguration does before selecting
            // board 0.
            if (this._loading || i < 0)
                return;
            this._cf.ConnectionTCPEnabled[i] = this.cbTCP.Checked;
            this._cf.ConnectionTCPPorts[i] = (int)this.numTCPPort.Value;
            this._cf.ConnectionEstablishedScripts[i] = this.tbScript.Text;
        }

        private void FormConnection_Disposed(object sender, EventArgs e)
        {
            for (int i = 0; i < 5; i++)
            {
                // The boards outlive this window, so the handler is removed and each server and
                // executor is stopped.
                this._ezbs[i].OnConnectionChange -= this.ezb_OnConnectionChange;
                this._servers[i].Stop();
                this._executors[i].Stop();
            }
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.Connection;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            if (string.IsNullOrEmpty(cf.Title))
                cf.Title = "Connection";
            base.SetConfiguration(cf);
            for (int i = 0; i < 5; i++)
            {
                this._ports[i].Text = cf.ConnectionPorts[i];
                // A board already connected (the window rebuilt by Float Controls or opened again) gets its server back.
                this._status[i].Text = this._ezbs[i].IsConnected ? "Connected" + this.startServer(i) : "Disconnected";
            }
            // Selecting 0 after -1 counts as a change even when board 0 was already selected, so
            // the panel reloads from the new configuration.
            this.cbBoard.SelectedIndex = -1;
            this.cbBoard.SelectedIndex = 0;
        }

        private void InitializeComponent()
        {
            string[] names = SerialPort.GetPortNames();
            for (int i = 0; i < 5; i++)
            {
                int board = i;
                int y = 8 + i * 28;
                this.AddLabel(i.ToString(), 8, y);
                this._ports[i] = this.AddCombo(24, y, 100, names, null);
                this._ports[i].DropDownStyle = ComboBoxStyle.DropDown;
                this._ports[i].TextChanged += delegate { this._cf.ConnectionPorts[board] = this._ports[board].Text; };
                this.AddButton("Connect", 130, y, delegate { this.connect(board); });
                this.AddButton("Disconnect", 210, y, delegate { this.disconnect(board); });
                this._status[i] = this.AddLabel(string.Empty, 295, y);
            }
            this.AddLabel("Board", 8, 152);
            this.cbBoard = this.AddCombo(50, 152, 40, new int[] { 0, 1, 2, 3, 4 }, this.cbBoard_SelectedIndexChanged);
            this.cbTCP = this.AddCheck("TCP server on port", 100, 154, this.settings_Changed);
            this.numTCPPort = this.AddNumber(235, 152, 1, 65535, this.settings_Changed);
            this.AddLabel("Script run once connected:", 8, 180);
            this.tbScript = new TextBox();
            this.tbScript.Multiline = true;
            this.tbScript.ScrollBars = ScrollBars.Vertical;
            this.tbScript.Location = new Point(8, 200);
            this.tbScript.Size = new Size(440, 70);
            this.tbScript.TextChanged += this.settings_Changed;
            this.Controls.Add(this.tbScript);
            this.ClientSize = new Size(460, 280);
            this.MaximizeBox = false;
            this.Disposed += this.FormConnection_Disposed;
        }
    }
}
