namespace EZ_Builder.UC
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;
    using EZ_Builder.Script;

    /// <summary>
    /// C# code kept in cf.Script, compiled at run time by the shared CodeRunner (Roslyn) and run
    /// with the boards. Compile errors are shown with their lines and nothing runs. Answers Start
    /// and Stop.
    /// </summary>
    public class FormCSharpScript : FormMaster
    {
        private const string TEMPLATE =
            "using EZ_B;\r\n"
            + "\r\n"
            + "public static class Script\r\n"
            + "{\r\n"
            + "    // Main gets the boards. This moves the servo on D0 of the first board back and forth.\r\n"
            + "    public static void Main(EZB[] ezbs)\r\n"
            + "    {\r\n"
            + "        for (int i = 0; i < 3; i++)\r\n"
            + "        {\r\n"
            + "            ezbs[0].Servo.SetServoPosition(Servo.ServoPortEnum.D0, 10);\r\n"
            + "            System.Threading.Thread.Sleep(500);\r\n"
            + "            ezbs[0].Servo.SetServoPosition(Servo.ServoPortEnum.D0, 90);\r\n"
            + "            System.Threading.Thread.Sleep(500);\r\n"
            + "        }\r\n"
            + "    }\r\n"
            + "}\r\n";

        private CodeRunner _runner = new CodeRunner();
        private TextBox tbCode;
        private TextBox tbOutput;

        public FormCSharpScript(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
            this._runner.OnDone += delegate(CodeRunner sender, string message) { this.UI(() => this.tbOutput.Text = message); };
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            this.tbOutput.Text = this._runner.Start(this.tbCode.Text, false, this._ezbs);
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            this._runner.Stop();
        }

        public override void SendCommand(Constants.WindowControlCommands controlCommand)
        {
            // Commands come from scripts on other threads.
            this.UI(() =>
            {
                if (controlCommand == Constants.WindowControlCommands.Start)
                    this.btnRun_Click(this, EventArgs.Empty);
                else if (controlCommand == Constants.WindowControlCommands.Stop)
                    this._runner.Stop();
                else
                    base.SendCommand(controlCommand);
            });
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.CSharpScript;
            this._cf.Script = this.tbCode.Text;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.tbCode.Text = cf.Script == string.Empty ? TEMPLATE : cf.Script;
        }

        private void InitializeComponent()
        {
            // The size comes first: the anchored controls keep their distances from it.
            this.ClientSize = new Size(500, 360);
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
            this.AddButton("Run", 3, 268, this.btnRun_Click).Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.AddButton("Stop", 84, 268, this.btnStop_Click).Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.tbOutput = new TextBox();
            this.tbOutput.Multiline = true;
            this.tbOutput.ReadOnly = true;
            this.tbOutput.ScrollBars = ScrollBars.Vertical;
            this.tbOutput.Location = new Point(3, 296);
            this.tbOutput.Size = new Size(494, 60);
            this.tbOutput.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Controls.Add(this.tbOutput);
            this.Name = "FormCSharpScript";
            this.Text = "C# Script";
            this.FormClosed += delegate { this._runner.Stop(); };
        }
    }
}
