/*
 * A dialog that lists the projects of the cloud account saved in the registry and downloads the
 * chosen one. The list is fetched once, in the constructor, and kept in _files in the same order
 * as the list box rows. Open or a double click downloads the selected file. On success the dialog
 * closes with OK, and GetContent and GetFileId hold that file's text and id. A failing call leaves
 * the dialog open and shows the exception's message in the status label.
 */
namespace EZ_Builder.EZCloud
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using EZ_Builder.com.valratia.www;

    /// <summary>Lists the cloud account's projects and fetches the chosen one.</summary>
    public class FormEZCloudOpen : Form
    {
        private ListBox lbFiles;
        private Label lblStatus;
        /// <summary>
        /// Indexed by the list box's SelectedIndex, so it must stay in step with the rows added in
        /// listFiles.
        /// </summary>
        private CloudFile[] _files = new CloudFile[0];
        private string _content = string.Empty;
        /// <summary>
        /// Stays -1 until a download succeeds; -1 is the "not from the cloud" id that
        /// FormEZCloudSave expects.
        /// </summary>
        private int _fileId = -1;

        public FormEZCloudOpen()
        {
            this.InitializeComponent();
            this.listFiles();
        }

        public string GetContent
        {
            get
            {
                return this._content;
            }
        }

        public int GetFileId
        {
            get
            {
                return this._fileId;
            }
        }

        private void listFiles()
        {
            try
            {
                this._files = new WebService().GetFileList(FormEZCloudSettings.Username, FormEZCloudSettings.Password);
                foreach (CloudFile f in this._files)
                    this.lbFiles.Items.Add(string.Format("{0}   ({1:g})", f.Name, f.Modified));
                this.lblStatus.Text = string.Format("Account {0}: {1} project(s)", FormEZCloudSettings.Username, this._files.Length);
            }
            catch (Exception ex)
            {
                // The list stays empty and Open does nothing, because SelectedIndex stays -1.
                this.lblStatus.Text = ex.Message + ". See Cloud > Account Settings.";
            }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            // A double click on empty space also lands here with no row selected.
            if (this.lbFiles.SelectedIndex < 0)
                return;
            try
            {
                CloudFile f = this._files[this.lbFiles.SelectedIndex];
                this._content = new WebService().GetFile(FormEZCloudSettings.Username, FormEZCloudSettings.Password, f.Id);
                // Set only after GetFile returns, so a failed download leaves both results
                // unchanged.
                this._fileId = f.Id;
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                this.lblStatus.Text = ex.Message;
            }
        }

        private void InitializeComponent()
        {
            this.lbFiles = new ListBox();
            this.lbFiles.Location = new Point(8, 8);
            this.lbFiles.Size = new Size(262, 120);
            this.lbFiles.DoubleClick += this.btnOpen_Click;
            this.lblStatus = new Label();
            this.lblStatus.Location = new Point(8, 132);
            this.lblStatus.Size = new Size(262, 30);
            this.Controls.Add(this.lbFiles);
            this.Controls.Add(this.lblStatus);
            FormEZCloudSettings.AddButtons(this, "Open", this.btnOpen_Click, 166);
            this.Text = "Open from Cloud";
        }
    }
}
