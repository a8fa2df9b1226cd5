/*
 * Shows the board picture control filling the window, with the window sized to fit the picture. It
 * has no board or port settings, so the configuration records only the window type.
 */
namespace EZ_Builder.UC
{
    using System.Drawing;
    using System.Windows.Forms;
    using EZ_Builder.Config.v1;

    /// <summary>The board's picture (UCBoardImage), to look up its ports while building.</summary>
    public class FormBoardImage : FormMaster
    {
        private UCBoardImage ucBoardImage;

        public FormBoardImage()
        {
            this.ucBoardImage = new UCBoardImage();
            this.ucBoardImage.Dock = DockStyle.Fill;
            this.Controls.Add(this.ucBoardImage);
            // Takes the size the picture control already has, so the window opens fitted to the
            // image.
            this.ClientSize = this.ucBoardImage.Size;
            this.Name = "FormBoardImage";
            this.Text = "EZ-B Image";
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.BoardImage;
            return this._cf;
        }
    }
}
