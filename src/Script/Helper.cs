/*
 * Turns one script parameter's text into a typed value for a board command. Enum-backed parameters
 * go through getEnum, which matches member names without case. Numbers go through int.Parse and
 * then an optional inclusive range check. Fixed word choices go through GetTextCommand. Every Get
 * first runs the text through Unquote, and a bad value ends in an exception rather than a default.
 */
using System;
using EZ_B;

namespace EZ_Builder.Script
{
    /// <summary>
    /// Parses one script parameter each. Every Get… returns the parsed value, or throws when the
    /// text is not one. Double quotes around a value are ignored.
    /// </summary>
    public static class Helper
    {
        public enum IfConditions
        {
            Adc,
            Digital,
            Servo
        }

        public enum IfConditionCompare
        {
            Equal,
            NotEqual,
            Less,
            LessOrEqual,
            Greater,
            GreaterOrEqual
        }

        /// <summary>
        /// The order must match IfConditionCompare, because GetIfConditionCompare casts the array
        /// index to the enum; for example "&lt;=" sits at index 3, which is LessOrEqual.
        /// </summary>
        static readonly string[] _compareTexts = { "=", "!=", "<", "<=", ">", ">=" };

        public static string Unquote(string value)
        {
            // Whitespace is trimmed first so that the quotes become the outer characters, then
            // every leading and trailing quote goes; for example ` "Fast" ` becomes `Fast`.
            return value.Trim().Trim('"');
        }

        /// <summary>
        /// Walking the member names, instead of calling Enum.Parse on the input directly, rejects
        /// numeric text such as "3" that Enum.Parse would accept. The error message shows the
        /// caller's original text.
        /// </summary>
        private static T getEnum<T>(string value)
        {
            string v = Unquote(value);
            foreach (string name in Enum.GetNames(typeof(T)))
                if (string.Equals(name, v, StringComparison.OrdinalIgnoreCase))
                    return (T)Enum.Parse(typeof(T), name);
            throw new ArgumentException(string.Format("{0} is not a {1}", value, typeof(T).Name));
        }

        public static int GetInteger(string value)
        {
            // Text that is not a number throws int.Parse's own FormatException or
            // OverflowException, not an ArgumentException.
            return int.Parse(Unquote(value));
        }

        public static int GetNumberBetweenRange(string value, int min, int max)
        {
            int i = GetInteger(value);
            // Both bounds are inclusive: with min 0 and max 10, "10" returns 10 and "11" throws.
            if (i < min || i > max)
                throw new ArgumentException(string.Format("{0} is not between {1} and {2}", value, min, max));
            return i;
        }

        public static Servo.ServoPortEnum GetServoPort(string value)
        {
            Servo.ServoPortEnum port = getEnum<Servo.ServoPortEnum>(value);
            // Not_Set is a member of the enum, so getEnum accepts it; it is rejected here instead.
            if (port == Servo.ServoPortEnum.Not_Set)
                throw new ArgumentException("No servo port");
            return port;
        }

        public static Digital.DigitalPortEnum GetDigitalPort(string value)
        {
            return getEnum<Digital.DigitalPortEnum>(value);
        }

        public static ADC.ADCPortEnum GetADCPort(string value)
        {
            return getEnum<ADC.ADCPortEnum>(value);
        }

        /// <summary>Fastest, Fast, Slow, Slowest, or a number from 0 to Movement.MAX_SPEED.</summary>
        public static byte GetMovementSpeed(string value)
        {
            // Named speeds map to fixed values, for example "Fast" gives 192. Any other text is
            // passed to GetNumberBetweenRange in its original form, which is range-checked before
            // it is narrowed to byte.
            switch (Unquote(value).ToLower())
            {
                case "fastest": return Movement.MAX_SPEED;
                case "fast": return 192;
                case "slow": return 128;
                case "slowest": return 64;
                default: return (byte)GetNumberBetweenRange(value, 0, Movement.MAX_SPEED);
            }
        }

        /// <summary>Forward, Reverse, Left, Right or Stop.</summary>
        public static Movement.MovementDirectionEnum GetMovementDirection(string value)
        {
            Movement.MovementDirectionEnum direction = getEnum<Movement.MovementDirectionEnum>(value);
            // This relies on declaration order: any member declared after Right is rejected even
            // though getEnum matched it.
            if (direction > Movement.MovementDirectionEnum.Right)
                throw new ArgumentException(value + " is not a movement direction");
            return direction;
        }

        public static bool GetOnOff(string value)
        {
            // Text other than on or off throws, so false means the text was exactly off.
            return GetTextCommand(value, new string[] { "on", "off" }) == "on";
        }

        public static string GetHigherLowerEquals(string value)
        {
            return GetTextCommand(value, new string[] { "higher", "lower", "equals" });
        }

        public static string GetTrueFalseAuto(string value)
        {
            return GetTextCommand(value, new string[] { "true", "false", "auto" });
        }

        /// <summary>Returns the option that the value names, compared without case.</summary>
        public static string GetTextCommand(string value, string[] options)
        {
            // The lowercased input is returned, not the option as written, so an option with
            // capitals comes back in lowercase.
            string v = Unquote(value).ToLower();
            foreach (string option in options)
                if (option.ToLower() == v)
                    return v;
            throw new ArgumentException(string.Format("{0} is not one of {1}", value, string.Join(", ", options)));
        }

        public static Tone.NotesEnum GetNote(string value)
        {
            return getEnum<Tone.NotesEnum>(value);
        }

        /// <summary>A rate such as 9600, or its name such as BAUD_9600.</summary>
        public static Uart.BAUD_RATE_ENUM GetBaudRate(string value)
        {
            string v = Unquote(value);
            // "BAUD_" is prefixed unless the text already starts with it in any case; for example
            // "9600" becomes "BAUD_9600".
            return getEnum<Uart.BAUD_RATE_ENUM>(v.StartsWith("BAUD_", StringComparison.OrdinalIgnoreCase) ? v : "BAUD_" + v);
        }

        public static Constants.WindowControlCommands GetWindowControlCommand(string value)
        {
            return getEnum<Constants.WindowControlCommands>(value);
        }

        public static IfConditions GetIfConditions(string value)
        {
            return getEnum<IfConditions>(value);
        }

        public static IfConditionCompare GetIfConditionCompare(string value)
        {
            // The match is exact and case-sensitive after unquoting, so "=>" or "==" is not a
            // comparison.
            int i = Array.IndexOf(_compareTexts, Unquote(value));
            if (i < 0)
                throw new ArgumentException(value + " is not a comparison");
            return (IfConditionCompare)i;
        }
    }
}
