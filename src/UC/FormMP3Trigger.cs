/*
 * Sends MP3 Trigger commands over the serial line of a digital port. Each button reads the board,
 * port and baud rate from _cf at the moment it is pressed, so a new port or baud rate applies to
 * the next command. Moving the volume slider stores the level and sends it at once.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;
    using EZ_Builder.Script;

    /// <summary>
    /// MP3 Trigger board on a digital port's serial line at MP3TriggerBaudRate: play a track, next,
    /// previous, stop, and the volume MP3TriggerVolume (the board's byte, 0 loudest).
    /// </summary>
    public class FormMP3Trigger : FormMaster
    {
        private ComboBox cbBoard;
        private ComboBox cbPort;
        private ComboBox cbBaud;
        private NumericUpDown nudTrack;
        private TrackBar tbVolume;

        public FormMP3Trigger(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void btnPlay_Click(object sender, EventArgs e)
        {
            // The track comes from the spinner, held to 1..255, and is not stored in the
            // configuration.
            MP3Trigger.PlayTrack(this.EZB, this._cf.DigitalPort, this._cf.MP3TriggerBaudRate, (int)this.nudTrack.Value);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            MP3Trigger.Next(this.EZB, this._cf.DigitalPort, this._cf.MP3TriggerBaudRate);
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            MP3Trigger.Prev(this.EZB, this._cf.DigitalPort, this._cf.MP3TriggerBaudRate);
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            MP3Trigger.Stop(this.EZB, this._cf.DigitalPort, this._cf.MP3TriggerBaudRate);
        }

        private void tbVolume_Scroll(object sender, EventArgs e)
        {
            // The level is stored before it is sent, so the saved settings keep the last slider
            // position.
            this._cf.MP3TriggerVolume = this.tbVolume.Value;
            MP3Trigger.SetVolume(this.EZB, this._cf.DigitalPort, this._cf.MP3TriggerBaudRate, this._cf.MP3TriggerVolume);
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.MP3Trigger;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            this.cbPort.SelectedItem = cf.DigitalPort;
            this.cbBaud.SelectedItem = cf.MP3TriggerBaudRate;
            // TrackBar.Value throws outside 0..255, so the stored level is clamped first: 300
            // becomes 255 and -5 becomes 0.
            this.tbVolume.Value = Math.Max(0, Math.Min(255, cf.MP3TriggerVolume));
        }

        private void InitializeComponent()
        {
            this.AddLabel("Board", 3, 3);
            this.cbBoard = this.AddBoardCombo(45, 3);
            this.AddLabel("Port", 95, 3);
            this.cbPort = this.AddCombo(130, 3, 55, Enum.GetValues(typeof(Digital.DigitalPortEnum)), delegate { this._cf.DigitalPort = (Digital.DigitalPortEnum)this.cbPort.SelectedItem; });
            this.cbBaud = this.AddCombo(195, 3, 100, Enum.GetValues(typeof(Uart.BAUD_RATE_ENUM)), delegate { this._cf.MP3TriggerBaudRate = (Uart.BAUD_RATE_ENUM)this.cbBaud.SelectedItem; });
            this.AddLabel("Track", 3, 32);
            this.nudTrack = this.AddNumber(45, 32, 1, 255, null);
            this.AddButton("Play", 110, 31, this.btnPlay_Click);
            this.AddButton("Stop", 190, 31, this.btnStop_Click);
            this.AddButton("Prev", 110, 58, this.btnPrev_Click);
            this.AddButton("Next", 190, 58, this.btnNext_Click);
            this.AddLabel("Volume (0 loudest)", 3, 90);
            this.tbVolume = new TrackBar();
            this.tbVolume.Location = new System.Drawing.Point(110, 88);
            this.tbVolume.Width = 185;
            this.tbVolume.Maximum = 255;
            this.tbVolume.TickFrequency = 16;
            this.tbVolume.Scroll += new EventHandler(this.tbVolume_Scroll);
            this.Controls.Add(this.tbVolume);
            this.ClientSize = new System.Drawing.Size(300, 135);
            this.Name = "FormMP3Trigger";
        }
    }
}
