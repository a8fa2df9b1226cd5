/*
 * Builds the script command manual once as a list of lines, shows it in a read-only text box and
 * prints the same lines page by page. GetManualLines gathers the command templates and pairs each
 * one with its text from DESCRIPTIONS. The constructor stores the result in _lines before the
 * controls are created. Printing runs through _document: BeginPrint rewinds _printLine, and each
 * PrintPage call draws onward from it.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using EZ_Builder.Script;

    /// <summary>
    /// The script command reference: every template of SyntaxCheck.GetCommandHelp with a line
    /// telling what it does, shown in the window and printed through a PrintDocument.
    /// </summary>
    public class FormPrintManual : Form
    {
        /// <summary>One line of description per command name; the timed moves share one, built in GetManualLines.</summary>
        const string DESCRIPTIONS = @"Sleep: Waits the given number of milliseconds.
SleepRandom: Waits a random time between the two numbers of milliseconds.
Servo: Moves the servo to the position (1 to 100).
PWM: Sets the PWM duty (0 to 100) of the digital port.
ServoSpeed: Sets how fast the servo moves, 0 fastest to 10 slowest.
ServoSpeedRandom: Sets a random servo speed between the two speeds.
ServoUp: Moves the servo up by count positions.
ServoDown: Moves the servo down by count positions.
ServoRandom: Moves the servo to a random position between the two.
Move: Turns a modified servo forward or in reverse, or stops it.
Set: Turns the digital port on or off.
ToggleDigital: Turns the digital port to the opposite of its last state.
Digital_Wait: Waits until the digital input is on or off.
ADC_Wait: Waits until the ADC value is higher or lower than the value.
ADC_Wait_Between: Waits until the ADC value is between low and high.
Movement_Wait: Waits until the robot moves in that direction.
Servo_Wait: Waits until the servo position is higher, lower or equal to the value.
WaitForServoMove: Waits until the servo moves.
Ping_Wait: Waits until the ping distance is higher or lower than the one given.
Forward: Moves the robot forward at the speed.
Reverse: Moves the robot in reverse at the speed.
Stop: Stops the robot.
Land: Lands the drone.
TakeOff: Takes off the drone.
Sound_Random: Plays random notes on a speaker on the digital port.
Sound_Note: Plays the note (such as C4 or Fs5) on a speaker on the digital port.
Say: Speaks the text.
SendSerial: Sends data out of the port: hex (0x09), char ('c'), ""string"" or decimal.
I2CWrite: Writes the data to the I2C device address.
I2CRead: Reads the number of bytes from the I2C device last written to.
I2CStart: Sends an I2C start.
I2CRestart: Sends an I2C restart.
I2CStop: Sends an I2C stop.
I2CPoll: Sends an I2C poll.
WaitUntilTime: Waits until the clock shows the hour and minute.
MP3TriggerPlayTrack: Plays the track on an MP3 Trigger wired to the digital port.
MP3TriggerNext: Plays the MP3 Trigger's next track.
MP3TriggerPrev: Plays the MP3 Trigger's previous track.
MP3TriggerStop: Stops or starts the MP3 Trigger's playing.
MP3TriggerPlayRandomTrack: Plays a random track between the two track numbers.
ControlCommand: Sends Start, Stop, PauseOn or PauseOff to the window with that title.
Release: Releases the servo.
ReleaseAll: Releases every servo.
If: If( [ADC/Digital/Servo], port, [=/!=/</<=/>/>=], value ) runs the next line only when true.
Goto: Goto( label ) carries on at the label.
:Label: :name marks a place that Goto jumps to.
Return: Goes back to the line after the last Goto; with none, ends the script.
GetADC: GetADC( adcPort ) reports the port's value.
GetDigital: GetDigital( digitalPort ) reports whether the input is on.
GetPing: GetPing( triggerPort, echoPort ) reports the distance.";

        private TextBox tbManual;
        private PrintDocument _document;
        private List<string> _lines;
        /// <summary>
        /// Index of the next line to print; it carries over from one PrintPage call to the next.
        /// </summary>
        private int _printLine;

        public FormPrintManual()
        {
            // _lines must exist first, because InitializeComponent copies it into the text box.
            this._lines = GetManualLines();
            this.InitializeComponent();
        }

        /// <summary>Each template of GetCommandHelp, its description indented below it, then a blank line.</summary>
        public static List<string> GetManualLines()
        {
            List<string> templates = new List<string>();
            // Asks GetCommandHelp for each printable ASCII character from space to tilde. A
            // template returned for several characters is kept once, in first-seen order.
            for (char c = ' '; c <= '~'; c++)
                foreach (string template in SyntaxCheck.GetCommandHelp(c.ToString()))
                    if (!templates.Contains(template))
                        templates.Add(template);

            List<string> lines = new List<string>();
            lines.Add("Script Commands");
            lines.Add(string.Empty);
            // The leading newline lets the first entry match the same newline-name-colon pattern
            // as the rest. Removing carriage returns keeps CRLF line endings out of the
            // descriptions.
            string all = "\n" + DESCRIPTIONS.Replace("\r", string.Empty);
            foreach (string template in templates)
            {
                // The name is the text before the first '(' or space, so a template beginning
                // "Sleep(" gives "Sleep".
                string name = template.Split('(', ' ')[0].Trim();
                // Anchoring on the newline and the colon blocks partial matches: "Stop: " alone
                // would also be found inside "I2CStop: ", and "Servo" must not hit "ServoSpeed".
                int i = all.IndexOf("\n" + name + ": ");
                // Templates with [milliSeconds] all get the shared timed-move text. Otherwise the
                // offset name.Length + 3 skips the newline, the name and ": "; for Sleep the text
                // starts at i + 8. A name that is not found gives an empty description. The last
                // entry has no newline after it, so it takes the rest of the string.
                string description = template.Contains("[milliSeconds]") ? "Moves the robot " + name + "; with a time in ms, stops after it."
                    : i < 0 ? string.Empty : all.Substring(i + name.Length + 3).Split('\n')[0];
                lines.Add(template);
                lines.Add("    " + description);
                lines.Add(string.Empty);
            }
            return lines;
        }

        /// <summary>
        /// Resets the position so that a second print starts again from the first line.
        /// </summary>
        private void document_BeginPrint(object sender, PrintEventArgs e)
        {
            this._printLine = 0;
        }

        /// <summary>Draws as many lines as fit between the margins; the rest go on the next page.</summary>
        private void document_PrintPage(object sender, PrintPageEventArgs e)
        {
            float y = e.MarginBounds.Top;
            // Line height in the page's own units, taken from the same monospace font the text box
            // shows.
            float height = this.tbManual.Font.GetHeight(e.Graphics);
            while (this._printLine < this._lines.Count && y + height <= e.MarginBounds.Bottom)
            {
                e.Graphics.DrawString(this._lines[this._printLine], this.tbManual.Font, Brushes.Black, e.MarginBounds.Left, y);
                y += height;
                this._printLine++;
            }
            // Setting HasMorePages makes PrintDocument call PrintPage again for the next page,
            // which resumes at _printLine.
            e.HasMorePages = this._printLine < this._lines.Count;
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // The dialog writes the chosen printer settings into _document, so they still apply
            // after the dialog is disposed.
            using (PrintDialog dialog = new PrintDialog())
            {
                dialog.Document = this._document;
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
            }
            try
            {
                this._document.Print();
            }
            catch (Exception ex)
            {
                // Print errors, such as a missing printer, are shown in a message box instead of
                // being thrown.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// A monospace font with word wrap off keeps each template on one line. The anchors let the
        /// text box grow with the window.
        /// </summary>
        private void InitializeComponent()
        {
            base.SuspendLayout();
            this._document = new PrintDocument();
            this._document.DocumentName = "Script Manual";
            this._document.BeginPrint += new PrintEventHandler(this.document_BeginPrint);
            this._document.PrintPage += new PrintPageEventHandler(this.document_PrintPage);
            Button btnPrint = new Button();
            btnPrint.Text = "Print";
            btnPrint.Location = new Point(5, 5);
            btnPrint.Click += new EventHandler(this.btnPrint_Click);
            this.tbManual = new TextBox();
            this.tbManual.Multiline = true;
            this.tbManual.ReadOnly = true;
            this.tbManual.ScrollBars = ScrollBars.Both;
            this.tbManual.WordWrap = false;
            this.tbManual.Font = new Font(FontFamily.GenericMonospace, 9f);
            this.tbManual.Location = new Point(5, 35);
            this.tbManual.Size = new Size(590, 420);
            this.tbManual.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            this.tbManual.Lines = this._lines.ToArray();
            this.Controls.Add(btnPrint);
            this.Controls.Add(this.tbManual);
            base.ClientSize = new Size(600, 460);
            base.Name = "FormPrintManual";
            this.Text = "Script Manual";
            base.ResumeLayout(false);
        }
    }
}
