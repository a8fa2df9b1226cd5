using System.Windows.Forms;

namespace EZ_Builder
{
    public class FormIntro : Form
    {
    }
}
