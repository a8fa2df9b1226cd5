/*
 * Runs EZ-Script text against one EZ-B board. A script is first checked by SyntaxCheck, then
 * turned into Command objects by PreProcessor, and run reads them in order and keeps a position, a
 * single Goto return point and a debug flag. execute maps each hardware command to calls on the
 * board. Each run owns a ManualResetEvent in _runs. Every wait goes through pause, which waits on
 * that event, so Stop wakes a waiting script at once and ends it through StoppedException. Scripts
 * may run on several threads at a time; _runs is guarded by its own lock, and the shared Random by
 * a lock in random.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using EZ_B;

namespace EZ_Builder.Script
{
    /// <summary>
    /// Runs scripts on one board. A script is checked with SyntaxCheck first and runs only when it
    /// has no error. Stop ends every script this executor is running, waits included.
    /// </summary>
    public class Executor
    {
        public delegate void OnLogHandler(Executor sender, string message);
        public delegate void OnDoneHandler(Executor sender, string error);

        /// <summary>Progress, debug and reported values, one line each; raised on the script's thread.</summary>
        public event OnLogHandler OnLog;
        /// <summary>Raised when a script started with StartScriptASync ends; error is empty when it ran to its end or was stopped.</summary>
        public event OnDoneHandler OnDone;

        /// <summary>
        /// The board every command of this executor talks to; fixed by the constructor.
        /// </summary>
        public EZB EZB { get; private set; }

        /// <summary>Each script starts with DebugOn when set: every command is logged as it runs.</summary>
        public bool Debug;

        /// <summary>Milliseconds between two reads of an input while a wait command waits.</summary>
        const int POLL_INTERVAL = 50;

        /// <summary>
        /// One stop event per script now running. IsRunning is true while it holds any, and Stop
        /// sets them all.
        /// </summary>
        readonly List<ManualResetEvent> _runs = new List<ManualResetEvent>();
        /// <summary>
        /// The address from the last I2CWrite, which I2CRead uses. It is shared by all scripts of
        /// this executor and is 0 before any write.
        /// </summary>
        byte _i2cAddress;

        public bool IsRunning
        {
            get
            {
                lock (this._runs)
                    return this._runs.Count > 0;
            }
        }

        public Executor(EZB ezb)
        {
            this.EZB = ezb;
        }

        /// <summary>Checks the script, then runs it on a background thread and returns at once.</summary>
        public void StartScriptASync(string script)
        {
            // A script with errors never starts; its errors reach the caller through OnDone,
            // raised on the calling thread before this method returns.
            string error = SyntaxCheck.GetScriptErrors(script);
            if (error != string.Empty)
            {
                this.OnDone?.Invoke(this, error);
                return;
            }

            // Registered before the thread starts, so IsRunning is already true on return and a
            // Stop right after reaches this run.
            ManualResetEvent stop = this.begin();
            Thread t = new Thread(() =>
            {
                string result = this.run(PreProcessor.GetCommands(script), stop);
                // Removed before OnDone, so a handler sees IsRunning false unless other scripts
                // still run.
                this.end(stop);
                this.OnDone?.Invoke(this, result);
            });
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>Checks and runs the script on the calling thread; returns the error text, empty when none.</summary>
        public string ExecuteScript(string script)
        {
            string error = SyntaxCheck.GetScriptErrors(script);
            if (error != string.Empty)
                return error;

            ManualResetEvent stop = this.begin();
            try
            {
                return this.run(PreProcessor.GetCommands(script), stop);
            }
            finally
            {
                // The finally also removes the event when GetCommands throws.
                this.end(stop);
            }
        }

        /// <summary>Ends every running script of this executor at its current command.</summary>
        public void Stop()
        {
            // A script started after this call gets a fresh event and is not stopped.
            lock (this._runs)
                foreach (ManualResetEvent e in this._runs)
                    e.Set();
        }

        private ManualResetEvent begin()
        {
            ManualResetEvent stop = new ManualResetEvent(false);
            lock (this._runs)
                this._runs.Add(stop);
            return stop;
        }

        private void end(ManualResetEvent stop)
        {
            lock (this._runs)
                this._runs.Remove(stop);
        }

        private void log(string message)
        {
            this.OnLog?.Invoke(this, message);
        }

        /// <summary>
        /// Thrown only by pause and caught only in run, where it ends the script quietly.
        /// </summary>
        class StoppedException : Exception
        {
        }

        /// <summary>Runs the commands in order; returns the runtime error text, empty when it ended or was stopped.</summary>
        private string run(Command[] commands, ManualResetEvent stop)
        {
            // A local copy, so DebugOn and DebugOff change only this run and not the Debug field.
            bool debug = this.Debug;
            // The line after the last Goto; -1 when there is none (then Return ends the script).
            int returnTo = -1;
            // Index of the next command. It is advanced before the command runs, so commands[i -
            // 1] is always the current one.
            int i = 0;
            try
            {
                while (i < commands.Length)
                {
                    // WaitOne(0) only tests the event, so Stop also ends a script between two
                    // commands that do not wait.
                    if (stop.WaitOne(0))
                        return string.Empty;

                    Command c = commands[i];
                    i++;
                    if (debug)
                        this.log(string.Format("{0}: {1}", c.LineNumber, c.Text));

                    switch (c.CommandEnum)
                    {
                        case CommandEnum.If:
                            if (!this.ifTrue(c.Params))
                                i++;
                            break;
                        case CommandEnum.Goto:
                            // i already points past the Goto, so Return resumes on the line after
                            // it. Only one return point is kept, so a Goto inside a jump
                            // overwrites it.
                            returnTo = i;
                            // When the label is missing, the ArgumentException leaves i past the
                            // Goto and the error names the Goto's line.
                            i = findLabel(commands, Helper.Unquote(c.Params[0]));
                            break;
                        case CommandEnum.Return:
                            // Return with no pending Goto ends the script like reaching its end.
                            if (returnTo < 0)
                                return string.Empty;
                            i = returnTo;
                            // Cleared so a second Return without a new Goto ends the script.
                            returnTo = -1;
                            break;
                        case CommandEnum.DebugOn:
                            debug = true;
                            break;
                        case CommandEnum.DebugOff:
                            debug = false;
                            break;
                        default:
                            this.execute(c, stop);
                            break;
                    }
                }
            }
            catch (StoppedException)
            {
            }
            catch (Exception ex)
            {
                // Errors thrown through reflection arrive wrapped, so the message of the inner
                // exception is reported.
                if (ex is System.Reflection.TargetInvocationException && ex.InnerException != null)
                    ex = ex.InnerException;
                string error = string.Format("Error on line {0}: {1}", commands[i - 1].LineNumber, ex.Message);
                this.log(error);
                return error;
            }
            return string.Empty;
        }

        private static int findLabel(Command[] commands, string label)
        {
            // Returns the index after the first matching label, so the Label command itself is
            // never run. The match ignores case and needs a label with exactly one parameter.
            for (int i = 0; i < commands.Length; i++)
                if (commands[i].CommandEnum == CommandEnum.Label && commands[i].Params.Count == 1 && string.Equals(commands[i].Params[0], label, StringComparison.OrdinalIgnoreCase))
                    return i + 1;
            throw new ArgumentException("The label " + label + " does not exist");
        }

        private bool ifTrue(List<string> p)
        {
            int value;
            // p[0] picks the input kind, p[1] its port, p[2] the comparison and p[3] the number.
            // Any kind other than ADC or digital reads a servo position.
            switch (Helper.GetIfConditions(p[0]))
            {
                case Helper.IfConditions.Adc:
                    value = this.EZB.ADC.GetADCValue(Helper.GetADCPort(p[1]));
                    break;
                case Helper.IfConditions.Digital:
                    // A digital input compares as 1 for on and 0 for off, so "on" is tested as
                    // equal to 1.
                    value = this.EZB.Digital.GetDigitalPort(Helper.GetDigitalPort(p[1])) ? 1 : 0;
                    break;
                default:
                    value = this.EZB.Servo.GetServoPosition(Helper.GetServoPort(p[1]));
                    break;
            }
            int other = Helper.GetInteger(p[3]);
            switch (Helper.GetIfConditionCompare(p[2]))
            {
                case Helper.IfConditionCompare.Equal: return value == other;
                case Helper.IfConditionCompare.NotEqual: return value != other;
                case Helper.IfConditionCompare.Less: return value < other;
                case Helper.IfConditionCompare.LessOrEqual: return value <= other;
                case Helper.IfConditionCompare.Greater: return value > other;
                // Any comparison not matched above is taken as greater or equal.
                default: return value >= other;
            }
        }

        /// <summary>Waits ms milliseconds; throws StoppedException at once when the script is stopped.</summary>
        private static void pause(ManualResetEvent stop, int ms)
        {
            // WaitOne returns true when the event is set before ms elapse, so a stop ends the wait
            // early instead of after the full time.
            if (stop.WaitOne(ms))
                throw new StoppedException();
        }

        /// <summary>Reads the input until done says so.</summary>
        private void waitFor(ManualResetEvent stop, Func<bool> done)
        {
            // The condition is tested before the first pause, so a wait that is already met
            // returns at once. A stop is noticed within one POLL_INTERVAL.
            while (!done())
                pause(stop, POLL_INTERVAL);
        }

        /// <summary>higher, lower or equals against a value.</summary>
        private static bool compare(string how, int value, int other)
        {
            switch (Helper.GetHigherLowerEquals(how))
            {
                case "higher": return value > other;
                case "lower": return value < other;
                // Any word other than higher or lower means equal.
                default: return value == other;
            }
        }

        private static int random(int low, int high)
        {
            // Random is not thread-safe, so calls from several script threads are serialised. Next
            // excludes its upper bound, hence the +1. Min and Max let the bounds come in either
            // order: random(10, 5) calls Next(5, 11) and gives 5 to 10.
            lock (_random)
                return _random.Next(Math.Min(low, high), Math.Max(low, high) + 1);
        }

        /// <summary>Hex (0x..), 'c', "string" or decimal items, as SyntaxCheck accepts them, from index start.</summary>
        private static byte[] getBytes(List<string> p, int start)
        {
            List<byte> bytes = new List<byte>();
            for (int i = start; i < p.Count; i++)
            {
                string s = p[i];
                // Examples: "0x1F" gives 31, 'A' gives that character's code, "hi" in quotes gives
                // two ASCII bytes and 200 gives 200. A decimal above 255 makes byte.Parse throw,
                // which run reports as an error on this line.
                if (s.StartsWith("0x"))
                    bytes.Add(byte.Parse(s.Replace("0x", ""), NumberStyles.HexNumber));
                else if (s.StartsWith("'") && s.EndsWith("'"))
                    bytes.Add(Convert.ToByte(s.Replace("'", "")[0]));
                else if (s.StartsWith("\"") && s.EndsWith("\""))
                    bytes.AddRange(Encoding.ASCII.GetBytes(s.Substring(1, Math.Max(0, s.Length - 2))));
                else
                    bytes.Add(byte.Parse(s));
            }
            return bytes.ToArray();
        }

        /// <summary>Moves in the direction; with a time given, stops after that many milliseconds.</summary>
        private void move(Movement.MovementDirectionEnum direction, byte speed, List<string> p, ManualResetEvent stop)
        {
            // With no time given the robot keeps moving after this command.
            this.EZB.Movement.Go(direction, speed);
            if (p.Count == 0)
                return;
            try
            {
                // A stop during the wait throws, and the finally still stops the robot before the
                // script ends.
                pause(stop, Helper.GetInteger(p[0]));
            }
            finally
            {
                this.EZB.Movement.GoStop();
            }
        }

        /// <summary>ControlCommand: the open main window sends the command to the window of that title, on its own thread.</summary>
        private static void controlCommand(string window, Constants.WindowControlCommands command)
        {
            FormMain main = null;
            // If more than one main window is open, the last one found is used.
            foreach (Form f in Application.OpenForms)
                if (f is FormMain)
                    main = (FormMain)f;
            if (main == null)
                throw new InvalidOperationException("The main window is not open");

            Action send = () => main.SendFormCommand(window, command);
            // Invoke runs the command on the window's UI thread and blocks the script until it has
            // run.
            if (main.InvokeRequired)
                main.Invoke(send);
            else
                send();
        }

        private void execute(Command c, ManualResetEvent stop)
        {
            List<string> p = c.Params;
            EZB ezb = this.EZB;
            switch (c.CommandEnum)
            {
                case CommandEnum.Sleep:
                    pause(stop, Helper.GetInteger(p[0]));
                    break;
                case CommandEnum.SleepRandom:
                    pause(stop, random(Helper.GetInteger(p[0]), Helper.GetInteger(p[1])));
                    break;
                case CommandEnum.Servo:
                    ezb.Servo.SetServoPosition(Helper.GetServoPort(p[0]), Helper.GetInteger(p[1]));
                    break;
                case CommandEnum.ServoSpeed:
                    ezb.Servo.SetServoSpeed(Helper.GetServoPort(p[0]), Helper.GetInteger(p[1]));
                    break;
                case CommandEnum.ServoSpeedRandom:
                    ezb.Servo.SetServoSpeed(Helper.GetServoPort(p[0]), random(Helper.GetInteger(p[1]), Helper.GetInteger(p[2])));
                    break;
                case CommandEnum.ServoUp:
                case CommandEnum.ServoDown:
                    {
                        Servo.ServoPortEnum port = Helper.GetServoPort(p[0]);
                        // The sign turns ServoDown into a negative step. Example: ServoUp from 50
                        // by 10 sets 60; a result outside SERVO_MIN to SERVO_MAX is clamped to
                        // that end.
                        int step = Helper.GetInteger(p[1]) * (c.CommandEnum == CommandEnum.ServoUp ? 1 : -1);
                        ezb.Servo.SetServoPosition(port, Math.Max(Servo.SERVO_MIN, Math.Min(Servo.SERVO_MAX, ezb.Servo.GetServoPosition(port) + step)));
                    }
                    break;
                case CommandEnum.ServoRandom:
                    ezb.Servo.SetServoPosition(Helper.GetServoPort(p[0]), random(Helper.GetInteger(p[1]), Helper.GetInteger(p[2])));
                    break;
                case CommandEnum.Release:
                    ezb.Servo.ReleaseServo(Helper.GetServoPort(p[0]));
                    break;
                case CommandEnum.ReleaseAll:
                    ezb.Servo.ReleaseAllServos();
                    break;
                case CommandEnum.Servo_Wait:
                    {
                        Servo.ServoPortEnum port = Helper.GetServoPort(p[0]);
                        int value = Helper.GetInteger(p[2]);
                        // The servo's position is re-read every poll; p[1] says higher, lower or
                        // equal to p[2].
                        this.waitFor(stop, () => compare(p[1], ezb.Servo.GetServoPosition(port), value));
                    }
                    break;
                case CommandEnum.WaitForServoMove:
                    {
                        Servo.ServoPortEnum port = Helper.GetServoPort(p[0]);
                        // Waits until the reported position differs from the one read now,
                        // whichever way it moves.
                        int start = ezb.Servo.GetServoPosition(port);
                        this.waitFor(stop, () => ezb.Servo.GetServoPosition(port) != start);
                    }
                    break;
                case CommandEnum.PWM:
                    ezb.PWM.SetPWM(Helper.GetDigitalPort(p[0]), Helper.GetInteger(p[1]));
                    break;
                case CommandEnum.Move:
                    {
                        // A modified (continuous) servo: the ends of the range turn it, the middle stops it.
                        Movement.MovementDirectionEnum d = Helper.GetMovementDirection(p[1]);
                        // Stop maps to (SERVO_MAX - SERVO_MIN) / 2, Forward and Right to
                        // SERVO_MAX, and every other direction to SERVO_MIN.
                        int position = d == Movement.MovementDirectionEnum.Stop ? (Servo.SERVO_MAX - Servo.SERVO_MIN) / 2
                            : d == Movement.MovementDirectionEnum.Forward || d == Movement.MovementDirectionEnum.Right ? Servo.SERVO_MAX : Servo.SERVO_MIN;
                        ezb.Servo.SetServoPosition(Helper.GetServoPort(p[0]), position);
                    }
                    break;
                case CommandEnum.Set:
                    ezb.Digital.SetDigitalPort(Helper.GetDigitalPort(p[0]), Helper.GetOnOff(p[1]));
                    break;
                case CommandEnum.ToggleDigital:
                    {
                        Digital.DigitalPortEnum port = Helper.GetDigitalPort(p[0]);
                        // Flips the state the port was last set to as an output, not the level
                        // read as an input.
                        ezb.Digital.SetDigitalPort(port, !ezb.Digital.GetDigitalPortOutput(port));
                    }
                    break;
                case CommandEnum.Digital_Wait:
                    {
                        Digital.DigitalPortEnum port = Helper.GetDigitalPort(p[0]);
                        bool on = Helper.GetOnOff(p[1]);
                        // Waits until the input reads the wanted state.
                        this.waitFor(stop, () => ezb.Digital.GetDigitalPort(port) == on);
                    }
                    break;
                case CommandEnum.ADC_Wait:
                    {
                        ADC.ADCPortEnum port = Helper.GetADCPort(p[0]);
                        int value = Helper.GetInteger(p[2]);
                        this.waitFor(stop, () => compare(p[1], ezb.ADC.GetADCValue(port), value));
                    }
                    break;
                case CommandEnum.ADC_Wait_Between:
                    {
                        ADC.ADCPortEnum port = Helper.GetADCPort(p[0]);
                        int low = Helper.GetInteger(p[1]), high = Helper.GetInteger(p[2]);
                        // Both bounds count as inside the range.
                        this.waitFor(stop, () => ezb.ADC.GetADCValue(port) >= low && ezb.ADC.GetADCValue(port) <= high);
                    }
                    break;
                case CommandEnum.Ping_Wait:
                    {
                        Digital.DigitalPortEnum trigger = Helper.GetDigitalPort(p[0]), echo = Helper.GetDigitalPort(p[1]);
                        int value = Helper.GetInteger(p[3]);
                        // p[0] is the trigger port, p[1] the echo port, p[2] the comparison and
                        // p[3] the distance value.
                        this.waitFor(stop, () => compare(p[2], ezb.HC_SR04.GetValue(trigger, echo), value));
                    }
                    break;
                case CommandEnum.Forward:
                case CommandEnum.Reverse:
                    // Without a speed parameter, Forward and Reverse use MAX_SPEED. Unlike the
                    // commands below, they never stop by themselves.
                    ezb.Movement.Go(c.CommandEnum == CommandEnum.Forward ? Movement.MovementDirectionEnum.Forward : Movement.MovementDirectionEnum.Reverse,
                        p.Count == 0 ? Movement.MAX_SPEED : Helper.GetMovementSpeed(p[0]));
                    break;
                case CommandEnum.Stop:
                    ezb.Movement.GoStop();
                    break;
                case CommandEnum.Left:
                case CommandEnum.Right:
                case CommandEnum.Up:
                case CommandEnum.Down:
                case CommandEnum.RollLeft:
                case CommandEnum.RollRight:
                case CommandEnum.TakeOff:
                case CommandEnum.Land:
                    // Turns the command's name into the direction of the same name, so each of
                    // these must exist in MovementDirectionEnum or Enum.Parse throws and the
                    // script ends with an error. An optional p[0] is a time in milliseconds.
                    this.move((Movement.MovementDirectionEnum)Enum.Parse(typeof(Movement.MovementDirectionEnum), c.CommandEnum.ToString()), Movement.MAX_SPEED, p, stop);
                    break;
                case CommandEnum.Movement_Wait:
                    {
                        Movement.MovementDirectionEnum d = Helper.GetMovementDirection(p[0]);
                        this.waitFor(stop, () => ezb.Movement.CurrentDirection == d);
                    }
                    break;
                case CommandEnum.Sound_Random:
                    PlayRandomNotes(ezb, Helper.GetDigitalPort(p[0]), Helper.GetInteger(p[1]), Helper.GetInteger(p[2]));
                    break;
                case CommandEnum.Sound_Note:
                    // The parameters are port, length, note, while PlayNote takes port, note,
                    // length.
                    ezb.Tone.PlayNote(Helper.GetDigitalPort(p[0]), Helper.GetNote(p[2]), Helper.GetInteger(p[1]));
                    break;
                case CommandEnum.Say:
                    Speech.Say(Helper.Unquote(p[0]));
                    break;
                case CommandEnum.SendSerial:
                    ezb.Uart.SendSerial(Helper.GetDigitalPort(p[0]), Helper.GetBaudRate(p[1]), getBytes(p, 2));
                    break;
                case CommandEnum.I2CWrite:
                    {
                        // The first byte is the device address and the rest the data, so at least
                        // one item is needed.
                        byte[] bytes = getBytes(p, 0);
                        this._i2cAddress = bytes[0];
                        byte[] data = new byte[bytes.Length - 1];
                        Array.Copy(bytes, 1, data, 0, data.Length);
                        ezb.I2C.Write(this._i2cAddress, data);
                    }
                    break;
                case CommandEnum.I2CRead:
                    // Reads from the device that the last I2CWrite addressed.
                    this.log(string.Format("I2C {0}: {1}", this._i2cAddress, BitConverter.ToString(ezb.I2C.Read(this._i2cAddress, Helper.GetInteger(p[1]))).Replace("-", " ")));
                    break;
                case CommandEnum.I2CStart:
                    ezb.I2C.Start();
                    break;
                case CommandEnum.I2CRestart:
                    ezb.I2C.Restart();
                    break;
                case CommandEnum.I2CStop:
                    ezb.I2C.Stop();
                    break;
                case CommandEnum.I2CPoll:
                    ezb.I2C.Poll();
                    break;
                case CommandEnum.WaitUntilTime:
                    {
                        int hour = Helper.GetInteger(p[0]), minute = Helper.GetInteger(p[1]);
                        // Compares with local time, so a run started just after that minute waits
                        // until it next comes round.
                        this.waitFor(stop, () => DateTime.Now.Hour == hour && DateTime.Now.Minute == minute);
                    }
                    break;
                case CommandEnum.MP3TriggerPlayTrack:
                    MP3Trigger.PlayTrack(ezb, Helper.GetDigitalPort(p[0]), Helper.GetBaudRate(p[1]), Helper.GetInteger(p[2]));
                    break;
                case CommandEnum.MP3TriggerPlayRandomTrack:
                    MP3Trigger.PlayTrack(ezb, Helper.GetDigitalPort(p[0]), Helper.GetBaudRate(p[1]), random(Helper.GetInteger(p[2]), Helper.GetInteger(p[3])));
                    break;
                case CommandEnum.MP3TriggerNext:
                    MP3Trigger.Next(ezb, Helper.GetDigitalPort(p[0]), Helper.GetBaudRate(p[1]));
                    break;
                case CommandEnum.MP3TriggerPrev:
                    MP3Trigger.Prev(ezb, Helper.GetDigitalPort(p[0]), Helper.GetBaudRate(p[1]));
                    break;
                case CommandEnum.MP3TriggerStop:
                    MP3Trigger.Stop(ezb, Helper.GetDigitalPort(p[0]), Helper.GetBaudRate(p[1]));
                    break;
                case CommandEnum.ControlCommand:
                    controlCommand(p[0], Helper.GetWindowControlCommand(p[1]));
                    break;
                case CommandEnum.GetADC:
                    {
                        ADC.ADCPortEnum port = Helper.GetADCPort(p[0]);
                        this.log(string.Format("{0}: {1}", port, ezb.ADC.GetADCValue(port)));
                    }
                    break;
                case CommandEnum.GetDigital:
                    {
                        Digital.DigitalPortEnum port = Helper.GetDigitalPort(p[0]);
                        this.log(string.Format("{0}: {1}", port, ezb.Digital.GetDigitalPort(port) ? "on" : "off"));
                    }
                    break;
                case CommandEnum.GetPing:
                    {
                        Digital.DigitalPortEnum trigger = Helper.GetDigitalPort(p[0]);
                        this.log(string.Format("Ping {0}: {1}", trigger, ezb.HC_SR04.GetValue(trigger, Helper.GetDigitalPort(p[1]))));
                    }
                    break;
            }
        }

        /// <summary>
        /// Shared by every executor and every script thread.
        /// </summary>
        static readonly Random _random = new Random();

        /// <summary>Plays count random notes of noteLength ms each on a speaker on the digital port.</summary>
        public static void PlayRandomNotes(EZB ezb, Digital.DigitalPortEnum digitalPort, int noteLength, int count)
        {
            // Each note is picked uniformly from all NotesEnum values; a count of 0 or less plays
            // nothing.
            Array notes = Enum.GetValues(typeof(Tone.NotesEnum));
            for (int i = 0; i < count; i++)
                ezb.Tone.PlayNote(digitalPort, (Tone.NotesEnum)notes.GetValue(_random.Next(notes.Length)), noteLength);
        }
    }
}
