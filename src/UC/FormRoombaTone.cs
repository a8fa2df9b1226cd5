/*
 * PlaySong turns the notes into one Song command and follows it with Play. When the board differs
 * from the one last started, it first sends the Start sequence from FormRoombaMovementPanel. All
 * of these go out through FormRoombaMovementPanel.Send on the port and baud held in _cf. The
 * settings controls write straight into _cf and clear _startedBoard, so the next play sends Start
 * again.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// Plays notes on a Roomba's speaker: Song (140) stores song 0 as MIDI note numbers (C4 = 60)
    /// with lengths in 1/64 s, then Play (141) plays it. A song holds at most 16 notes.
    /// </summary>
    public class FormRoombaTone : FormMaster
    {
        private static readonly Random _random = new Random();

        private ComboBox cbNote;
        private ComboBox cbPort;
        private ComboBox cbBoard;
        private NumericUpDown nudLength;
        private CheckBox cbOldProtocol;
        private CheckBox cb115200;
        /// <summary>The board the Roomba was last started on while connected; null after a setting changes.</summary>
        private EZB _startedBoard;

        public FormRoombaTone(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
            this.HelpID = 35;
        }

        /// <summary>Sends the notes, each lengthMs long, as song 0 and plays it.</summary>
        private void PlaySong(Tone.NotesEnum[] notes, int lengthMs)
        {
            if (this._startedBoard != this.EZB)
                FormRoombaMovementPanel.Start(this.EZB, this._cf);
            // The board is kept only when connected, so a play attempted while disconnected sends
            // Start again next time.
            this._startedBoard = this.EZB.IsConnected ? this.EZB : null;
            int count = Math.Min(16, notes.Length);
            // Header: opcode, song number 0 and note count, followed by one note-and-length pair
            // per note.
            List<byte> song = new List<byte> { 140, 0, (byte)count };
            for (int i = 0; i < count; i++)
            {
                // Adds 60 to the enum's integer value.
                song.Add((byte)(60 + (int)notes[i]));
                // Converts milliseconds to 1/64 s, clamped to 1..255. For example, 500 ms gives
                // 32000 / 1000 = 32; the control's 16 gives 1 and its 3984 gives 254.
                song.Add((byte)Math.Max(1, Math.Min(255, lengthMs * 64 / 1000)));
            }
            FormRoombaMovementPanel.Send(this.EZB, this._cf, song.ToArray());
            FormRoombaMovementPanel.Send(this.EZB, this._cf, 141, 0);
        }

        private void btnPlay_Click(object sender, EventArgs e)
        {
            this.PlaySong(new Tone.NotesEnum[] { (Tone.NotesEnum)this.cbNote.SelectedItem }, this._cf.KeyboardNoteLengh);
        }

        private void btnRandom_Click(object sender, EventArgs e)
        {
            Array all = Enum.GetValues(typeof(Tone.NotesEnum));
            // Makes at least one note even when RandomNoteCount is zero or less; PlaySong cuts
            // anything past 16.
            Tone.NotesEnum[] notes = new Tone.NotesEnum[Math.Max(1, this._cf.RandomNoteCount)];
            for (int i = 0; i < notes.Length; i++)
                notes[i] = (Tone.NotesEnum)all.GetValue(_random.Next(all.Length));
            this.PlaySong(notes, this._cf.RandomNoteLength);
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.RoombaTone;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.cbPort.SelectedItem = cf.DigitalPort;
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            // Clamped to the control's 16..3984 range, since a NumericUpDown rejects values
            // outside it.
            this.nudLength.Value = Math.Max(this.nudLength.Minimum, Math.Min(this.nudLength.Maximum, cf.KeyboardNoteLengh));
            this.cbOldProtocol.Checked = cf.RoombaOldProtocol;
            this.cb115200.Checked = cf.Roomba115200;
        }

        private void InitializeComponent()
        {
            this.AddLabel("Note", 8, 8);
            this.cbNote = this.AddCombo(50, 8, 60, Enum.GetValues(typeof(Tone.NotesEnum)), null);
            this.cbNote.SelectedIndex = 0;
            this.AddLabel("ms", 120, 8);
            this.nudLength = this.AddNumber(145, 8, 16, 3984, null);
            this.AddButton("Play", 8, 38, this.btnPlay_Click);
            this.AddButton("Random", 90, 38, this.btnRandom_Click);
            this.AddLabel("Serial port", 8, 72);
            this.cbPort = this.AddCombo(80, 72, 55, Enum.GetValues(typeof(Digital.DigitalPortEnum)), null);
            this.AddLabel("Board", 145, 72);
            this.cbBoard = this.AddBoardCombo(190, 72);
            this.cbOldProtocol = this.AddCheck("Old protocol (SCI)", 8, 100, null);
            this.cb115200 = this.AddCheck("115200 baud", 150, 100, null);
            this.nudLength.ValueChanged += delegate { this._cf.KeyboardNoteLengh = (int)this.nudLength.Value; };
            // New settings take effect with a new Start; so does another board.
            this.cbPort.SelectedIndexChanged += delegate { this._cf.DigitalPort = (Digital.DigitalPortEnum)this.cbPort.SelectedItem; this._startedBoard = null; };
            this.cbOldProtocol.CheckedChanged += delegate { this._cf.RoombaOldProtocol = this.cbOldProtocol.Checked; this._startedBoard = null; };
            this.cb115200.CheckedChanged += delegate { this._cf.Roomba115200 = this.cb115200.Checked; this._startedBoard = null; };
            this.ClientSize = new System.Drawing.Size(260, 130);
        }
    }
}
