/*
 * Appends every log line raised by any board through the static EZB.OnLogAll event to a read-only
 * text box, which a Clear button empties.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>Shows the log lines of every board as they come.</summary>
    public class FormDebug : FormMaster
    {
        private TextBox tbLog;

        public FormDebug(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
            // The static event holds this window until FormDebug_Disposed removes the handler.
            EZB.OnLogAll += this.EZB_OnLogAll;
            this.HelpID = 3;
        }

        private void EZB_OnLogAll(EZB sender, string message)
        {
            // AppendText also moves the caret to the end, so the box scrolls to the newest line.
            this.UI(delegate { this.tbLog.AppendText(message + Environment.NewLine); });
        }

        private void FormDebug_Disposed(object sender, EventArgs e)
        {
            EZB.OnLogAll -= this.EZB_OnLogAll;
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.Debug;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            // A configuration without a title gets "Debug".
            if (string.IsNullOrEmpty(cf.Title))
                cf.Title = "Debug";
            base.SetConfiguration(cf);
        }

        private void InitializeComponent()
        {
            this.tbLog = new TextBox();
            this.tbLog.Multiline = true;
            this.tbLog.ReadOnly = true;
            this.tbLog.ScrollBars = ScrollBars.Vertical;
            this.tbLog.Dock = DockStyle.Fill;
            this.Controls.Add(this.tbLog);
            Button clear = this.AddButton("Clear", 0, 0, delegate { this.tbLog.Clear(); });
            clear.Dock = DockStyle.Bottom;
            this.ClientSize = new Size(360, 200);
            this.Disposed += this.FormDebug_Disposed;
        }
    }
}
