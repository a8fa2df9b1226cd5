/*
 * A dialog that uploads the given project text under a name typed by the user. The name starts as
 * the local file name without its extension, or "My Project" when there is none. When fileId is
 * not -1 the constructor replaces it with the name that file has in the cloud, and the save passes
 * that id so the service can store over it. On success the dialog closes with OK; any failure
 * shows its message and keeps the dialog open.
 */
namespace EZ_Builder.EZCloud
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using EZ_Builder.com.valratia.www;

    /// <summary>
    /// Saves the project to the cloud account under a name; a project opened from the cloud
    /// (fileId other than -1) is saved over its old copy.
    /// </summary>
    public class FormEZCloudSave : Form
    {
        private TextBox tbName;
        private Label lblStatus;
        private string _content;
        private int _fileId;

        public FormEZCloudSave(string filename, string content, int fileId)
        {
            this._content = content;
            this._fileId = fileId;
            this.InitializeComponent();
            this.tbName.Text = string.IsNullOrEmpty(filename) ? "My Project" : Path.GetFileNameWithoutExtension(filename);
            if (fileId != -1)
            {
                try
                {
                    // Looks the file up in the full list of the account; when it is no longer
                    // there, the local name stays.
                    CloudFile f = new WebService().GetFileList(FormEZCloudSettings.Username, FormEZCloudSettings.Password).FirstOrDefault(c => c.Id == fileId);
                    if (f != null)
                        this.tbName.Text = f.Name;
                }
                catch (Exception ex)
                {
                    this.lblStatus.Text = ex.Message;
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Whitespace alone counts as no name; the name sent is trimmed as well.
            if (this.tbName.Text.Trim() == string.Empty)
            {
                this.lblStatus.Text = "Give the project a name";
                return;
            }
            try
            {
                // The id that SaveFile returns replaces _fileId, so a second save from this dialog
                // passes that id.
                this._fileId = new WebService().SaveFile(FormEZCloudSettings.Username, FormEZCloudSettings.Password, this._fileId, this.tbName.Text.Trim(), this._content);
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                this.lblStatus.Text = ex.Message;
            }
        }

        private void InitializeComponent()
        {
            this.tbName = FormEZCloudSettings.AddRow(this, "Project name", 8);
            this.lblStatus = new Label();
            this.lblStatus.Location = new Point(8, 36);
            this.lblStatus.Size = new Size(262, 28);
            this.Controls.Add(this.lblStatus);
            FormEZCloudSettings.AddButtons(this, "Save", this.btnSave_Click, 66);
            this.Text = "Save to Cloud";
        }
    }
}
