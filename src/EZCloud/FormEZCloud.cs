using System.Windows.Forms;

namespace EZ_Builder.EZCloud
{
    public class FormEZCloudOpen : Form
    {
        public string GetContent { get { return string.Empty; } }
        public int GetFileId { get { return -1; } }
    }

    public class FormEZCloudSave : Form
    {
        public FormEZCloudSave(string filename, string content, int fileId)
        {
        }
    }

    public class FormEZCloudSettings : Form
    {
    }
}
