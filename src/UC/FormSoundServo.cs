/*
 * A timer whose interval follows SoundServoPollTime reads the microphone level and turns it into a
 * fraction scaled by SoundServoScalar. ServoPosition maps that fraction to a position, which is
 * sent only when it differs from the board's current position for ServoPort. The controls write
 * straight into the configuration, and the poll box also changes the timer interval at once. The
 * timer starts when a configuration is loaded and is disposed when the form closes.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Config.v1;

    /// <summary>
    /// Every SoundServoPollTime ms the microphone level (0-100) × SoundServoScalar, as a fraction of
    /// the range, moves ServoPort between ServoMin and ServoMax (inverted when set).
    /// </summary>
    public class FormSoundServo : FormMaster
    {
        private ComboBox cbBoard;
        private ComboBox cbPort;
        private NumericUpDown nudMin;
        private NumericUpDown nudMax;
        private NumericUpDown nudScalar;
        private NumericUpDown nudPoll;
        private CheckBox cbInvert;
        private Label lblLevel;
        private Timer timer;

        public FormSoundServo(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            int level = Microphone.Level;
            // Level 50 with scalar 1.0 gives a fraction of 0.5; with scalar 2.0 it gives 1.0.
            int position = ServoPosition(level / 100.0 * this._cf.SoundServoScalar, this._cf.ServoMin, this._cf.ServoMax, this._cf.ServoInvertDirection);
            this.lblLevel.Text = string.Format("Level {0} dB, position {1}", level, position);
            // Skipping an unchanged position keeps steady input from resending the same command
            // each tick.
            if (position != this.EZB.Servo.GetServoPosition(this._cf.ServoPort))
                this.EZB.Servo.SetServoPosition(this._cf.ServoPort, position);
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.SoundServo;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.cbBoard.SelectedIndex = cf.EZBIndex;
            this.cbPort.SelectedItem = cf.ServoPort;
            this.nudMin.Value = cf.ServoMin;
            this.nudMax.Value = cf.ServoMax;
            this.nudScalar.Value = (decimal)cf.SoundServoScalar;
            this.nudPoll.Value = cf.SoundServoPollTime;
            this.cbInvert.Checked = cf.ServoInvertDirection;
            this.timer.Start();
        }

        private void InitializeComponent()
        {
            this.AddLabel("Board", 3, 3);
            this.cbBoard = this.AddBoardCombo(45, 3);
            this.AddLabel("Servo", 95, 3);
            this.cbPort = this.AddCombo(135, 3, 65, Enum.GetValues(typeof(Servo.ServoPortEnum)), delegate { this._cf.ServoPort = (Servo.ServoPortEnum)this.cbPort.SelectedItem; });
            this.cbInvert = this.AddCheck("Invert", 210, 3, delegate { this._cf.ServoInvertDirection = this.cbInvert.Checked; });
            this.AddLabel("Min", 3, 31);
            this.nudMin = this.AddNumber(45, 31, Servo.SERVO_MIN, Servo.SERVO_MAX, delegate { this._cf.ServoMin = (int)this.nudMin.Value; });
            this.AddLabel("Max", 115, 31);
            this.nudMax = this.AddNumber(150, 31, Servo.SERVO_MIN, Servo.SERVO_MAX, delegate { this._cf.ServoMax = (int)this.nudMax.Value; });
            this.AddLabel("Scalar", 3, 59);
            this.nudScalar = this.AddNumber(45, 59, 0, 100, delegate { this._cf.SoundServoScalar = (float)this.nudScalar.Value; });
            this.nudScalar.DecimalPlaces = 2;
            this.nudScalar.Increment = 0.1M;
            this.AddLabel("Poll ms", 115, 59);
            this.nudPoll = this.AddNumber(165, 59, 10, 10000, delegate { this._cf.SoundServoPollTime = (int)this.nudPoll.Value; this.timer.Interval = this._cf.SoundServoPollTime; });
            this.lblLevel = this.AddLabel(string.Empty, 3, 87);
            this.timer = new Timer();
            this.timer.Interval = this._cf.SoundServoPollTime;
            this.timer.Tick += new EventHandler(this.timer_Tick);
            this.ClientSize = new System.Drawing.Size(280, 110);
            this.Name = "FormSoundServo";
            this.FormClosed += delegate { this.timer.Dispose(); };
        }
    }
}
