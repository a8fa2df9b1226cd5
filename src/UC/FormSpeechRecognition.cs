/*
 * Listens on the default audio device for a fixed set of phrases and runs the script command of
 * each recognised phrase through Executor. listen rebuilds the engine from the enable phrase, the
 * disable phrase and the phrase grid on load, on edits, and on pause or resume. heard applies the
 * confidence limit and the enable/disable switch, runs the command and shows the result. Pausing
 * disposes the engine until resumed.
 */
namespace EZ_Builder.UC
{
    using EZ_B;
    using EZ_Builder.Config.v1;
    using EZ_Builder.Script;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Speech.Recognition;
    using System.Windows.Forms;

    /// <summary>
    /// Runs a heard phrase's script command when the engine is VoiceRecognitionConfidence sure.
    /// The disable phrase stops that until the enable phrase; each runs its own command.
    /// </summary>
    public class FormSpeechRecognition : FormMaster
    {
        private SpeechRecognitionEngine _engine;
        /// <summary>
        /// Switched by the enable and disable phrases; loading a configuration does not reset it.
        /// </summary>
        private bool _enabled = true;
        /// <summary>
        /// Set by PauseOn and cleared by PauseOff through SendCommand.
        /// </summary>
        private bool _paused;
        private ComboBox cbBoard;
        private DataGridView dgPhrases;
        private NumericUpDown nudConfidence;
        private TextBox tbEnablePhrase;
        private TextBox tbEnableCommand;
        private TextBox tbDisablePhrase;
        private TextBox tbDisableCommand;
        private Label lblHeard;

