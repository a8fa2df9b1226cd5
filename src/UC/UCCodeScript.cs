namespace EZ_Builder.UC
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Script;

    /// <summary>
    /// The code box, Run/Stop and output of the VB Script and C# Script windows. Run compiles the
    /// code with the shared CodeRunner (as VB.NET or C#) and runs it with the boards; compile errors
    /// are shown with their lines and nothing runs. The window keeps the code in its own setting.
    /// </summary>
    public class UCCodeScript : UserControl
    {
        private CodeRunner _runner = new CodeRunner();
        private EZB[] _ezbs;
        private bool _visualBasic;
        private TextBox tbCode;
        private TextBox tbOutput;

        public UCCodeScript(EZB[] ezbs, bool visualBasic)
        {
            this._ezbs = ezbs;
            this._visualBasic = visualBasic;
            this.InitializeComponent();
            this._runner.OnDone += new CodeRunner.OnDoneHandler(this.runner_OnDone);
        }

        public string Code
        {
            get
            {
                return this.tbCode.Text;
            }
            set
            {
                this.tbCode.Text = value;
            }
        }

        public void Stop()
        {
            this._runner.Stop();
        }

        /// <summary>Runs the code on Start and stops it on Stop; false for any other command.</summary>
        public bool Answer(Constants.WindowControlCommands controlCommand)
        {
            if (controlCommand == Constants.WindowControlCommands.Start)
                this.btnRun_Click(this, EventArgs.Empty);
            else if (controlCommand == Constants.WindowControlCommands.Stop)
                this.Stop();
            else
                return false;
            return true;
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            this.tbOutput.Text = this._runner.Start(this.tbCode.Text, this._visualBasic, this._ezbs);
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            this.Stop();
        }

        /// <summary>Comes on the code's thread: shows the message on the window's thread.</summary>
        private void runner_OnDone(CodeRunner sender, string message)
        {
            if (this.IsDisposed)
                return;
            if (this.InvokeRequired)
                this.BeginInvoke(new Action(() => this.tbOutput.Text = message));
            else
                this.tbOutput.Text = message;
        }

        private Button addButton(string text, int x, EventHandler click)
        {
            Button b = new Button();
            b.Text = text;
            b.Location = new Point(x, 268);
            b.Size = new Size(75, 23);
            b.UseVisualStyleBackColor = true;
            b.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            b.Click += click;
            this.Controls.Add(b);
            return b;
        }

        private void InitializeComponent()
        {
            // The size comes first: the anchored controls keep their distances from it.
            this.Size = new Size(500, 360);
            this.tbCode = new TextBox();
            this.tbCode.Multiline = true;
            this.tbCode.AcceptsTab = true;
            this.tbCode.WordWrap = false;
            this.tbCode.ScrollBars = ScrollBars.Both;
            this.tbCode.Font = new Font(FontFamily.GenericMonospace, 9f);
            this.tbCode.Location = new Point(3, 3);
            this.tbCode.Size = new Size(494, 260);
            this.tbCode.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Controls.Add(this.tbCode);
            this.addButton("Run", 3, this.btnRun_Click);
            this.addButton("Stop", 84, this.btnStop_Click);
            this.tbOutput = new TextBox();
            this.tbOutput.Multiline = true;
            this.tbOutput.ReadOnly = true;
            this.tbOutput.ScrollBars = ScrollBars.Vertical;
            this.tbOutput.Location = new Point(3, 296);
            this.tbOutput.Size = new Size(494, 60);
            this.tbOutput.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Controls.Add(this.tbOutput);
        }
    }
}
