using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Media;
using System.Windows.Forms;

namespace EZ_Builder
{
    /// <summary>
    /// The About window: the program's title and version. Shown at startup and from Help, and
    /// each time it plays the startup sound if the StartupSound setting is "1" (a missing value
    /// counts as "1", as in FormMain's menu).
    /// </summary>
    public class FormIntro : Form
    {
        private SoundPlayer _player;
        private Label lblTitle;
        private Label lblVersion;
        private Button btnOK;

        public FormIntro()
        {
            this.InitializeComponent();
        }

        private void FormIntro_Load(object sender, EventArgs e)
        {
            if (Common.GetRegistryEntry(Constants.RegistryKeys.StartupSound, "1") != "1")
                return;

            // The sound is a resource of this window; Play does not wait for it to end.
            byte[] wav = (byte[])new ComponentResourceManager(typeof(FormIntro)).GetObject("StartupSound");
            this._player = new SoundPlayer(new MemoryStream(wav));
            this._player.Play();
        }

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.lblTitle.Text = Constants.APP_TITLE;
            this.lblTitle.Font = new Font(FontFamily.GenericSansSerif, 20f, FontStyle.Bold);
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            this.lblTitle.SetBounds(0, 15, 330, 45);
            this.lblVersion = new Label();
            this.lblVersion.Text = "Version" + Environment.NewLine + Application.ProductVersion;
            this.lblVersion.TextAlign = ContentAlignment.MiddleCenter;
            this.lblVersion.SetBounds(0, 65, 330, 32);
            this.btnOK = new Button();
            this.btnOK.Text = "OK";
            this.btnOK.SetBounds(127, 105, 75, 23);
            this.btnOK.Click += delegate { this.Close(); };
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.btnOK);
            this.AcceptButton = this.btnOK;
            this.ClientSize = new Size(330, 140);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Name = "FormIntro";
            this.Text = "About " + Constants.APP_TITLE;
            this.Load += new EventHandler(this.FormIntro_Load);
        }
    }
}
