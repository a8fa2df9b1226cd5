/*
 * Plays notes on a speaker. One key per Tone.NotesEnum value calls playNote, which uses the port
 * and note length held in the configuration at click time. The Random button hands port, length
 * and count to Executor.PlayRandomNotes. Each control writes its value into the configuration when
 * changed, and SetConfiguration fills the controls back from it.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;
    using EZ_Builder.Script;

    /// <summary>
    /// Speaker on a digital port: each note key plays its note for KeyboardNoteLengh ms, and Random
    /// plays RandomNoteCount random notes of RandomNoteLength ms each.
    /// </summary>
    public class FormTone : FormMaster
    {
        private ComboBox cbBoard;
        private ComboBox cbPort;
        private NumericUpDown nudNoteLength;
        private NumericUpDown nudRandomLength;
        private NumericUpDown nudRandomCount;

        public FormTone(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void playNote(Tone.NotesEnum note)
        {
            this.EZB.Tone.PlayNote(this._cf.DigitalPort, note, this._cf.KeyboardNoteLengh);
        }

        private void btnRandom_Click(object sender, EventArgs e)
        {
            Executor.PlayRandomNotes(this.EZB, this._cf.DigitalPort, this._cf.RandomNoteLength, this._cf.RandomNoteCount);
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.Tone;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            this.cbPort.SelectedItem = cf.DigitalPort;
            this.nudNoteLength.Value = cf.KeyboardNoteLengh;
            this.nudRandomLength.Value = cf.RandomNoteLength;
            this.nudRandomCount.Value = cf.RandomNoteCount;
        }

        /// <summary>
        /// Keys go twelve to a row, 37 px apart, with rows 25 px apart: the fourteenth key (i = 13)
        /// sits at x = 40, y = 85. Each label is the enum name with every lowercase s turned into
        /// #, and each handler captures its own iteration's note.
        /// </summary>
        private void InitializeComponent()
        {
            this.AddLabel("Board", 3, 3);
            this.cbBoard = this.AddBoardCombo(45, 3);
            this.AddLabel("Port", 95, 3);
            this.cbPort = this.AddCombo(130, 3, 55, Enum.GetValues(typeof(Digital.DigitalPortEnum)), delegate { this._cf.DigitalPort = (Digital.DigitalPortEnum)this.cbPort.SelectedItem; });
            this.AddLabel("Note ms", 195, 3);
            this.nudNoteLength = this.AddNumber(250, 3, 1, 10000, delegate { this._cf.KeyboardNoteLengh = (int)this.nudNoteLength.Value; });
            this.AddLabel("Random ms", 3, 31);
            this.nudRandomLength = this.AddNumber(70, 31, 1, 10000, delegate { this._cf.RandomNoteLength = (int)this.nudRandomLength.Value; });
            this.AddLabel("Count", 135, 31);
            this.nudRandomCount = this.AddNumber(175, 31, 1, 1000, delegate { this._cf.RandomNoteCount = (int)this.nudRandomCount.Value; });
            this.AddButton("Random", 240, 30, this.btnRandom_Click);
            int i = 0;
            foreach (Tone.NotesEnum note in Enum.GetValues(typeof(Tone.NotesEnum)))
            {
                Button b = this.AddButton(note.ToString().Replace("s", "#"), 3 + (i % 12) * 37, 60 + (i / 12) * 25, delegate { this.playNote(note); });
                b.Width = 36;
                i++;
            }
            this.ClientSize = new System.Drawing.Size(450, 140);
            this.Name = "FormTone";
        }
    }
}
