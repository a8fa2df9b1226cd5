/*
 * Hosts a UCCodeScript that fills the window. The code text lives in that control and is copied
 * into cf.VBScript only when GetConfiguration is called. SetConfiguration loads the saved code, or
 * TEMPLATE when the saved string is empty. Window commands go to the code box first and reach the
 * base form only if the box does not answer them. Closing the window stops the code box.
 */
namespace EZ_Builder.UC
{
    using System.Drawing;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// VB.NET code kept in cf.VBScript, compiled at run time and run with the boards by the shared
    /// code box (UCCodeScript). Compile errors are shown with their lines and nothing runs. Answers
    /// Start and Stop.
    /// </summary>
    public class FormVBScript : FormMaster
    {
        private const string TEMPLATE =
            "Imports EZ_B\r\n"
            + "\r\n"
            + "Public Module Script\r\n"
            + "    ' Main gets the boards. This moves the servo on D0 of the first board back and forth.\r\n"
            + "    Public Sub Main(ezbs As EZB())\r\n"
            + "        For i As Integer = 1 To 3\r\n"
            + "            ezbs(0).Servo.SetServoPosition(Servo.ServoPortEnum.D0, 10)\r\n"
            + "            System.Threading.Thread.Sleep(500)\r\n"
            + "            ezbs(0).Servo.SetServoPosition(Servo.ServoPortEnum.D0, 90)\r\n"
            + "            System.Threading.Thread.Sleep(500)\r\n"
            + "        Next\r\n"
            + "    End Sub\r\n"
            + "End Module\r\n";

        private UCCodeScript ucCode;

        public FormVBScript(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        public override void SendCommand(Constants.WindowControlCommands controlCommand)
        {
            // Commands come from scripts on other threads.
            this.UI(() =>
            {
                // Answer returns false for commands it does not handle, and those fall through to
                // FormMaster's handling.
                if (!this.ucCode.Answer(controlCommand))
                    base.SendCommand(controlCommand);
            });
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.VBScript;
            this._cf.VBScript = this.ucCode.Code;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            // Only an empty string gets the template; null is not equal to string.Empty and is
            // passed on as it is.
            this.ucCode.Code = cf.VBScript == string.Empty ? TEMPLATE : cf.VBScript;
        }

        private void InitializeComponent()
        {
            this.ClientSize = new Size(500, 360);
            this.ucCode = new UCCodeScript(this._ezbs, true);
            this.ucCode.Dock = DockStyle.Fill;
            this.Controls.Add(this.ucCode);
            this.Name = "FormVBScript";
            this.Text = "VB Script";
            this.FormClosed += delegate { this.ucCode.Stop(); };
        }
    }
}
