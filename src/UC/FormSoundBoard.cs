/*
 * Keeps a list of audio files embedded in the configuration and plays one at a time. Adding reads
 * the whole file into a new SoundBoardList entry, and deleting rebuilds the array without the
 * selected index. showFiles redraws the list box in array order, so list box indexes line up with
 * SoundBoardList indexes. Play stops the current player first, and closing the form stops
 * playback.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Linq;
    using System.IO;
    using System.Media;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// Audio files kept inside the project: SoundBoardList holds each file's name and bytes, so the
    /// project plays them on any machine. Played and stopped through the framework's SoundPlayer.
    /// </summary>
    public class FormSoundBoard : FormMaster
    {
        private ListBox lbFiles;
        private Label lblStatus;
        private SoundPlayer _player;

        public FormSoundBoard(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog d = new OpenFileDialog())
            {
                d.Filter = "Wave files (*.wav)|*.wav|All files (*.*)|*.*";
                d.Multiselect = true;
                if (d.ShowDialog() == DialogResult.OK)
                    foreach (string file in d.FileNames)
                        this.addFile(file);
            }
        }

        private void addFile(string filename)
        {
            // The file is read in full now, so playback needs no access to the original path
            // later; adding the same file twice gives two entries.
            ConfigurationSoundBoard sound = new ConfigurationSoundBoard(Path.GetFileName(filename), File.ReadAllBytes(filename));
            this._cf.SoundBoardList = this._cf.SoundBoardList.Concat(new[] { sound }).ToArray();
            this.showFiles();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            int selected = this.lbFiles.SelectedIndex;
            // With nothing selected the index is -1, which matches no entry, so the list stays as
            // it is.
            this._cf.SoundBoardList = this._cf.SoundBoardList.Where((s, i) => i != selected).ToArray();
            this.showFiles();
        }

        private void btnPlay_Click(object sender, EventArgs e)
        {
            if (this.lbFiles.SelectedIndex < 0)
                return;
            ConfigurationSoundBoard sound = this._cf.SoundBoardList[this.lbFiles.SelectedIndex];
            // Stopping first means a new sound replaces the one already playing.
            this.btnStop_Click(sender, e);
            try
            {
                // Bytes that SoundPlayer cannot read as a wave file make Play throw, and the catch
                // below shows the file name and message in the status label instead.
                this._player = new SoundPlayer(new MemoryStream(sound.Contents));
                this._player.Play();
                this.lblStatus.Text = "Playing " + sound.Filename;
            }
            catch (Exception ex)
            {
                this.lblStatus.Text = sound.Filename + ": " + ex.Message;
            }
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            if (this._player != null)
                this._player.Stop();
            this._player = null;
            this.lblStatus.Text = string.Empty;
        }

        private void showFiles()
        {
            this.lbFiles.Items.Clear();
            foreach (ConfigurationSoundBoard sound in this._cf.SoundBoardList)
                this.lbFiles.Items.Add(sound.Filename);
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.Soundboard;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.showFiles();
        }

        private void InitializeComponent()
        {
            this.lbFiles = new ListBox { Location = new System.Drawing.Point(3, 3), Size = new System.Drawing.Size(250, 120) };
            this.lbFiles.DoubleClick += new EventHandler(this.btnPlay_Click);
            this.Controls.Add(this.lbFiles);
            this.AddButton("Add", 260, 3, this.btnAdd_Click);
            this.AddButton("Delete", 260, 30, this.btnDelete_Click);
            this.AddButton("Play", 260, 70, this.btnPlay_Click);
            this.AddButton("Stop", 260, 97, this.btnStop_Click);
            this.lblStatus = this.AddLabel(string.Empty, 3, 125);
            this.ClientSize = new System.Drawing.Size(340, 150);
            this.Name = "FormSoundBoard";
            this.FormClosed += delegate { this.btnStop_Click(this, EventArgs.Empty); };
        }
    }
}
