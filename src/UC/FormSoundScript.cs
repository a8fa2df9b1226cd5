/*
 * Plays a stored audio clip while a background thread moves servos on a schedule. Each list entry
 * pairs a servo port and description with ms=position values from parseValues. Play merges all
 * entries into one time-ordered move list, then starts the audio and a thread that sets each
 * position once a stopwatch reaches its time. Stop sets the shared stop event and stops the audio;
 * Play and form closing both call it first.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Media;
    using System.Threading;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// Plays SoundScriptAudio and at the same time moves each SoundScriptList servo through its
    /// timed Values (ms from the start = position), written as "0=50, 500=90".
    /// </summary>
    public class FormSoundScript : FormMaster
    {
        private ComboBox cbBoard;
        private ComboBox cbPort;
        private ListBox lbServos;
        private TextBox tbDescription;
        private TextBox tbValues;
        private Label lblAudio;
        private Label lblStatus;
        private SoundPlayer _player;
        private ManualResetEvent _stop = new ManualResetEvent(true);

        public FormSoundScript(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void btnAudio_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog d = new OpenFileDialog())
            {
                d.Filter = "Wave files (*.wav)|*.wav|All files (*.*)|*.*";
                if (d.ShowDialog() == DialogResult.OK)
                    this._cf.SoundScriptAudio = new ConfigurationSoundBoard(Path.GetFileName(d.FileName), File.ReadAllBytes(d.FileName));
            }
            this.showAll();
        }

        /// <summary>
        /// Splits on commas, then each part on '='; int.TryParse accepts spaces around the numbers.
        /// "0=50, 500=90" gives (0, 50) and (500, 90), sorted by ms. A part that is not two
        /// numbers, has a negative ms, or has a position outside SERVO_MIN to SERVO_MAX throws
        /// FormatException naming that part.
        /// </summary>
        private static KeyValuePair<int, byte>[] parseValues(string text)
        {
            return text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(delegate(string s)
            {
                string[] pair = s.Split('=');
                int ms = -1, position = 0;
                if (pair.Length != 2 || !int.TryParse(pair[0], out ms) || !int.TryParse(pair[1], out position) || ms < 0 || position < Servo.SERVO_MIN || position > Servo.SERVO_MAX)
                    throw new FormatException(string.Format("\"{0}\" is not ms=position ({1}-{2})", s.Trim(), Servo.SERVO_MIN, Servo.SERVO_MAX));
                return new KeyValuePair<int, byte>(ms, (byte)position);
            }).OrderBy(v => v.Key).ToArray();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // A bad values text throws before anything is added, so the list stays unchanged
                // and the message goes to the status label.
                ConfigurationSoundScript s = new ConfigurationSoundScript(this.tbDescription.Text, (Servo.ServoPortEnum)this.cbPort.SelectedItem, parseValues(this.tbValues.Text));
                this._cf.SoundScriptList = this._cf.SoundScriptList.Concat(new[] { s }).ToArray();
                this.showAll();
            }
            catch (FormatException ex)
            {
                this.lblStatus.Text = ex.Message;
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.lbServos.SelectedIndex < 0)
                return;
            this._cf.SoundScriptList = this._cf.SoundScriptList.Where((s, i) => i != this.lbServos.SelectedIndex).ToArray();
            this.showAll();
        }

        private void lbServos_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lbServos.SelectedIndex < 0)
                return;
            ConfigurationSoundScript s = this._cf.SoundScriptList[this.lbServos.SelectedIndex];
            this.cbPort.SelectedItem = s.ServoPort;
            this.tbDescription.Text = s.Description;
            // Writes the values back in the ms=position form that parseValues accepts, so an entry
            // can be edited and added again.
            this.tbValues.Text = string.Join(", ", s.Values.Select(v => v.Key + "=" + v.Value));
        }

        private void btnPlay_Click(object sender, EventArgs e)
        {
            this.btnStop_Click(sender, e);
            // A new event each time: the last play's thread keeps the one that stopped it.
            ManualResetEvent stop = this._stop = new ManualResetEvent(false);
            // Moves from all servos are merged into one list ordered by time, so a single thread
            // can play them in sequence.
            var moves = this._cf.SoundScriptList.SelectMany(s => s.Values.Select(v => new { Ms = v.Key, s.ServoPort, Position = v.Value })).OrderBy(m => m.Ms).ToArray();
            // Captured now, so the thread keeps using this board object even if EZB returns
            // another one later.
            EZB ezb = this.EZB;
            // Audio plays only when the chosen clip has content; without one, the servos still
            // follow their schedule.
            if (this._cf.SoundScriptAudio.Contents.Length > 0)
            {
                this._player = new SoundPlayer(new MemoryStream(this._cf.SoundScriptAudio.Contents));
                this._player.Play();
            }
            this.lblStatus.Text = "Playing";
            new Thread(delegate()
            {
                Stopwatch clock = Stopwatch.StartNew();
                foreach (var m in moves)
                {
                    // Waits for the time left until this move, or 0 when already late; for a move
                    // at 500 ms with 120 ms elapsed, that is 380 ms. A Stop during the wait sets
                    // the event, and the thread returns without setting further servos or
                    // reporting Done.
                    if (stop.WaitOne((int)Math.Max(0, m.Ms - clock.ElapsedMilliseconds)))
                        return;
                    ezb.Servo.SetServoPosition(m.ServoPort, m.Position);
                }
                this.UI(delegate { this.lblStatus.Text = "Done"; });
            }) { IsBackground = true }.Start();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            this._stop.Set();
            if (this._player != null)
                this._player.Stop();
            this._player = null;
            this.lblStatus.Text = string.Empty;
        }

        private void showAll()
        {
            this.lblAudio.Text = this._cf.SoundScriptAudio.Filename;
            this.lbServos.Items.Clear();
            foreach (ConfigurationSoundScript s in this._cf.SoundScriptList)
                this.lbServos.Items.Add(s.ServoPort + " " + s.Description);
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.SoundScript;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            this.showAll();
        }

        private void InitializeComponent()
        {
            this.AddLabel("Board", 3, 3);
            this.cbBoard = this.AddBoardCombo(45, 3);
            this.AddButton("Audio...", 95, 2, this.btnAudio_Click);
            this.lblAudio = this.AddLabel(string.Empty, 175, 3);
            this.lbServos = new ListBox { Location = new System.Drawing.Point(3, 30), Size = new System.Drawing.Size(150, 110) };
            this.lbServos.SelectedIndexChanged += new EventHandler(this.lbServos_SelectedIndexChanged);
            this.Controls.Add(this.lbServos);
            this.cbPort = this.AddCombo(160, 30, 65, Enum.GetValues(typeof(Servo.ServoPortEnum)), null);
            this.cbPort.SelectedIndex = 0;
            this.tbDescription = new TextBox { Location = new System.Drawing.Point(230, 30), Width = 110 };
            this.tbValues = new TextBox { Location = new System.Drawing.Point(160, 58), Width = 180 };
            this.Controls.Add(this.tbDescription);
            this.Controls.Add(this.tbValues);
            this.AddButton("Add", 160, 86, this.btnAdd_Click);
            this.AddButton("Delete", 240, 86, this.btnDelete_Click);
            this.AddButton("Play", 3, 145, this.btnPlay_Click);
            this.AddButton("Stop", 83, 145, this.btnStop_Click);
            this.lblStatus = this.AddLabel(string.Empty, 165, 145);
            this.ClientSize = new System.Drawing.Size(345, 175);
            this.Name = "FormSoundScript";
            this.FormClosed += delegate { this.btnStop_Click(this, EventArgs.Empty); };
        }
    }
}
