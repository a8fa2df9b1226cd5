namespace EZ_Builder.UC
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The board's picture, shown by FormBoardImage and beside the frames in
    /// FormRoboyMovementPanelOptions. The picture is a blank placeholder in UCBoardImage.resx.
    /// </summary>
    public class UCBoardImage : UserControl
    {
        private PictureBox pictureBox1;

        public UCBoardImage()
        {
            this.pictureBox1 = new PictureBox();
            this.pictureBox1.Image = (Image)new ComponentResourceManager(typeof(UCBoardImage)).GetObject("pictureBox1.Image");
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.Dock = DockStyle.Fill;
            this.Controls.Add(this.pictureBox1);
            this.Size = new Size(278, 318);
            this.Name = "UCBoardImage";
        }
    }
}
