namespace EZ_Builder.UC
{
    using System.Windows.Forms;
    using EZ_Builder.Config.v1;

    public class FormHTTPServerOptions : Form
    {
        public ConfigurationForm Configuration { get; set; }
    }
}
