using System.Windows.Forms;

namespace EZ_Builder
{
    public class FormDidYouKnow : Form
    {
    }
}
