namespace EZ_Builder.UC
{
    using System.Drawing;
    using System.Windows.Forms;
    using EZ_B;

    /// <summary>
    /// The program's on/off settings of Constants.RegistryKeys as check boxes; each change is
    /// saved to the registry at once. The cloud account is kept by the cloud settings dialog.
    /// </summary>
    public class FormConfiguration : FormMaster
    {
        private static readonly Constants.RegistryKeys[] KEYS = new Constants.RegistryKeys[] { Constants.RegistryKeys.FloatControls, Constants.RegistryKeys.ShowDidYouKnow, Constants.RegistryKeys.StartupSound };
        private static readonly string[] TEXTS = new string[] { "Float control windows", "Show Did You Know at startup", "Play startup sound" };
        private static readonly string[] DEFAULTS = new string[] { "0", "1", "1" };

        public FormConfiguration(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
            this.HelpID = 6;
        }

        private void InitializeComponent()
        {
            for (int i = 0; i < KEYS.Length; i++)
            {
                Constants.RegistryKeys key = KEYS[i];
                CheckBox check = this.AddCheck(TEXTS[i], 8, 8 + i * 24, null);
                check.Checked = Common.GetRegistryEntry(key, DEFAULTS[i]) == "1";
                check.CheckedChanged += delegate { Common.SetRegistryEntry(key, check.Checked ? "1" : "0"); };
            }
            this.ClientSize = new Size(220, 8 + KEYS.Length * 24);
            this.MaximizeBox = false;
        }
    }
}
