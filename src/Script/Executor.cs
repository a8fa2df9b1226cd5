using System;
using EZ_B;

namespace EZ_Builder.Script
{
    /// <summary>
    /// Runs scripts on one board. (Skeleton: the script engine issue fills in the commands.)
    /// </summary>
    public class Executor
    {
        public delegate void OnLogHandler(Executor sender, string message);
        public delegate void OnDoneHandler(Executor sender, string error);

        /// <summary>Progress, debug and reported values, one line each; raised on the script's thread.</summary>
        public event OnLogHandler OnLog;
        /// <summary>Raised when a script started with StartScriptASync ends; error is empty when it ran to its end or was stopped.</summary>
        public event OnDoneHandler OnDone;

        public EZB EZB { get; private set; }
        public bool IsRunning { get; private set; }

        public Executor(EZB ezb)
        {
            this.EZB = ezb;
        }

        /// <summary>Checks the script, then runs it on a background thread and returns at once.</summary>
        public void StartScriptASync(string script)
        {
            throw new NotImplementedException();
        }

        /// <summary>Checks and runs the script on the calling thread; returns the error text, empty when none.</summary>
        public string ExecuteScript(string script)
        {
            throw new NotImplementedException();
        }

        public void Stop()
        {
        }

        static readonly Random _random = new Random();

        /// <summary>Plays count random notes of noteLength ms each on a speaker on the digital port.</summary>
        public static void PlayRandomNotes(EZB ezb, Digital.DigitalPortEnum digitalPort, int noteLength, int count)
        {
            Array notes = Enum.GetValues(typeof(Tone.NotesEnum));
            for (int i = 0; i < count; i++)
                ezb.Tone.PlayNote(digitalPort, (Tone.NotesEnum)notes.GetValue(_random.Next(notes.Length)), noteLength);
        }
    }
}
