/*
 * Streams a capture device into a picture box. Device, resolution and frame rate are written to
 * _cf as the user changes them. Start reads those settings, starts a Camera, resizes the picture
 * box and window to the frame size, and sets the timer to the frame rate. Each tick swaps in the
 * current bitmap. Stop and closing the window share stopCamera.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// A camera chosen from the capture devices, started and stopped; while it runs its frames show
    /// in pbCamera CameraFrameRate times a second at CameraWidth x CameraHeight.
    /// </summary>
    public class FormCameraDevice : FormMaster
    {
        /// <summary>
        /// The only sizes offered, in the same order as the strings in cbResolution; the combo's
        /// index is used to look up this array.
        /// </summary>
        private static readonly Size[] RESOLUTIONS = { new Size(160, 120), new Size(320, 240), new Size(640, 480) };
        private ComboBox cbDevice;
        private ComboBox cbResolution;
        private NumericUpDown nudFrameRate;
        private Button btnStart;
        private PictureBox pbCamera;
        private Timer timer;
        private Camera _camera;

        public FormCameraDevice(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // The same button starts and stops, depending on whether a camera is running.
            if (this._camera != null)
            {
                this.stopCamera();
                return;
            }
            if (this.cbDevice.SelectedItem == null)
                return;
            this._camera = new Camera(this.EZB);
            this._camera.StartCamera(this._cf.CameraDevice, this._cf.CameraWidth, this._cf.CameraHeight);
            this.pbCamera.Size = new Size(this._cf.CameraWidth, this._cf.CameraHeight);
            // The window is at least 330 wide for the controls, and 36 taller for the top row.
            // 640x480 gives 646x516, and 160x120 gives the starting 330x156.
            this.ClientSize = new Size(Math.Max(330, this._cf.CameraWidth + 6), this._cf.CameraHeight + 36);
            // Frames per second become milliseconds per tick: 30 gives 33 ms and 1 gives 1000 ms.
            this.timer.Interval = 1000 / this._cf.CameraFrameRate;
            this.timer.Start();
            this.btnStart.Text = "Stop";
        }

        /// <summary>
        /// Also safe with no camera running, which the close handler relies on.
        /// </summary>
        private void stopCamera()
        {
            this.timer.Stop();
            if (this._camera != null)
                this._camera.StopCamera();
            this._camera = null;
            this.btnStart.Text = "Start";
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            Image old = this.pbCamera.Image;
            // The new frame is shown before the old one is disposed, so the box never holds a
            // disposed image.
            this.pbCamera.Image = this._camera.GetCurrentBitmap();
            if (old != null)
                old.Dispose();
        }

        private void cbResolution_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbResolution.SelectedIndex < 0)
                return;
            // CameraResolutionID keeps the index; width and height keep the size the camera is
            // started with.
            this._cf.CameraResolutionID = this.cbResolution.SelectedIndex;
            this._cf.CameraWidth = RESOLUTIONS[this.cbResolution.SelectedIndex].Width;
            this._cf.CameraHeight = RESOLUTIONS[this.cbResolution.SelectedIndex].Height;
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.CameraDevice;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            // A device that is not plugged in now stays chosen in the settings.
            string device = cf.CameraDevice;
            this.cbDevice.SelectedItem = device;
            // The cbDevice handler writes the combo's selection into _cf, so the configured name
            // is stored again after the combo is set.
            this._cf.CameraDevice = device;
            // Size compares by value. A size outside the list gives -1, which leaves no resolution
            // chosen and is ignored by the handler.
            this.cbResolution.SelectedIndex = Array.IndexOf(RESOLUTIONS, new Size(cf.CameraWidth, cf.CameraHeight));
            this.nudFrameRate.Value = Math.Max(1, Math.Min(30, cf.CameraFrameRate));
        }

        private void InitializeComponent()
        {
            this.cbDevice = this.AddCombo(3, 3, 110, Camera.GetVideoCaptureDevices(), delegate { this._cf.CameraDevice = (string)this.cbDevice.SelectedItem; });
            this.cbResolution = this.AddCombo(118, 3, 75, new[] { "160x120", "320x240", "640x480" }, this.cbResolution_SelectedIndexChanged);
            this.nudFrameRate = this.AddNumber(198, 3, 1, 30, delegate { this._cf.CameraFrameRate = (int)this.nudFrameRate.Value; });
            this.nudFrameRate.Width = 40;
            this.btnStart = this.AddButton("Start", 245, 2, this.btnStart_Click);
            this.pbCamera = new PictureBox();
            this.pbCamera.Name = "pbCamera";
            this.pbCamera.Location = new Point(3, 32);
            this.pbCamera.Size = new Size(160, 120);
            this.pbCamera.BackColor = Color.Black;
            this.Controls.Add(this.pbCamera);
            this.timer = new Timer();
            this.timer.Tick += new EventHandler(this.timer_Tick);
            this.ClientSize = new Size(330, 156);
            this.Name = "FormCameraDevice";
            this.FormClosed += delegate
            {
                this.stopCamera();
                this.timer.Dispose();
            };
        }
    }
}
