namespace EZ_Builder.UC
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// Width and height for the main window, set with the Set button. The two numbers are kept in
    /// the window's Width and Height settings; this small window's own size is fixed.
    /// </summary>
    public class FormDesktopSize : FormMaster
    {
        private NumericUpDown nudWidth;
        private NumericUpDown nudHeight;

        public FormDesktopSize()
        {
            this.InitializeComponent();
        }

        /// <summary>The main window: the MDI parent when docked, else the open FormMain.</summary>
        private Form MainWindow
        {
            get
            {
                return this.MdiParent ?? Application.OpenForms.OfType<FormMain>().FirstOrDefault();
            }
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            Form main = this.MainWindow;
            if (main == null)
                return;
            // A maximized window shows no size change until it is restored.
            main.WindowState = FormWindowState.Normal;
            main.Size = new Size((int)this.nudWidth.Value, (int)this.nudHeight.Value);
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.DesktopSize;
            this._cf.Width = (int)this.nudWidth.Value;
            this._cf.Height = (int)this.nudHeight.Value;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            Form main = this.MainWindow;
            Size size = cf.Width > 0 ? new Size(cf.Width, cf.Height) : main != null ? main.Size : new Size(1024, 768);
            this.nudWidth.Value = Math.Max(this.nudWidth.Minimum, Math.Min(this.nudWidth.Maximum, size.Width));
            this.nudHeight.Value = Math.Max(this.nudHeight.Minimum, Math.Min(this.nudHeight.Maximum, size.Height));
            this.ClientSize = new Size(210, 62);
        }

        private void InitializeComponent()
        {
            this.AddLabel("Width", 3, 6);
            this.nudWidth = this.AddNumber(50, 6, 200, 10000, null);
            this.AddLabel("Height", 3, 34);
            this.nudHeight = this.AddNumber(50, 34, 100, 10000, null);
            this.AddButton("Set", 125, 20, this.btnSet_Click);
            this.ClientSize = new Size(210, 62);
            this.MaximizeBox = false;
            this.Name = "FormDesktopSize";
            this.Text = "Desktop Size";
        }
    }
}
