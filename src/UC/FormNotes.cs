/*
 * Keeps a docked multiline text box and the project's Notes field in step. SetConfiguration fills
 * the box, and every edit writes the whole text back to the configuration.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>A notepad whose text is kept in the project (cf.Notes).</summary>
    public class FormNotes : FormMaster
    {
        private TextBox tbNotes;

        public FormNotes(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void tbNotes_TextChanged(object sender, EventArgs e)
        {
            this._cf.Notes = this.tbNotes.Text;
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.Notes;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            // Setting Text raises TextChanged, which writes the same text straight back to
            // cf.Notes.
            this.tbNotes.Text = cf.Notes;
        }

        private void InitializeComponent()
        {
            this.tbNotes = new TextBox();
            this.tbNotes.Multiline = true;
            this.tbNotes.AcceptsReturn = true;
            this.tbNotes.ScrollBars = ScrollBars.Vertical;
            this.tbNotes.Dock = DockStyle.Fill;
            this.tbNotes.TextChanged += new EventHandler(this.tbNotes_TextChanged);
            this.Controls.Add(this.tbNotes);
            this.ClientSize = new Size(300, 200);
            this.Name = "FormNotes";
            this.Text = "Notepad";
        }
    }
}
