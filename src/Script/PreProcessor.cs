/*
 * Splits script text into line-numbered Command objects. GetCommands normalizes line endings and
 * hands each trimmed, non-blank line to GetCommand. GetCommand picks the command kind from the
 * leading identifier and passes the rest of the line to addParams. Blank lines are skipped but
 * still counted.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace EZ_Builder.Script
{
    /// <summary>
    /// Turns a script into commands, one per non-empty line. A line is "Name(a, b)" or "Name a, b";
    /// ":name" is a Label. Parameters are split at commas outside double quotes and trimmed, and
    /// quoted strings keep their quotes.
    /// </summary>
    public static class PreProcessor
    {
        public static Command[] GetCommands(string script)
        {
            List<Command> commands = new List<Command>();
            // Removing "\r" makes CRLF and LF scripts split into the same lines.
            string[] lines = script.Replace("\r", string.Empty).Split('\n');

            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line != string.Empty)
                    commands.Add(GetCommand(line, i + 1));
            }

            return commands.ToArray();
        }

        public static Command GetCommand(string line, int lineNumber)
        {
            Command command = new Command();
            command.LineNumber = lineNumber;
            command.Text = line;

            if (line.StartsWith(":"))
            {
                command.CommandEnum = CommandEnum.Label;
                addParams(command, line.Substring(1));
                return command;
            }

            int end = 0;
            // For "Servo(D0, 90)" the name is "Servo" and the rest is "(D0, 90)".
            while (end < line.Length && (char.IsLetterOrDigit(line[end]) || line[end] == '_'))
                end++;

            CommandEnum commandEnum;
            string name = line.Substring(0, end);
            // Digit-first names are excluded because Enum.TryParse would map numeric text such as
            // "5" to a member. Unrecognized names become Unknown rather than throwing.
            command.CommandEnum = name != string.Empty && !char.IsDigit(name[0]) && Enum.TryParse(name, true, out commandEnum) ? commandEnum : CommandEnum.Unknown;

            string rest = line.Substring(end).Trim();
            // Parentheses are stripped only when both ends are present; for "Name(a" the text "(a"
            // stays as the parameter.
            if (rest.StartsWith("(") && rest.EndsWith(")"))
                rest = rest.Substring(1, rest.Length - 2);
            addParams(command, rest);

            return command;
        }

        private static void addParams(Command command, string text)
        {
            if (text.Trim() == string.Empty)
                return;

            StringBuilder param = new StringBuilder();
            bool quoted = false;

            foreach (char c in text)
            {
                // The quote toggles before the comma test and is still appended, so commas inside
                // quotes do not split and the quotes are kept.
                if (c == '"')
                    quoted = !quoted;

                if (c == ',' && !quoted)
                {
                    command.Params.Add(param.ToString().Trim());
                    param.Clear();
                }
                else
                    param.Append(c);
            }

            // The last parameter is added after the loop, so "a," yields "a" and an empty string.
            command.Params.Add(param.ToString().Trim());
        }
    }
}
