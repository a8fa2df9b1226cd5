// Stand-in for the EZ_B library's camera (a USB or network video capture device). No camera here:
// the device names and the picture each frame is taken from come from StandInInput.
using System;
using System.Drawing;
using System.IO;

namespace EZ_B
{
    public class Camera : IDisposable
    {
        readonly EZB _ezb;

        public bool IsActive { get; private set; }
        public string DeviceName { get; private set; }
        public int Width { get; private set; }
        public int Height { get; private set; }

        public Camera(EZB ezb)
        {
            _ezb = ezb;
        }

        /// <summary>Input key CAMERA_DEVICES: comma separated device names.</summary>
        public static string[] GetVideoCaptureDevices()
        {
            return StandInInput.Get("CAMERA_DEVICES").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public void StartCamera(string deviceName, int width, int height)
        {
            if (string.IsNullOrEmpty(deviceName))
                throw new Exception("No camera device chosen");

            DeviceName = deviceName;
            Width = width;
            Height = height;
            IsActive = true;
            _ezb.Log(string.Format("Camera {0} start {1}x{2}", deviceName, width, height));
        }

        public void StopCamera()
        {
            if (!IsActive)
                return;

            IsActive = false;
            _ezb.Log("Camera " + DeviceName + " stop");
        }

        /// <summary>
        /// The current frame at Width x Height. Input key CAMERA_FRAME: path of the image the camera
        /// sees, read afresh each frame; without one the frame is blank.
        /// </summary>
        public Bitmap GetCurrentBitmap()
        {
            Bitmap frame = new Bitmap(Width, Height);
            string path = StandInInput.Get("CAMERA_FRAME");
            using (Graphics g = Graphics.FromImage(frame))
            {
                g.Clear(Color.Black);
                if (IsActive && File.Exists(path))
                    using (Image source = Image.FromFile(path))
                        g.DrawImage(source, 0, 0, Width, Height);
            }
            return frame;
        }

        public void Dispose()
        {
            StopCamera();
        }
    }
}
