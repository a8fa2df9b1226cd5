/*
 * Shows the names in the static TCPScriptServer.Clients collection. The constructor subscribes to
 * the static ClientsChanged event and the Disposed handler unsubscribes, so the event stops
 * reaching a disposed form. Each change rebuilds the list through UI.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// Lists the clients connected to the Connection window's TCP script servers, following them
    /// as they come and go.
    /// </summary>
    public class FormTCPClients : FormMaster
    {
        private ListBox lbClients;

        public FormTCPClients(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
            TCPScriptServer.ClientsChanged += this.TCPScriptServer_ClientsChanged;
            this.refreshClients();
            this.HelpID = 2;
        }

        private void TCPScriptServer_ClientsChanged(object sender, EventArgs e)
        {
            this.UI(this.refreshClients);
        }

        private void refreshClients()
        {
            // The list is rebuilt from scratch each time, so clients that have left disappear from
            // it.
            this.lbClients.Items.Clear();
            // The loop enumerates while holding the collection's own lock, so code that locks the
            // same object cannot change it partway through.
            lock (TCPScriptServer.Clients)
            {
                foreach (string client in TCPScriptServer.Clients)
                    this.lbClients.Items.Add(client);
            }
        }

        private void FormTCPClients_Disposed(object sender, EventArgs e)
        {
            TCPScriptServer.ClientsChanged -= this.TCPScriptServer_ClientsChanged;
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.TCPClients;
            return this._cf;
        }

        private void InitializeComponent()
        {
            this.lbClients = new ListBox();
            this.lbClients.Dock = DockStyle.Fill;
            this.lbClients.IntegralHeight = false;
            this.Controls.Add(this.lbClients);
            this.ClientSize = new Size(260, 120);
            this.Disposed += this.FormTCPClients_Disposed;
        }
    }
}
