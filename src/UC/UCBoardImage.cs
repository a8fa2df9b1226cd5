namespace EZ_Builder.UC
{
    using System.Windows.Forms;

    public class UCBoardImage : UserControl
    {
    }
}
