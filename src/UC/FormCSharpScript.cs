/*
 * Hosts a run-time C# script in a UCCodeScript control. The script text moves between the control
 * and _cf.Script in both directions. GetConfiguration saves the text, and SetConfiguration loads
 * it or the starter template when it is empty. Window commands are first offered to the control,
 * such as Start and Stop, and any it does not answer go to the base form. Closing the window stops
 * a running script.
 */
namespace EZ_Builder.UC
{
    using System.Drawing;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// C# code kept in cf.Script, compiled at run time and run with the boards by the shared
    /// code box (UCCodeScript). Compile errors are shown with their lines and nothing runs. Answers
    /// Start and Stop.
    /// </summary>
    public class FormCSharpScript : FormMaster
    {
        /// <summary>
        /// Starter code for a new window: a static Script class whose Main takes the boards. It
        /// moves the D0 servo on the first board between 10 and 90 three times, with half-second
        /// pauses.
        /// </summary>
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

        private UCCodeScript ucCode;

        public FormCSharpScript(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        public override void SendCommand(Constants.WindowControlCommands controlCommand)
        {
            // Commands come from scripts on other threads.
            this.UI(() =>
            {
                // The control reports whether it handled the command; only unhandled ones reach
                // FormMaster.
                if (!this.ucCode.Answer(controlCommand))
                    base.SendCommand(controlCommand);
            });
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.CSharpScript;
            this._cf.Script = this.ucCode.Code;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            // An empty script gets the template, so a new window opens with code that compiles and
            // runs.
            this.ucCode.Code = cf.Script == string.Empty ? TEMPLATE : cf.Script;
        }

        private void InitializeComponent()
        {
            this.ClientSize = new Size(500, 360);
            this.ucCode = new UCCodeScript(this._ezbs, false);
            this.ucCode.Dock = DockStyle.Fill;
            this.Controls.Add(this.ucCode);
            this.Name = "FormCSharpScript";
            this.Text = "C# Script";
            this.FormClosed += delegate { this.ucCode.Stop(); };
        }
    }
}
