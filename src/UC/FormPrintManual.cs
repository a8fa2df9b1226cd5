namespace EZ_Builder.UC
{
    using System.Windows.Forms;

    public class FormPrintManual : Form
    {
    }
}