        public FormSpeechRecognition(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        /// <summary>(Re)starts the engine with a grammar of every phrase, unless paused.</summary>
        private void listen()
        {
            // The old engine is disposed before the paused check, so pausing leaves no engine
            // running.
            if (this._engine != null)
                this._engine.Dispose();
            this._engine = null;
            if (this._paused)
                return;
            List<string> phrases = new List<string>() { this._cf.VoiceRecognitionEnablePhrase, this._cf.VoiceRecognitionDisablePhrase };
            foreach (ConfigurationVoiceRecognition vr in this._cf.VoiceRecognitionList)
                phrases.Add(vr.Phrase);
            // Blank phrases, such as an unset enable or disable phrase, are dropped so the grammar
            // holds only real phrases.
            phrases.RemoveAll(p => p.Trim() == string.Empty);
            this._engine = new SpeechRecognitionEngine();
            this._engine.SetInputToDefaultAudioDevice();
            this._engine.LoadGrammar(new Grammar(new GrammarBuilder(new Choices(phrases.ToArray()))));
            this._engine.SpeechRecognized += new EventHandler<SpeechRecognizedEventArgs>(this.engine_SpeechRecognized);
            this._engine.RecognizeAsync(RecognizeMode.Multiple);
        }

        private void engine_SpeechRecognized(object sender, SpeechRecognizedEventArgs e)
        {
            this.heard(e.Result.Text, e.Result.Confidence);
        }

        private void heard(string phrase, float confidence)
        {
            string command = null;
            string text = string.Format("Heard: {0} ({1:0.00})", phrase, confidence);
            // The confidence test comes first, so a low-confidence result runs nothing, not even
            // enable or disable: with a limit of 0.70, a result at 0.62 is only reported.
            if ((decimal)confidence < this._cf.VoiceRecognitionConfidence)
                text += " not sure enough";
            else if (same(phrase, this._cf.VoiceRecognitionEnablePhrase))
            {
                // Reached only on the enable phrase, which is tested before the disable phrase, so
                // if both are set to the same words, enabling wins.
                this._enabled = true;
                command = this._cf.VoiceRecognitionEnableCommand;
            }
            else if (same(phrase, this._cf.VoiceRecognitionDisablePhrase))
            {
                this._enabled = false;
                command = this._cf.VoiceRecognitionDisableCommand;
            }
            else if (this._enabled)
            {
                // When several grid rows share the phrase, the loop leaves the last row's command.
                foreach (ConfigurationVoiceRecognition vr in this._cf.VoiceRecognitionList)
                    if (same(phrase, vr.Phrase))
                        command = vr.Command;
            }
            if (!this._enabled)
                text += ", not listening";
            // Commands run only when non-blank, and the script's result is appended to the shown
            // text.
            if (!string.IsNullOrWhiteSpace(command))
                text += ": " + command + " " + new Executor(this.EZB).ExecuteScript(command);
            this.UI(delegate { this.lblHeard.Text = text; });
        }

        private static bool same(string a, string b)
        {
            // Compares trimmed and case-insensitively: " Robot Stop" matches "robot stop".
            return string.Equals(a.Trim(), b.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        public override void SendCommand(Constants.WindowControlCommands controlCommand)
        {
            // Only PauseOn and PauseOff are handled here; any other command goes to FormMaster.
            if (controlCommand != Constants.WindowControlCommands.PauseOn && controlCommand != Constants.WindowControlCommands.PauseOff)
            {
                base.SendCommand(controlCommand);
                return;
            }
            this._paused = controlCommand == Constants.WindowControlCommands.PauseOn;
            this.listen();
            this.UI(delegate { this.lblHeard.Text = this._paused ? "Paused" : "Listening"; });
        }

        private void dgPhrases_Changed(object sender, EventArgs e)
        {
            List<ConfigurationVoiceRecognition> list = new List<ConfigurationVoiceRecognition>();
            // The grid's new-row placeholder and rows with a blank phrase are skipped; an empty
            // command cell becomes an empty string.
            foreach (DataGridViewRow row in this.dgPhrases.Rows)
                if (!row.IsNewRow && !string.IsNullOrWhiteSpace((string)row.Cells[0].Value))
                    list.Add(new ConfigurationVoiceRecognition((string)row.Cells[0].Value, (string)row.Cells[1].Value ?? string.Empty));
            this._cf.VoiceRecognitionList = list.ToArray();
            // The engine is rebuilt so grid edits take effect in the grammar at once.
            this.listen();
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.VoiceRecognition;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            this.dgPhrases.Rows.Clear();
            foreach (ConfigurationVoiceRecognition vr in cf.VoiceRecognitionList)
                this.dgPhrases.Rows.Add(vr.Phrase, vr.Command);
            this.nudConfidence.Value = cf.VoiceRecognitionConfidence;
            this.tbEnablePhrase.Text = cf.VoiceRecognitionEnablePhrase;
            this.tbEnableCommand.Text = cf.VoiceRecognitionEnableCommand;
            this.tbDisablePhrase.Text = cf.VoiceRecognitionDisablePhrase;
            this.tbDisableCommand.Text = cf.VoiceRecognitionDisableCommand;
            this.listen();
        }

        private TextBox addText(int x, int y, int width, Action<string> set)
        {
            TextBox t = new TextBox();
            t.Location = new Point(x, y);
            t.Width = width;
            // The configuration follows every keystroke, but the engine is rebuilt only when the
            // box loses focus.
            t.TextChanged += delegate { set(t.Text); };
            t.Leave += delegate { this.listen(); };
            this.Controls.Add(t);
            return t;
        }

        private void InitializeComponent()
        {
            this.AddLabel("Board", 5, 5);
            this.cbBoard = this.AddBoardCombo(50, 5);
            this.dgPhrases = this.AddGrid(5, 32, 330, 130, new EventHandler(this.dgPhrases_Changed), "Phrase", "Command");
            this.AddLabel("Confidence", 5, 170);
            this.nudConfidence = this.AddNumber(90, 170, 0, 1, delegate { this._cf.VoiceRecognitionConfidence = this.nudConfidence.Value; });
            this.nudConfidence.DecimalPlaces = 2;
            this.nudConfidence.Increment = 0.01M;
            this.AddLabel("Enable phrase", 5, 197);
            this.tbEnablePhrase = this.addText(90, 197, 100, s => this._cf.VoiceRecognitionEnablePhrase = s);
            this.tbEnableCommand = this.addText(195, 197, 140, s => this._cf.VoiceRecognitionEnableCommand = s);
            this.AddLabel("Disable phrase", 5, 224);
            this.tbDisablePhrase = this.addText(90, 224, 100, s => this._cf.VoiceRecognitionDisablePhrase = s);
            this.tbDisableCommand = this.addText(195, 224, 140, s => this._cf.VoiceRecognitionDisableCommand = s);
            this.lblHeard = this.AddLabel("Listening", 5, 251);
            this.ClientSize = new Size(340, 275);
            this.Name = "FormSpeechRecognition";
        }

        protected override void Dispose(bool disposing)
        {
            // The engine is disposed before the base, so it is released along with the form.
            if (this._engine != null)
                this._engine.Dispose();
            base.Dispose(disposing);
        }
    }
}
