/*
 * Checks robot script text before it runs and offers completion tips while the user types.
 * GetCommandHelp matches the typed text against a fixed list of command signatures.
 * GetScriptErrors parses the script into Command objects through PreProcessor.GetCommands and
 * sends each one by its CommandEnum to a private verify method. Each verify method returns an
 * empty string when the command is valid, or a message when it is not. The verify methods first
 * check the parameter count and then pass each parameter to a Helper parser inside a try/catch,
 * where any exception means the parameter is invalid. Nothing is stored between calls; only the
 * Goto check looks beyond its own command, at the whole parsed script.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using System.Speech.Synthesis;

namespace EZ_Builder.Script
{
    /// <summary>
    /// Stateless static class. Every verify method returns a string: empty means the command
    /// passed, and anything else is the text shown to the user. Callers rely on this convention
    /// when they compare the result with string.Empty.
    /// </summary>
    public class SyntaxCheck
    {
        /// <summary>
        /// Returns the signatures whose lowercase form starts with the lowercase typed text, in the
        /// order they appear in the array. For example, "serv" returns seven entries: Servo,
        /// ServoSpeed, ServoSpeedRandom, ServoUp, ServoDown, ServoRandom and Servo_Wait.
        /// WaitForServoMove does not match, because the test is a prefix match, not a substring
        /// match.
        /// </summary>
        public static string[] GetCommandHelp(string line)
        {
            // These strings are display text only. The bracketed alternatives and parameter names
            // are hints and are never parsed, and GetScriptErrors does not read this list. "If "
            // and "Goto " keep a trailing space, so "if" matches "If " but "if x" does not. The
            // array is rebuilt on every call.
            string[] commands = new string[] 
            {
                "Sleep( milliseconds )", "SleepRandom( lowMilliSeconds, highMilliseconds )", "Servo( servoPort, position )", 
                "PWM( digitalPort, speed )", "ServoSpeed( servoPort, speed )", "ServoSpeedRandom( servoPort, speedMin, speedMax )",
                "ServoUp( servoPort, count )", "ServoDown( servoPort, count )", "ServoRandom( servoPort, lowPos, highPos )", 
                "Move( servoPort, [forward/stop/reverse/left/right] )", "Set( digitalPort, [on/off] )", "ToggleDigital( digitalPort )",
                "Digital_Wait( digitalPort, [on/off] )", "ADC_Wait( adcPort, [higher/lower], value )","ADC_Wait_Between( adcPort, low, high )",
                "Movement_Wait( [forward/reverse/stop/left/right] )","Servo_Wait( servoPort, [higher/lower/equals], value )",
                "WaitForServoMove( servoPort )", "Ping_Wait( triggerPort, echoPort, [higher/lower], distance)","Forward( [fastest/fast/slow/slowest] )",
                "Reverse(  [fastest/fast/slow/slowest] )", "Stop()", "Left( [milliSeconds] )", "Right( [milliSeconds] )", 
                "Up( [milliSeconds] )", "Down( [milliSeconds] )","RollLeft( [milliSeconds] )", "RollRight( [milliSeconds] )",
                "Land()", "TakeOff()", "Sound_Random( digitalPort, noteLength, numberOfNotes )", "Sound_Note( digitalPort, noteLength, note )",
                "Say(\"text to speak\")", "SendSerial( digitalPort, baudRate, data, ...)", 
                "I2CWrite( deviceAddress, hex data, ... )", "I2CRead( ack, bytes to expect )", "I2CStart()", "I2CRestart()","I2CStop()","I2CPoll()",
                "WaitUntilTime( hour, minute )",
                "MP3TriggerPlayTrack( digitalPort, baud, trackNumber )",
                "MP3TriggerNext( digitalPort, baud )",
                "MP3TriggerPrev( digitalPort, baud )",
                "MP3TriggerStop( digitalPort, baud )",
                "MP3TriggerPlayRandomTrack( digitalPort, baud, lowTrackNumber, highTrackNumber )",
                "ControlCommand( windowName, controlCommand )",
                "Release( digitalPort )",
                "ReleaseAll()",
                "If ", "Goto ", ":Label", "Return",
                "GetADC", "GetDigital", "GetPing"
            };

            List<string> tips = new List<string>();

            // Every string starts with the empty string, so without this early return an empty
            // line would return the entire list instead of no tips.
            if (line == string.Empty)
                return tips.ToArray();

            foreach (string command in commands)
            {
                // Both sides are lowercased, so matching ignores case. For example, "mp3" returns
                // all five MP3Trigger entries, and "Say" returns the Say entry shown with its
                // quoted-text example.
                if (command.ToLower().StartsWith(line.ToLower()))
                    tips.Add(command);
            }

            return tips.ToArray();
        }

        /// <summary>
        /// Reports only the first error found, scanning commands in parsed order. A script in which
        /// every command passes returns an empty string, which callers can treat as "no errors".
        /// </summary>
        public static string GetScriptErrors(string script)
        {
            //Convert the multi-line script into a list of commands
            Command[] parsedScript = PreProcessor.GetCommands(script);

            // finalResult starts as empty so that a script with no errors, or with no commands at
            // all, returns an empty string.
            string result, finalResult = string.Empty;

            // The whole parsedScript array is also passed to verifyGoto, so a Goto may point at a
            // label that appears later in the script.
            foreach (Command command in parsedScript)
            {
                // Reset on each pass so that a result left over from the previous command cannot
                // be mistaken for an error on this one.
                result = string.Empty;
                // Dispatches on CommandEnum to the matching verifier. Stop has no verifier and
                // accepts any parameters. Any enum value without a branch here falls through to
                // "Unknown command", so a new command type needs its own branch or every use of it
                // will be rejected.
                if (command.CommandEnum == CommandEnum.Sleep)
                    result = verifySleep(command);
                else if (command.CommandEnum == CommandEnum.SleepRandom)
                    result = verifySleepRandom(command);
                else if (command.CommandEnum == CommandEnum.Servo)
                    result = verifyServo(command);
                else if (command.CommandEnum == CommandEnum.PWM)
                    result = verifyPWM(command);
                else if (command.CommandEnum == CommandEnum.ServoSpeed)
                    result = verifyServoSpeed(command);
                else if (command.CommandEnum == CommandEnum.ServoSpeedRandom)
                    result = verifyServoSpeedRandom(command);
                else if (command.CommandEnum == CommandEnum.ServoUp)
                    result = verifyServoUp(command);
                else if (command.CommandEnum == CommandEnum.ServoDown)
                    result = verifyServoDown(command);
                else if (command.CommandEnum == CommandEnum.ServoRandom)
                    result = verifyServoRandom(command);
                else if (command.CommandEnum == CommandEnum.Move)
                    result = verifyMove(command);
                else if (command.CommandEnum == CommandEnum.Set)
                    result = verifySet(command);
                else if (command.CommandEnum == CommandEnum.ToggleDigital)
                    result = verifyToggleDigital(command);
                else if (command.CommandEnum == CommandEnum.Digital_Wait)
                    result = verifyDigitalWait(command);
                else if (command.CommandEnum == CommandEnum.ADC_Wait_Between)
                    result = verifyADCWaitBetween(command);
                else if (command.CommandEnum == CommandEnum.ADC_Wait)
                    result = verifyADCWait(command);
                else if (command.CommandEnum == CommandEnum.Servo_Wait)
                    result = verifyServoWait(command);
                else if (command.CommandEnum == CommandEnum.WaitForServoMove)
                    result = verifyWaitForServoMove(command);
                else if (command.CommandEnum == CommandEnum.Ping_Wait)
                    result = verifyPingWait(command);
                else if (command.CommandEnum == CommandEnum.Movement_Wait)
                    result = verifyMovementWait(command);
                else if (command.CommandEnum == CommandEnum.Forward)
                    result = verifyForward(command);
                else if (command.CommandEnum == CommandEnum.Stop)
                    result = string.Empty;
                else if (command.CommandEnum == CommandEnum.Reverse)
                    result = verifyReverse(command);
                else if (command.CommandEnum == CommandEnum.Left)
                    result = verifyLeft(command);
                else if (command.CommandEnum == CommandEnum.Right)
                    result = verifyRight(command);
                else if (command.CommandEnum == CommandEnum.Up)
                    result = verifyUp(command);
                else if (command.CommandEnum == CommandEnum.Down)
                    result = verifyDown(command);
                else if (command.CommandEnum == CommandEnum.RollRight)
                    result = verifyRollRight(command);
                else if (command.CommandEnum == CommandEnum.RollLeft)
                    result = verifyRollLeft(command);
                else if (command.CommandEnum == CommandEnum.Land)
                    result = verifyLand(command);
                else if (command.CommandEnum == CommandEnum.TakeOff)
                    result = verifyTakeOff(command);
                else if (command.CommandEnum == CommandEnum.Sound_Random)
                    result = verifySoundRandom(command);
                else if (command.CommandEnum == CommandEnum.Sound_Note)
                    result = verifySoundNote(command);
                else if (command.CommandEnum == CommandEnum.Say)
                    result = verifySay(command);
                else if (command.CommandEnum == CommandEnum.SendSerial)
                    result = verifySendSerial(command);
                else if (command.CommandEnum == CommandEnum.I2CWrite)
                    result = verifyWriteI2C(command);
                else if (command.CommandEnum == CommandEnum.I2CRead) 
                    result = verifyReadI2C(command);
                else if (command.CommandEnum == CommandEnum.I2CPoll)
                    result = verifyPollI2C(command);
                else if (command.CommandEnum == CommandEnum.I2CStart)
                    result = verifyStartI2C(command);
                else if (command.CommandEnum == CommandEnum.I2CRestart)
                    result = verifyRestartI2C(command);
                else if (command.CommandEnum == CommandEnum.I2CStop)
                    result = verifyStopI2C(command);
                else if (command.CommandEnum == CommandEnum.WaitUntilTime)
                    result = verifyWaitUntilTime(command);
                else if (command.CommandEnum == CommandEnum.MP3TriggerPlayTrack)
                    result = verifyMP3TriggerPlayTrack(command);
                else if (command.CommandEnum == CommandEnum.MP3TriggerNext)
                    result = verifyMP3TriggerNext(command);
                else if (command.CommandEnum == CommandEnum.MP3TriggerPrev)
                    result = verifyMP3TriggerPrev(command);
                else if (command.CommandEnum == CommandEnum.MP3TriggerStop)
                    result = verifyMP3TriggerStop(command);
                else if (command.CommandEnum == CommandEnum.MP3TriggerPlayRandomTrack)
                    result = verifyMP3TriggerPlayRandomTrack(command);
                else if (command.CommandEnum == CommandEnum.ControlCommand)
                    result = verifyControlCommand(command);
                else if (command.CommandEnum == CommandEnum.Release)
                    result = verifyRelease(command);
                else if (command.CommandEnum == CommandEnum.ReleaseAll)
                    result = verifyReleaseAll(command);
                else if (command.CommandEnum == CommandEnum.If)
                    result = verifyIf(command);
                else if (command.CommandEnum == CommandEnum.Label)
                    result = verifyLabel(command);
                else if (command.CommandEnum == CommandEnum.Goto)
                    result = verifyGoto(command, parsedScript);
                else if (command.CommandEnum == CommandEnum.Return)
                    result = verifyReturn(command);
                else if (command.CommandEnum == CommandEnum.DebugOn)
                    result = verifyDebugOn(command);
                else if (command.CommandEnum == CommandEnum.DebugOff)
                    result = verifyDebugOff(command);
                else if (command.CommandEnum == CommandEnum.GetADC)
                    result = verifyGetADC(command);
                else if (command.CommandEnum == CommandEnum.GetDigital)
                    result = verifyGetDigital(command);
                else if (command.CommandEnum == CommandEnum.GetPing)
                    result = verifyGetPing(command);
                else
                    result = "Unknown command";

                // A non-empty result is the first error. Any later errors in the script are not
                // reported until this one is corrected.
                if (result != string.Empty)
                {
                    if (parsedScript.Length > 1)
                        finalResult = string.Format("Syntax Error on line {0}: {1}", command.LineNumber, result);
                    else
                        finalResult = string.Format("Syntax Error: {0}", result);

                    //We found our syntax error. Exit the loop.
                    break;
                }
            }

            return finalResult;
        }

        /// <summary>
        /// Sleep takes exactly one parameter, which must pass GetNumberBetweenRange with the bounds
        /// 0 and 1000000.
        /// </summary>
        private static string verifySleep(Command command)
        {
            // The count is checked before any indexing, so Params[0] below is known to exist.
            if (command.Params.Count != 1)
                return string.Format("This command requires 1 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                // The returned number is thrown away. The call is made only for its exception,
                // which marks the parameter as invalid.
                Helper.GetNumberBetweenRange(command.Params[0], 0, 1000000);
            }
            catch
            {
                // The bare catch maps every failure, whether unparsable text or a value out of
                // range, to this one message.
                return "The parameter must be a number in milliseconds";
            }

            return string.Empty;
        }

        /// <summary>
        /// Both bounds are checked on their own against 0 to 360000, a smaller limit than Sleep
        /// uses. The two values are not compared with each other here.
        /// </summary>
        private static string verifySleepRandom(Command command)
        {
            if (command.Params.Count != 2)
                return string.Format("This command requires 2 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetNumberBetweenRange(command.Params[0], 0, 360000);
            }
            catch
            {
                return "The parameter must be a number in milliseconds";
            }
            // The second bound gets the same check and the same message as the first, so the
            // message does not say which of the two failed.
            try
            {
                Helper.GetNumberBetweenRange(command.Params[1], 0, 360000);
            }
            catch
            {
                return "The parameter must be a number in milliseconds";
            }
            return string.Empty;
        }

        /// <summary>
        /// The position must lie within the servo limits defined by EZ_B.Servo.
        /// </summary>
        private static string verifyServo(Command command)
        {
            // A wrong count returns before any port parsing, so Params[0] and Params[1] are safe
            // to index below.
            if (command.Params.Count != 2)
                return string.Format("This command requires 2 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                // GetServoPort is used only to see whether it throws. The port value it returns is
                // not needed for syntax checking.
                Helper.GetServoPort(command.Params[0]);
            }
            catch
            {
                return string.Format("{0} is not a valid servo port", command.Params[0]);
            }

            try
            {
                // The limits come from EZ_B.Servo, and the error message below formats the same
                // constants, so changing them updates both the check and the text.
                Helper.GetNumberBetweenRange(command.Params[1], 
                    EZ_B.Servo.SERVO_MIN, EZ_B.Servo.SERVO_MAX);
            }
            catch
            {
                return string.Format("{0} is not a valid range. Specify a number that represents the servo position between {1} and {2}", 
                    command.Params[1], EZ_B.Servo.SERVO_MIN, EZ_B.Servo.SERVO_MAX);
            }

            return string.Empty;
        }

        /// <summary>
        /// Needs a digital port and a speed within EZ_B.PWM.PWM_MIN to PWM_MAX. The message shows
        /// the same constants.
        /// </summary>
        private static string verifyPWM(Command command)
        {
            if (command.Params.Count != 2)
                return string.Format("This command requires 2 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetDigitalPort(command.Params[0]);
            }
            catch
            {
                return string.Format("{0} is not a valid digital port", command.Params[0]);
            }

            try
            {
                Helper.GetNumberBetweenRange(command.Params[1],
                    EZ_B.PWM.PWM_MIN, EZ_B.PWM.PWM_MAX);
            }
            catch
            {
                return string.Format("{0} is not a valid range. Specify a number that represents the speed between {1} and {2}",
                    command.Params[1], EZ_B.PWM.PWM_MIN, EZ_B.PWM.PWM_MAX);
            }

            return string.Empty;
        }


        /// <summary>
        /// SERVO_SPEED_FASTEST is passed as the lower bound and SERVO_SPEED_SLOWEST as the upper,
        /// so the numeric range runs from fastest to slowest.
        /// </summary>
        private static string verifyServoSpeed(Command command)
        {
            if (command.Params.Count != 2)
                return string.Format("This command requires 2 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetServoPort(command.Params[0]);
            }
            catch
            {
                return string.Format("{0} is not a valid servo port", command.Params[0]);
            }

            try
            {
                Helper.GetNumberBetweenRange(command.Params[1], 
                    EZ_B.Servo.SERVO_SPEED_FASTEST, EZ_B.Servo.SERVO_SPEED_SLOWEST);
            }
            catch
            {
                return string.Format("{0} is not a valid range. Specify a number that represents the servo position between {1} (fastest) and {2} (slowest)",
                    command.Params[1], EZ_B.Servo.SERVO_SPEED_FASTEST, EZ_B.Servo.SERVO_SPEED_SLOWEST);
            }

            return string.Empty;
        }

        /// <summary>
        /// The increment count is checked against the servo position limits SERVO_MIN to SERVO_MAX,
        /// not against a separate step limit.
        /// </summary>
        private static string verifyServoUp(Command command)
        {
            if (command.Params.Count != 2)
                return string.Format("This command requires 2 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetServoPort(command.Params[0]);
            }
            catch
            {
                return string.Format("{0} is not a valid servo port", command.Params[0]);
            }

            try
            {
                Helper.GetNumberBetweenRange(command.Params[1],
                    EZ_B.Servo.SERVO_MIN, EZ_B.Servo.SERVO_MAX);
            }
            catch
            {
                return string.Format("{0} is not a valid range. Specify a number that represents the value to increment between {1} and {2}",
                    command.Params[1], EZ_B.Servo.SERVO_MIN, EZ_B.Servo.SERVO_MAX);
            }

            return string.Empty;
        }

        /// <summary>
        /// Same rules as ServoUp, with a decrement count checked against the servo position limits.
        /// </summary>
        private static string verifyServoDown(Command command)
        {
            if (command.Params.Count != 2)
                return string.Format("This command requires 2 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetServoPort(command.Params[0]);
            }
            catch
            {
                return string.Format("{0} is not a valid servo port", command.Params[0]);
            }

            try
            {
                Helper.GetNumberBetweenRange(command.Params[1],
                    EZ_B.Servo.SERVO_MIN, EZ_B.Servo.SERVO_MAX);
            }
            catch
            {
                return string.Format("{0} is not a valid range. Specify a number that represents the value to decrement between {1} and {2}",
                    command.Params[1], EZ_B.Servo.SERVO_MIN, EZ_B.Servo.SERVO_MAX);
            }

            return string.Empty;
        }

        /// <summary>
        /// Three parameters: a servo port, then a low and a high position, each checked on its own
        /// against the servo position limits.
        /// </summary>
        private static string verifyServoRandom(Command command)
        {
            if (command.Params.Count != 3)
                return string.Format("This command requires 3 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetServoPort(command.Params[0]);
            }
            catch
            {
                return string.Format("{0} is not a valid servo port", command.Params[0]);
            }

            try
            {
                Helper.GetNumberBetweenRange(command.Params[1],
                    EZ_B.Servo.SERVO_MIN, EZ_B.Servo.SERVO_MAX);
            }
            catch
            {
                return string.Format("{0} is not a valid range. Specify a number for the lowest range between {1} and {2}",
                    command.Params[1], EZ_B.Servo.SERVO_MIN, EZ_B.Servo.SERVO_MAX);
            }
            try
            {
                Helper.GetNumberBetweenRange(command.Params[2],
                    EZ_B.Servo.SERVO_MIN, EZ_B.Servo.SERVO_MAX);
            }
            catch
            {
                return string.Format("{0} is not a valid range. Specify a number for the highest range between {1} and {2}",
                    command.Params[2], EZ_B.Servo.SERVO_MIN, EZ_B.Servo.SERVO_MAX);
            }
            return string.Empty;
        }

        /// <summary>
        /// Like ServoRandom, but both bounds are checked against the speed constants instead of the
        /// position limits.
        /// </summary>
        private static string verifyServoSpeedRandom(Command command)
        {
            if (command.Params.Count != 3)
                return string.Format("This command requires 3 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetServoPort(command.Params[0]);
            }
            catch
            {
                return string.Format("{0} is not a valid servo port", command.Params[0]);
            }

            try
            {
                Helper.GetNumberBetweenRange(command.Params[1],
                    EZ_B.Servo.SERVO_SPEED_FASTEST, EZ_B.Servo.SERVO_SPEED_SLOWEST);
            }
            catch
            {
                return string.Format("{0} is not a valid range. Specify a number for the lowest range between {1} and {2}",
                    command.Params[1], EZ_B.Servo.SERVO_SPEED_FASTEST, EZ_B.Servo.SERVO_SPEED_SLOWEST);
            }
            try
            {
                Helper.GetNumberBetweenRange(command.Params[2],
                    EZ_B.Servo.SERVO_SPEED_FASTEST, EZ_B.Servo.SERVO_SPEED_SLOWEST);
            }
            catch
            {
                return string.Format("{0} is not a valid range. Specify a number for the highest range between {1} and {2}",
                    command.Params[2], EZ_B.Servo.SERVO_SPEED_FASTEST, EZ_B.Servo.SERVO_SPEED_SLOWEST);
            }
            return string.Empty;
        }

        /// <summary>
        /// Forward has an optional speed. With no parameters it returns valid at once, and any
        /// count other than 0 or 1 is rejected before Params[0] is read.
        /// </summary>
        private static string verifyForward(Command command)
        {
            if (command.Params.Count == 0)
                return string.Empty;
            else if (command.Params.Count != 1)
                return string.Format("This command requires either 0 or 1 parameter. You passed {0} parameters", command.Params.Count);

            try
            {
                // GetMovementSpeed decides which speed texts are accepted. The message below
                // describes the accepted values as 0 to 255.
                Helper.GetMovementSpeed(command.Params[0]);
            }
            catch
            {
                return string.Format("{0} is not a valid speed. Expecting value between 0 and 255", command.Params[0]);
            }
            return string.Empty;
        }

        /// <summary>
        /// Same structure as verifyForward: no parameters are accepted, and a single parameter must
        /// pass GetMovementSpeed.
        /// </summary>
        private static string verifyReverse(Command command)
        {
            if (command.Params.Count == 0)
                return string.Empty;
            else if (command.Params.Count != 1)
                return string.Format("This command requires either 0 or 1 parameter. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetMovementSpeed(command.Params[0]);
            }
            catch
            {
                return string.Format("{0} is not a valid speed. Expecting Fastest, Fast, Slow, or Slowest", command.Params[0]);
            }

            return string.Empty;
        }

        /// <summary>
        /// A servo port plus a direction parsed by GetMovementDirection, the same parser
        /// Movement_Wait uses. Whatever that parser accepts is valid here.
        /// </summary>
        private static string verifyMove(Command command)
        {
            if (command.Params.Count != 2)
                return string.Format("This command requires 2 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetServoPort(command.Params[0]);
            }
            catch
            {
                return string.Format("{0} is not a valid servo port", command.Params[0]);
            }

            try
            {
                Helper.GetMovementDirection(command.Params[1]);
            }
            catch
            {
                return string.Format("Expecting forward, stop or reverse. Received: {0}", command.Params[1]);
            }

            return string.Empty;
        }

        /// <summary>
        /// A digital port plus a state that GetOnOff must accept.
        /// </summary>
        private static string verifySet(Command command)
        {
            if (command.Params.Count != 2)
                return string.Format("This command requires 2 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetDigitalPort(command.Params[0]);
            }
            catch
            {
                return string.Format("{0} is not a valid digital port", command.Params[0]);
            }

            try
            {
                Helper.GetOnOff(command.Params[1]);
            }
            catch
            {
                return string.Format("Expecting on or off. Received: {0}", command.Params[1]);
            }

            return string.Empty;
        }

        /// <summary>
        /// Only the digital port is checked. There is no state parameter to validate.
        /// </summary>
        private static string verifyToggleDigital(Command command)
        {
            if (command.Params.Count != 1)
                return string.Format("This command requires 1 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetDigitalPort(command.Params[0]);
            }
            catch
            {
                return string.Format("{0} is not a valid digital port", command.Params[0]);
            }

            return string.Empty;
        }


        /// <summary>
        /// Same two checks as Set: a digital port, then an on/off state through GetOnOff.
        /// </summary>
        private static string verifyDigitalWait(Command command)
        {
            if (command.Params.Count != 2)
                return string.Format("This command requires 2 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetDigitalPort(command.Params[0]);
            }
            catch
            {
                return string.Format("{0} is not a valid digital port", command.Params[0]);
            }

            try
            {
                Helper.GetOnOff(command.Params[1]);
            }
            catch
            {
                return string.Format("Expecting on or off. Received: {0}", command.Params[1]);
            }

            return string.Empty;
        }

        /// <summary>
        /// Three parameters: an ADC port, a comparison word parsed by GetHigherLowerEquals, and a
        /// threshold checked against 0 to 255.
        /// </summary>
        private static string verifyADCWait(Command command)
        {
            if (command.Params.Count != 3)
                return string.Format("This command requires 3 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetADCPort(command.Params[0]);
            }
            catch
            {
                return string.Format("{0} is not a valid ADC port", command.Params[0]);
            }

            try
            {
                // The parser is GetHigherLowerEquals, not the two-word list used by Ping_Wait, so
                // this check accepts whatever that parser accepts, even though the message names
                // only higher and lower.
                Helper.GetHigherLowerEquals(command.Params[1]);
            }
            catch
            {
                return string.Format("Expecting higher or lower. Received: {0}", command.Params[1]);
            }
            try
            {
                Helper.GetNumberBetweenRange(command.Params[2], 0, 255);
            }
            catch
            {
                return string.Format("{0} is not a number", command.Params[2]);
            }
            return string.Empty;
        }

        /// <summary>
        /// An ADC port and two bounds, each checked on its own against 0 to 255. Their order is not
        /// compared here.
        /// </summary>
        private static string verifyADCWaitBetween(Command command)
        {
            if (command.Params.Count != 3)
                return string.Format("This command requires 3 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetADCPort(command.Params[0]);
            }
            catch
            {
                return string.Format("{0} is not a valid ADC port", command.Params[0]);
            }

            try
            {
                Helper.GetNumberBetweenRange(command.Params[1], 0, 255);
            }
            catch
            {
                return string.Format("{0} is not a number", command.Params[1]);
            }
            try
            {
                Helper.GetNumberBetweenRange(command.Params[2], 0, 255);
            }
            catch
            {
                return string.Format("{0} is not a number", command.Params[2]);
            }
            return string.Empty;
        }

        /// <summary>
        /// A servo port, a comparison word through GetHigherLowerEquals, and a target position
        /// within the servo limits.
        /// </summary>
        private static string verifyServoWait(Command command)
        {
            if (command.Params.Count != 3)
                return string.Format("This command requires 3 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetServoPort(command.Params[0]);
            }
            catch
            {
                return string.Format("{0} is not a valid Servo port", command.Params[0]);
            }

            try
            {
                Helper.GetHigherLowerEquals(command.Params[1]);
            }
            catch
            {
                return string.Format("Expecting higher, lower or equals. Received: {0}", command.Params[1]);
            }

            try
            {
                Helper.GetNumberBetweenRange(command.Params[2], EZ_B.Servo.SERVO_MIN, EZ_B.Servo.SERVO_MAX);
            }
            catch
            {
                return string.Format("{0} is not a number between {1} and {2}", 
                    command.Params[2], EZ_B.Servo.SERVO_MIN, EZ_B.Servo.SERVO_MAX);
            }

            return string.Empty;
        }

        /// <summary>
        /// Only a servo port is needed.
        /// </summary>
        private static string verifyWaitForServoMove(Command command)
        {
            if (command.Params.Count != 1)
                return string.Format("This command requires 1 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetServoPort(command.Params[0]);
            }
            catch
            {
                return string.Format("{0} is not a valid Servo port", command.Params[0]);
            }

            return string.Empty;
        }

        /// <summary>
        /// Four parameters: two digital ports, a comparison word, and a distance. Each of the two
        /// ports is checked separately and reported with its own text.
        /// </summary>
        private static string verifyPingWait(Command command)
        {
            if (command.Params.Count != 4)
                return string.Format("This command requires 4 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetDigitalPort(command.Params[0]);
            }
            catch
            {
                return string.Format("{0} is not a valid Digital port", command.Params[0]);
            }

            try
            {
                Helper.GetDigitalPort(command.Params[1]);
            }
            catch
            {
                return string.Format("{0} is not a valid Digital port", command.Params[1]);
            }

            try
            {
                // The accepted words are passed explicitly as the array {"higher", "lower"}, so
                // GetTextCommand validates against exactly that list.
                Helper.GetTextCommand(command.Params[2], new string[] { "higher", "lower" });
            }
            catch
            {
                return string.Format("Expecting higher or lower. Received: {0}", command.Params[2]);
            }

            try
            {
                // The upper bound comes from EZ_B.HC_SR04.MAX_VALUE, and the message formats the
                // same constant.
                Helper.GetNumberBetweenRange(command.Params[3], 0, EZ_B.HC_SR04.MAX_VALUE);
            }
            catch
            {
                return string.Format("{0} is out of range. Must be less than {1}", command.Params[3], EZ_B.HC_SR04.MAX_VALUE);
            }
            return string.Empty;
        }

        /// <summary>
        /// One parameter, parsed with the same GetMovementDirection used by Move.
        /// </summary>
        private static string verifyMovementWait(Command command)
        {
            if (command.Params.Count != 1)
                return string.Format("This command requires 1 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetMovementDirection(command.Params[0]);
            }
            catch
            {
                return string.Format("{0} is not a valid movement. Please enter Forward, Reverse, Left, Right or Stop", command.Params[0]);
            }

            return string.Empty;
        }

        /// <summary>
        /// A digital port, a note length between 10 and 200 milliseconds, and a note count between
        /// 1 and 200.
        /// </summary>
        private static string verifySoundRandom(Command command)
        {
            if (command.Params.Count != 3)
                return string.Format("This command requires 3 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetDigitalPort(command.Params[0]);
            }
            catch
            {
                return string.Format("{0} is not a digital port.", command.Params[0]);
            }

            try
            {
                Helper.GetNumberBetweenRange(command.Params[1], 10, 200);
            }
            catch
            {
                return string.Format("{0} is not a valid number. Expecting the length of notes in milliseconds (between 10-200)", command.Params[1]);
            }

            try
            {
                Helper.GetNumberBetweenRange(command.Params[2], 1, 200);
            }
            catch
            {
                return string.Format("{0} is not a valid number. Expecting the number of notes", command.Params[2]);
            }

            return string.Empty;
        }

        /// <summary>
        /// Same port and note-length rules as Sound_Random, but the third parameter must be a note
        /// accepted by GetNote instead of a count.
        /// </summary>
        private static string verifySoundNote(Command command)
        {
            if (command.Params.Count != 3)
                return string.Format("This command requires 3 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetDigitalPort(command.Params[0]);
            }
            catch
            {
                return string.Format("{0} is not a digital port.", command.Params[0]);
            }

            try
            {
                Helper.GetNumberBetweenRange(command.Params[1], 10, 200);
            }
            catch
            {
                return string.Format("{0} is not a valid number. Expecting the length of notes in milliseconds (between 10-200)", command.Params[1]);
            }

            try
            {
                Helper.GetNote(command.Params[2]);
            }
            catch
            {
                return string.Format("{0} is not a valid note.", command.Params[2]);
            }

            return string.Empty;
        }

        /// <summary>
        /// Only the count is checked. The text to speak is never inspected, so any single parameter
        /// passes.
        /// </summary>
        private static string verifySay(Command command)
        {
            if (command.Params.Count != 1)
                return string.Format("This command requires 1 parameters. You passed {0} parameters", command.Params.Count);

            return string.Empty;
        }

        /// <summary>
        /// At least three parameters: a digital port, a baud rate, and one or more data items.
        /// Every data item, not just the first, goes through the format check below.
        /// </summary>
        private static string verifySendSerial(Command command)
        {
            if (command.Params.Count < 3)
                return string.Format("This command requires at least 3 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetDigitalPort(command.Params[0]);
            }
            catch
            {
                return string.Format("{0} is not a digital port.", command.Params[0]);
            }

            try
            {
                Helper.GetBaudRate(command.Params[1]);
            }
            catch
            {
                return string.Format("{0} is not a valid baud rate.", command.Params[1]);
            }

            // Starts at index 2 because indexes 0 and 1 were already checked as the port and the
            // baud rate.
            for (int i = 2; i < command.Params.Count; i++)
            {
                string param = command.Params[i];

                try
                {
                    // A "0x" prefix means hex: every "0x" is removed and the rest must parse as a
                    // byte, so "0x09" gives 9 while "0x1FF" overflows and fails. A quoted char
                    // such as 'c' must have a code of 255 or less. A double-quoted string is
                    // skipped unchecked, and anything else must parse as a decimal byte, so 210
                    // passes and 256 fails.
                    if (param.StartsWith("0x"))
                        byte.Parse(param.Replace("0x", ""), System.Globalization.NumberStyles.HexNumber);
                    else if (param.StartsWith("'") && param.EndsWith("'"))
                        Convert.ToByte(param.Replace("'","")[0]);
                    else if (param.StartsWith("\"") && param.EndsWith("\""))
                        continue;
                    else
                        byte.Parse(param);
                }
                catch
                {
                    // This one message covers every failure from the branches above, including an
                    // overflow and an index out of range.
                    return string.Format("{0} is not in a valid format. Accepts Hex, Char, String or Decimal. (example: 0x09, 'c', \"string\" or 210)", param);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// At least one parameter. Unlike SendSerial, there is no port or baud prefix, so every
        /// parameter, the first included, must be a hex, char, string or decimal byte.
        /// </summary>
        private static string verifyWriteI2C(Command command)
        {
            if (command.Params.Count < 1)
                return string.Format("This command requires a mininum of 1 parameters. You passed {0} parameters", command.Params.Count);

            foreach (string param in command.Params)
            {
                try
                {
                    // Same format rules as SendSerial. For example, 0x50 gives 80, 'A' gives 65,
                    // and "abc" is skipped.
                    if (param.StartsWith("0x"))
                        byte.Parse(param.Replace("0x", ""), System.Globalization.NumberStyles.HexNumber);
                    else if (param.StartsWith("'") && param.EndsWith("'"))
                        Convert.ToByte(param.Replace("'", "")[0]);
                    else if (param.StartsWith("\"") && param.EndsWith("\""))
                        continue;
                    else
                        byte.Parse(param);
                }
                catch
                {
                    return string.Format("{0} is not in a valid format. Accepts Hex, Char, String or Decimal. (example: 0x09, 'c', \"string\" or 210)", param);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// At least two parameters. Only the first two are validated, and any extras are neither
        /// checked nor rejected.
        /// </summary>
        private static string verifyReadI2C(Command command)
        {
            if (command.Params.Count < 2)
                return string.Format("This command requires a mininum of 2 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                // The ACK parameter must pass GetTrueFalseAuto.
                Helper.GetTrueFalseAuto(command.Params[0]);
            }
            catch
            {
                return string.Format("{0} is not a valid ACK command. Enter either True, False or Auto", command.Params[0]); 
            }

            try
            {
                // The number of expected bytes is checked against 1 to 250.
                Helper.GetNumberBetweenRange(command.Params[1], 1, 250);
            }
            catch
            {
                return string.Format("{0} is not a valid number of expected bytes. Must be a number between 1 and 250", command.Params[1]);
            }

            return string.Empty;
        }

        /// <summary>
        /// I2CStart, I2CRestart, I2CStop and I2CPoll all accept exactly zero parameters and check
        /// nothing else.
        /// </summary>
        private static string verifyStartI2C(Command command)
        {
            if (command.Params.Count != 0)
                return string.Format("This command requires no parameters. You passed {0} parameters", command.Params.Count);

            return string.Empty;
        }

        private static string verifyRestartI2C(Command command)
        {
            if (command.Params.Count != 0)
                return string.Format("This command requires no parameters. You passed {0} parameters", command.Params.Count);

            return string.Empty;
        }

        private static string verifyStopI2C(Command command)
        {
            if (command.Params.Count != 0)
                return string.Format("This command requires no parameters. You passed {0} parameters", command.Params.Count);

            return string.Empty;
        }

        private static string verifyPollI2C(Command command)
        {
            if (command.Params.Count != 0)
                return string.Format("This command requires no parameters. You passed {0} parameters", command.Params.Count);

            return string.Empty;
        }

        /// <summary>
        /// At least two parameters, an hour from 0 to 23 and a minute from 0 to 59. Any parameters
        /// after the second are not checked.
        /// </summary>
        private static string verifyWaitUntilTime(Command command)
        {
            if (command.Params.Count < 2)
                return string.Format("This command requires a mininum of 2 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetNumberBetweenRange(command.Params[0], 0, 23);
            }
            catch
            {
                return string.Format("{0} is not a valid hour. Must be a number between 0 and 23", command.Params[0]);
            }

            try
            {
                Helper.GetNumberBetweenRange(command.Params[1], 0, 59);
            }
            catch
            {
                return string.Format("{0} is not a valid minute. Must be a number between 0 and 59", command.Params[1]);
            }

            return string.Empty;
        }

        /// <summary>
        /// At least three parameters: a digital port, a baud rate parsed by GetBaudRate, and a
        /// track number from 1 to 250. Extra trailing parameters are accepted unchecked.
        /// </summary>
        private static string verifyMP3TriggerPlayTrack(Command command)
        {
            if (command.Params.Count < 3)
                return string.Format("This command requires a mininum of 3 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetDigitalPort(command.Params[0]);
            }
            catch
            {
                return string.Format("{0} is not a valid digital port.", command.Params[0]);
            }

            try
            {
                Helper.GetBaudRate(command.Params[1]);
            }
            catch
            {
                return string.Format("{0} is not a baud rate", command.Params[1]);
            }

            try
            {
                Helper.GetNumberBetweenRange(command.Params[2], 1, 250);
            }
            catch
            {
                return string.Format("{0} is not a valid track number. Must be a number between 1 and 250",
                    command.Params[2]);
            }
            return string.Empty;
        }

        /// <summary>
        /// Next, Prev and Stop share this shape: at least a port and a baud rate, with nothing
        /// after them checked.
        /// </summary>
        private static string verifyMP3TriggerNext(Command command)
        {
            if (command.Params.Count < 2)
                return string.Format("This command requires a mininum of 2 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetDigitalPort(command.Params[0]);
            }
            catch
            {
                return string.Format("{0} is not a valid digital port.", command.Params[0]);
            }

            try
            {
                Helper.GetBaudRate(command.Params[1]);
            }
            catch
            {
                return string.Format("{0} is not a baud rate", command.Params[1]);
            }

            return string.Empty;
        }

        /// <summary>
        /// Same port and baud-rate checks as MP3TriggerNext.
        /// </summary>
        private static string verifyMP3TriggerPrev(Command command)
        {
            if (command.Params.Count < 2)
                return string.Format("This command requires a mininum of 2 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetDigitalPort(command.Params[0]);
            }
            catch
            {
                return string.Format("{0} is not a valid digital port.", command.Params[0]);
            }

            try
            {
                Helper.GetBaudRate(command.Params[1]);
            }
            catch
            {
                return string.Format("{0} is not a baud rate", command.Params[1]);
            }

            return string.Empty;
        }

        /// <summary>
        /// Same port and baud-rate checks as MP3TriggerNext.
        /// </summary>
        private static string verifyMP3TriggerStop(Command command)
        {
            if (command.Params.Count < 2)
                return string.Format("This command requires a mininum of 2 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetDigitalPort(command.Params[0]);
            }
            catch
            {
                return string.Format("{0} is not a valid digital port.", command.Params[0]);
            }

            try
            {
                Helper.GetBaudRate(command.Params[1]);
            }
            catch
            {
                return string.Format("{0} is not a baud rate", command.Params[1]);
            }

            return string.Empty;
        }

        /// <summary>
        /// Port and baud rate, then low and high track numbers, each checked on its own against 1
        /// to 250. Their order is not compared.
        /// </summary>
        private static string verifyMP3TriggerPlayRandomTrack(Command command)
        {
            if (command.Params.Count < 4)
                return string.Format("This command requires a mininum of 4 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetDigitalPort(command.Params[0]);
            }
            catch
            {
                return string.Format("{0} is not a valid digital port.", command.Params[0]);
            }

            try
            {
                Helper.GetBaudRate(command.Params[1]);
            }
            catch
            {
                return string.Format("{0} is not a baud rate", command.Params[1]);
            }

            try
            {
                Helper.GetNumberBetweenRange(command.Params[2], 1, 250);
            }
            catch
            {
                return string.Format("{0} is not a valid track number. Must be a number between 1 and 250",
                    command.Params[2]);
            }

            try
            {
                Helper.GetNumberBetweenRange(command.Params[3], 1, 250);
            }
            catch
            {
                return string.Format("{0} is not a valid track number. Must be a number between 1 and 250",
                    command.Params[3]);
            }
            return string.Empty;
        }

        /// <summary>
        /// An optional duration. With no parameters the command is valid, and a single parameter
        /// must fall within 100 to 10000.
        /// </summary>
        private static string verifyLeft(Command command)
        {
            if (command.Params.Count == 0)
                return string.Empty;
            else if (command.Params.Count != 1)
                return string.Format("This command requires either 0 or 1 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetNumberBetweenRange(command.Params[0], 100, 10000);
            }
            catch
            {
                return string.Format("{0} is not a valid millisecond delay. Expecting a number between 100 and 10000", command.Params[0]); 
            }

            return string.Empty;
        }

        /// <summary>
        /// The bounds passed here are 1 and 9999, the same as Up, Down, RollLeft and RollRight.
        /// Only Left uses 100 and 10000.
        /// </summary>
        private static string verifyRight(Command command)
        {
            if (command.Params.Count == 0)
                return string.Empty;
            else if (command.Params.Count != 1)
                return string.Format("This command requires either 0 or 1 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetNumberBetweenRange(command.Params[0], 1, 9999);
            }
            catch
            {
                return string.Format("{0} is not a valid millisecond delay. Expecting a number between 100 and 10000", command.Params[0]);
            }
            return string.Empty;
        }

        /// <summary>
        /// Optional duration with bounds 1 to 9999, as in verifyRight.
        /// </summary>
        private static string verifyUp(Command command)
        {
            if (command.Params.Count == 0)
                return string.Empty;
            else if (command.Params.Count != 1)
                return string.Format("This command requires either 0 or 1 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetNumberBetweenRange(command.Params[0], 1, 9999);
            }
            catch
            {
                return string.Format("{0} is not a valid millisecond delay. Expecting a number between 100 and 10000", command.Params[0]);
            }
            return string.Empty;
        }

        /// <summary>
        /// Optional duration with bounds 1 to 9999, as in verifyRight.
        /// </summary>
        private static string verifyDown(Command command)
        {
            if (command.Params.Count == 0)
                return string.Empty;
            else if (command.Params.Count != 1)
                return string.Format("This command requires either 0 or 1 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetNumberBetweenRange(command.Params[0], 1, 9999);
            }
            catch
            {
                return string.Format("{0} is not a valid millisecond delay. Expecting a number between 100 and 10000", command.Params[0]);
            }
            return string.Empty;
        }

        /// <summary>
        /// Optional duration with bounds 1 to 9999, as in verifyRight.
        /// </summary>
        private static string verifyRollRight(Command command)
        {
            if (command.Params.Count == 0)
                return string.Empty;
            else if (command.Params.Count != 1)
                return string.Format("This command requires either 0 or 1 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetNumberBetweenRange(command.Params[0], 1, 9999);
            }
            catch
            {
                return string.Format("{0} is not a valid millisecond delay. Expecting a number between 100 and 10000", command.Params[0]);
            }
            return string.Empty;
        }

        /// <summary>
        /// Optional duration with bounds 1 to 9999, as in verifyRight.
        /// </summary>
        private static string verifyRollLeft(Command command)
        {
            if (command.Params.Count == 0)
                return string.Empty;
            else if (command.Params.Count != 1)
                return string.Format("This command requires either 0 or 1 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetNumberBetweenRange(command.Params[0], 1, 9999);
            }
            catch
            {
                return string.Format("{0} is not a valid millisecond delay. Expecting a number between 100 and 10000", command.Params[0]);
            }
            return string.Empty;
        }

        /// <summary>
        /// TakeOff and Land each require exactly zero parameters.
        /// </summary>
        private static string verifyTakeOff(Command command)
        {
            if (command.Params.Count != 0)
                return string.Format("This command requires 0 parameters. You passed {0} parameters", command.Params.Count);

            return string.Empty;
        }

        private static string verifyLand(Command command)
        {
            if (command.Params.Count != 0)
                return string.Format("This command requires 0 parameters. You passed {0} parameters", command.Params.Count);

            return string.Empty;
        }

        /// <summary>
        /// Two parameters. Only the second, the control command, is validated by
        /// GetWindowControlCommand. The window name is accepted as is.
        /// </summary>
        private static string verifyControlCommand(Command command)
        {
            if (command.Params.Count != 2)
                return string.Format("This command requires 2 parameters. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetWindowControlCommand(command.Params[1]);
            }
            catch
            {
                return string.Format("{0} is not a valid window control command. Check the reference manual.", command.Params[1]);
            }

            return string.Empty;
        }

        /// <summary>
        /// One parameter, parsed as a servo port.
        /// </summary>
        private static string verifyRelease(Command command)
        {
            if (command.Params.Count != 1)
                return string.Format("This command requires 1 parameter. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetServoPort(command.Params[0]);
            }
            catch
            {
                return string.Format("{0} is not a valid servo port", command.Params[0]);
            }
            return string.Empty;
        }

        /// <summary>
        /// Requires exactly zero parameters.
        /// </summary>
        private static string verifyReleaseAll(Command command)
        {
            if (command.Params.Count != 0)
                return string.Format("This command requires 0 parameter. You passed {0} parameters", command.Params.Count);

            return string.Empty;
        }

        private static string verifyReturn(Command command)
        {
            if (command.Params.Count != 0)
                return string.Format("This command requires no parameters. You passed {0} parameters", command.Params.Count);

            return string.Empty;
        }

        /// <summary>
        /// Checks that the target label exists anywhere in the script, which is why it takes the
        /// whole parsed command array. The match ignores case, so Goto("Start") finds a Label whose
        /// single parameter is start.
        /// </summary>
        private static string verifyGoto(Command command, Command[] commands)
        {
            if (command.Params.Count != 1)
                return string.Format("This command requires 1 parameter. You passed {0} parameters.",
                    command.Params.Count);

            // Every double quote is removed, so Goto("loop") and Goto(loop) look for the same
            // label.
            string finding = command.Params[0].Replace("\"","");

            // Spaces are checked after the quotes are removed, so a quoted name like "my label" is
            // still rejected.
            if (finding.Contains(" "))
                return "Label can not contain spaces in the name. Use _ underscores or - dashes to simulate spaces";

            //Verify that the label they are looking for exists
            foreach (Command findCommand in commands)
            {
                // The parameter count is checked first, so Params[0] is only read on labels that
                // have one. The search stops at the first match, so duplicate labels do not cause
                // an error here.
                if (findCommand.Params.Count == 1 && 
                    findCommand.CommandEnum == CommandEnum.Label && 
                    finding.ToLower() == findCommand.Params[0].ToLower())
                    return string.Empty;
            }

            // The message shows the name with its quotes already removed.
            return string.Format("The label {0} does not exist", finding);
        }

        /// <summary>
        /// A label needs exactly one parameter, and it must contain no space. The same rule is
        /// applied to Goto targets, so any name that passes here can be reached by a Goto.
        /// </summary>
        private static string verifyLabel(Command command)
        {
            if (command.Params.Count != 1)
                return string.Format("This command requires a label name. You passed {0} parameters.",
                    command.Params.Count);

            if (command.Params[0].Contains(" "))
                return "Label can not contain spaces in the name. Use _ underscores or - dashes to simulate spaces";

            return string.Empty;
        }

        /// <summary>
        /// DebugOn and DebugOff each require exactly zero parameters.
        /// </summary>
        private static string verifyDebugOn(Command command)
        {
            if (command.Params.Count != 0)
                return string.Format("This command requires no parameters. You passed {0} parameters.",
                    command.Params.Count);

            return string.Empty;
        }

        private static string verifyDebugOff(Command command)
        {
            if (command.Params.Count != 0)
                return string.Format("This command requires no parameters. You passed {0} parameters.",
                    command.Params.Count);

            return string.Empty;
        }

        /// <summary>
        /// Four parameters in order: condition type, port, comparison operator and integer value.
        /// Each check returns at its first failure, so later parameters are not examined until
        /// earlier ones pass.
        /// </summary>
        private static string verifyIf(Command command)
        {
            if (command.Params.Count != 4)
                return string.Format("This command requires 4 parameter. You passed {0} parameters", command.Params.Count);

            // Declared outside the try so the port check below can read it. Because the catch
            // always returns, the variable is definitely assigned whenever execution gets past
            // this block.
            Helper.IfConditions desiredCondition;
            try
            {
                desiredCondition = Helper.GetIfConditions(command.Params[0]);
            }
            catch
            {
                return string.Format("{0} is not a valid condition request (Example: Servo, Digital, ADC)", command.Params[0]);
            }

            try
            {
                // The condition type picks the port parser. For example, Adc with ADC3 goes to
                // GetADCPort. A condition value other than Adc, Digital or Servo runs no port
                // parser, so the second parameter passes unchecked.
                if (desiredCondition == Helper.IfConditions.Adc)
                    Helper.GetADCPort(command.Params[1]);
                else if (desiredCondition == Helper.IfConditions.Digital)
                    Helper.GetDigitalPort(command.Params[1]);
                else if (desiredCondition == Helper.IfConditions.Servo)
                    Helper.GetServoPort(command.Params[1]);
            }
            catch
            {
                return string.Format("{0} is not a valid port (Example: D3, ADC3)", command.Params[1]);
            }

            try
            {
                // GetIfConditionCompare decides which operator texts are valid. The example list
                // in the message is written by hand and is not taken from that parser.
                Helper.GetIfConditionCompare(command.Params[2]);
            }
            catch
            {
                return string.Format("{0} is not a valid condition compare type. (Example: =, <, <=, >, >=, !=)",
                    command.Params[2]);
            }

            try
            {
                // Any value that GetInteger accepts passes. No range is enforced here, unlike the
                // other numeric parameters in this file.
                Helper.GetInteger(command.Params[3]);
            }
            catch
            {
                return string.Format("{0} is not an integer", command.Params[3]);
            }

            return string.Empty;
        }

        /// <summary>
        /// One parameter, which must be an ADC port.
        /// </summary>
        private static string verifyGetADC(Command command)
        {
            if (command.Params.Count != 1)
                return string.Format("This command requires 1 parameter. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetADCPort(command.Params[0]);
            }
            catch
            {
                return string.Format("{0} is not an analog port.",
                    command.Params[0]);
            }

            return string.Empty;
        }

        /// <summary>
        /// One parameter, which must be a digital port.
        /// </summary>
        private static string verifyGetDigital(Command command)
        {
            if (command.Params.Count != 1)
                return string.Format("This command requires 1 parameter. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetDigitalPort(command.Params[0]);
            }
            catch
            {
                return string.Format("{0} is not a digital port.",
                    command.Params[0]);
            }

            return string.Empty;
        }

        /// <summary>
        /// Two digital ports, each checked separately and reported with its own value.
        /// </summary>
        private static string verifyGetPing(Command command)
        {
            if (command.Params.Count != 2)
                return string.Format("This command requires 2 parameter. You passed {0} parameters", command.Params.Count);

            try
            {
                Helper.GetDigitalPort(command.Params[0]);
            }
            catch
            {
                return string.Format("{0} is not a digital port.",
                    command.Params[0]);
            }

            try
            {
                Helper.GetDigitalPort(command.Params[1]);
            }
            catch
            {
                return string.Format("{0} is not a digital port.",
                    command.Params[1]);
            }


            return string.Empty;
        }
    }
}
