/*
 * A small window that shows one tip at a time. It starts at a random tip, and Next steps through
 * the list and wraps around. The check box reads the ShowDidYouKnow setting when the window opens
 * and writes "1" or "0" back at once on each change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EZ_Builder
{
    /// <summary>
    /// A tip about the program, with Next to see another. The check box is the ShowDidYouKnow
    /// setting that FormMain reads at startup ("1" shows this window, "0" does not).
    /// </summary>
    public class FormDidYouKnow : Form
    {
        private static readonly string[] Tips = new string[]
        {
            "File > Save keeps every control window with its settings, title and place. File > Open brings them all back.",
            "File > Examples has small projects to start from.",
            "Windows > Float Controls makes every control window its own window, and back.",
            "Press F1 in a control window to open its help page.",
            "A script can start and stop other windows with ControlCommand(windowName, Start).",
            "Utilities > Release/Stop All Servos relaxes every servo of every board.",
            "Utilities > Wallpaper changes the background, and the project keeps it."
        };

        /// <summary>
        /// Next(Tips.Length) gives 0 to Tips.Length - 1, so any tip can come first.
        /// </summary>
        private int _tip = new Random().Next(Tips.Length);
        private Label lblTip;
        private CheckBox cbShowAtStartup;

        public FormDidYouKnow()
        {
            this.InitializeComponent();
            this.lblTip.Text = Tips[this._tip];
            // A missing value counts as "1", so the box starts checked on a first run.
            this.cbShowAtStartup.Checked = Common.GetRegistryEntry(Constants.RegistryKeys.ShowDidYouKnow, "1") == "1";
            // Attached after Checked is set, so loading the setting does not write it back.
            this.cbShowAtStartup.CheckedChanged += new EventHandler(this.cbShowAtStartup_CheckedChanged);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Wraps after the last tip: with seven tips, index 6 goes to 0.
            this._tip = (this._tip + 1) % Tips.Length;
            this.lblTip.Text = Tips[this._tip];
        }

        private void cbShowAtStartup_CheckedChanged(object sender, EventArgs e)
        {
            Common.SetRegistryEntry(Constants.RegistryKeys.ShowDidYouKnow, this.cbShowAtStartup.Checked ? "1" : "0");
        }

        private void InitializeComponent()
        {
            Label title = new Label();
            title.Text = "Did you know...";
            title.Font = new Font(FontFamily.GenericSansSerif, 12f, FontStyle.Bold);
            title.SetBounds(10, 8, 300, 25);
            this.lblTip = new Label();
            this.lblTip.SetBounds(10, 38, 300, 60);
            this.cbShowAtStartup = new CheckBox();
            this.cbShowAtStartup.Text = "Show at startup";
            this.cbShowAtStartup.SetBounds(10, 106, 130, 24);
            Button btnNext = new Button();
            btnNext.Text = "Next Tip";
            btnNext.SetBounds(154, 106, 75, 23);
            btnNext.Click += new EventHandler(this.btnNext_Click);
            Button btnClose = new Button();
            btnClose.Text = "Close";
            btnClose.SetBounds(235, 106, 75, 23);
            btnClose.Click += delegate { this.Close(); };
            this.Controls.AddRange(new Control[] { title, this.lblTip, this.cbShowAtStartup, btnNext, btnClose });
            this.ClientSize = new Size(320, 138);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FormDidYouKnow";
            this.Text = "Did You Know";
        }
    }
}
