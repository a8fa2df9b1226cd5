/*
 * Takes timed snapshots of a picture box. On each tick it searches every open window for a control
 * named SnapshotCameraControlName, saves the first PictureBox found as a time-stamped JPEG in
 * SnapshotFolder, and reports the outcome in the status label. setPaused applies Paused to the
 * timer and the button. It is reached from the button, from SetConfiguration and from the PauseOn
 * and PauseOff commands. The folder and seconds boxes write straight into the configuration.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// Every SnapshotSeconds saves the picture of the control named SnapshotCameraControlName (in
    /// any open window) as a JPEG in SnapshotFolder, unless Paused. Answers PauseOn and PauseOff.
    /// </summary>
    public class FormCameraSnapshot : FormMaster
    {
        private TextBox tbFolder;
        private NumericUpDown nudSeconds;
        private Button btnPause;
        private Label lblStatus;
        private Timer timer;

        public FormCameraSnapshot(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            PictureBox picture = null;
            // Find also searches child controls, and the ?? keeps the first PictureBox met. A
            // later match, whether of another type or in another window, never replaces it.
            foreach (Form f in Application.OpenForms)
                foreach (Control c in f.Controls.Find(this._cf.SnapshotCameraControlName, true))
                    picture = picture ?? c as PictureBox;
            if (picture == null || picture.Image == null)
            {
                this.lblStatus.Text = "No picture in " + this._cf.SnapshotCameraControlName;
                return;
            }
            try
            {
                // The folder is created on each save, so a missing or deleted folder comes back; a
                // bad path lands in the catch and is shown as status text.
                Directory.CreateDirectory(this._cf.SnapshotFolder);
                // The millisecond time stamp keeps names apart between ticks and makes them sort
                // by time.
                string file = Path.Combine(this._cf.SnapshotFolder, DateTime.Now.ToString("yyyy-MM-dd HH.mm.ss.fff") + ".jpg");
                picture.Image.Save(file, ImageFormat.Jpeg);
                this.lblStatus.Text = "Saved " + Path.GetFileName(file);
            }
            catch (Exception ex)
            {
                this.lblStatus.Text = ex.Message;
            }
        }

        private void setPaused(bool paused)
        {
            this._cf.Paused = paused;
            // Seconds become milliseconds, so 5 becomes 5000; this is set before enabling, so a
            // resumed timer uses the current value.
            this.timer.Interval = this._cf.SnapshotSeconds * 1000;
            this.timer.Enabled = !paused;
            // The button names the action a click takes, so it reads Start while paused.
            this.btnPause.Text = paused ? "Start" : "Pause";
        }

        public override void SendCommand(Constants.WindowControlCommands controlCommand)
        {
            if (controlCommand == Constants.WindowControlCommands.PauseOn || controlCommand == Constants.WindowControlCommands.PauseOff)
                this.UI(delegate { this.setPaused(controlCommand == Constants.WindowControlCommands.PauseOn); });
            else
                base.SendCommand(controlCommand);
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.CameraSnapshot;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.tbFolder.Text = cf.SnapshotFolder;
            // The value is clamped to the box's range of 1 to 86400 seconds, so a saved 0 shows as
            // 1.
            this.nudSeconds.Value = Math.Max(1, Math.Min(86400, cf.SnapshotSeconds));
            this.setPaused(cf.Paused);
        }

        private void InitializeComponent()
        {
            this.AddLabel("Folder", 3, 3);
            this.tbFolder = new TextBox { Location = new System.Drawing.Point(50, 3), Width = 280 };
            this.tbFolder.TextChanged += delegate { this._cf.SnapshotFolder = this.tbFolder.Text; };
            this.Controls.Add(this.tbFolder);
            this.AddLabel("Every (seconds)", 3, 31);
            this.nudSeconds = this.AddNumber(95, 31, 1, 86400, delegate { this._cf.SnapshotSeconds = (int)this.nudSeconds.Value; this.timer.Interval = this._cf.SnapshotSeconds * 1000; });
            this.btnPause = this.AddButton("Start", 170, 30, delegate { this.setPaused(!this._cf.Paused); });
            this.lblStatus = this.AddLabel(string.Empty, 3, 59);
            this.timer = new Timer();
            this.timer.Tick += new EventHandler(this.timer_Tick);
            this.ClientSize = new System.Drawing.Size(335, 85);
            this.Name = "FormCameraSnapshot";
            this.FormClosed += delegate { this.timer.Dispose(); };
        }
    }
}
