/*
 * Recording subscribes to OnServoMove of the board selected when Record is pressed. Each move is
 * appended to _recording, stamped with the milliseconds since the previous one, and stopping
 * copies the list into _cf.RecorderEventList. Playback runs that array on a background thread and
 * waits out each delay on _stopPlaying, so Stop can cut a wait short. Starting either recording or
 * playback ends the other, and closing the window ends both.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_B.Classes;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// Records the servo moves of the chosen board (Servo.OnServoMove) with the time since the
    /// previous move into RecorderEventList, and plays them back with the same gaps. Start plays the
    /// recording, Stop ends recording or playback.
    /// </summary>
    public class FormRecorder : FormMaster
    {
        /// <summary>
        /// Locked because both the move handler and StopRecording touch it.
        /// </summary>
        private readonly List<RecordingEvent> _recording = new List<RecordingEvent>();
        private readonly Stopwatch _clock = new Stopwatch();
        private readonly ManualResetEvent _stopPlaying = new ManualResetEvent(false);
        private long _lastMoveMS;
        /// <summary>
        /// Non-null means recording is on. It keeps the subscribed board so that the same board is
        /// unsubscribed even if the selection changes.
        /// </summary>
        private EZB _recordingBoard;
        private Thread _player;
        private ComboBox cbBoard;
        private Button btnRecord;
        private Button btnPlay;
        private Label lblInfo;

        public FormRecorder(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private bool IsPlaying
        {
            get
            {
                // Read once so the null check and IsAlive see the same thread.
                Thread t = this._player;
                return t != null && t.IsAlive;
            }
        }

        private void btnRecord_Click(object sender, EventArgs e)
        {
            if (this._recordingBoard != null)
            {
                this.StopRecording();
                return;
            }
            // A new recording ends any playback and starts from an empty list with the clock at
            // zero.
            this.StopPlaying();
            this._recording.Clear();
            this._lastMoveMS = 0;
            this._clock.Restart();
            this._recordingBoard = this.EZB;
            this._recordingBoard.Servo.OnServoMove += this.Servo_OnServoMove;
            this.btnRecord.Text = "Stop";
        }

        private void Servo_OnServoMove(Servo.ServoPortEnum servoPort, int position)
        {
            lock (this._recording)
            {
                long now = this._clock.ElapsedMilliseconds;
                // Moves at 1200 and 1500 ms after Record get delays of 1200 and 300; the first
                // delay counts from the press.
                this._recording.Add(new RecordingEvent((int)(now - this._lastMoveMS), servoPort, position));
                this._lastMoveMS = now;
            }
        }

        private void StopRecording()
        {
            // Returns at once when not recording, so Stop and window closing can call it
            // unconditionally.
            if (this._recordingBoard == null)
                return;
            this._recordingBoard.Servo.OnServoMove -= this.Servo_OnServoMove;
            this._recordingBoard = null;
            lock (this._recording)
                this._cf.RecorderEventList = this._recording.ToArray();
            this.btnRecord.Text = "Record";
            this.ShowInfo();
        }

        private void btnPlay_Click(object sender, EventArgs e)
        {
            if (this.IsPlaying)
                this.StopPlaying();
            else
                this.Play();
        }

        private void Play()
        {
            this.StopRecording();
            // The events and the board are captured now, so later changes to the configuration or
            // the selection do not reach a running playback.
            RecordingEvent[] events = this._cf.RecorderEventList;
            EZB ezb = this.EZB;
            this._stopPlaying.Reset();
            this._player = new Thread(() =>
            {
                foreach (RecordingEvent re in events)
                {
                    // WaitOne returns true when StopPlaying sets the event, which ends playback
                    // mid-wait. Otherwise it times out after the delay and the move is sent.
                    if (this._stopPlaying.WaitOne(re.DelayMS))
                        break;
                    ezb.Servo.SetServoPosition(re.ServoPort, re.Position);
                }
                this.UI(() => this.btnPlay.Text = "Play");
            });
            this._player.IsBackground = true;
            this._player.Start();
            this.btnPlay.Text = "Stop";
        }

        private void StopPlaying()
        {
            this._stopPlaying.Set();
            // Join waits for the thread to finish. The event stays set until the next Play resets
            // it.
            if (this._player != null)
                this._player.Join();
        }

        private void ShowInfo()
        {
            RecordingEvent[] events = this._cf.RecorderEventList;
            // Delays of 1200 and 300 give "2 moves, 1.5 s".
            this.lblInfo.Text = string.Format("{0} moves, {1:0.0} s", events.Length, events.Sum(re => re.DelayMS) / 1000.0);
        }

        public override void SendCommand(Constants.WindowControlCommands controlCommand)
        {
            // Commands come from scripts on other threads.
            this.UI(() =>
            {
                if (controlCommand == Constants.WindowControlCommands.Start)
                {
                    if (!this.IsPlaying)
                        this.Play();
                }
                else if (controlCommand == Constants.WindowControlCommands.Stop)
                {
                    this.StopRecording();
                    this.StopPlaying();
                }
                else
                {
                    base.SendCommand(controlCommand);
                }
            });
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.Recorder;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            this.ShowInfo();
        }

        private void InitializeComponent()
        {
            this.AddLabel("Board", 3, 6);
            this.cbBoard = this.AddBoardCombo(45, 6);
            this.btnRecord = this.AddButton("Record", 3, 34, this.btnRecord_Click);
            this.btnPlay = this.AddButton("Play", 84, 34, this.btnPlay_Click);
            this.lblInfo = this.AddLabel(string.Empty, 3, 62);
            this.ClientSize = new System.Drawing.Size(170, 90);
            this.MaximizeBox = false;
            this.Name = "FormRecorder";
            this.Text = "Recorder";
            this.FormClosed += delegate
            {
                this.StopRecording();
                this.StopPlaying();
            };
        }
    }
}
