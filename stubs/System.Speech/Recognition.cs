// Stand-in for System.Speech.Recognition (Mono has none): the recognizer hears from the stand-in
// input file named by env EZB_INPUT. SPEECH_PHRASE is what is said, SPEECH_CONFIDENCE (0..1) how
// sure the engine is; a new phrase or a new SPEECH_ID is a new utterance. Only grammar phrases count.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;

namespace System.Speech.Recognition
{
    public enum RecognizeMode { Single, Multiple }

    public class Choices
    {
        internal readonly string[] Phrases;

        public Choices(params string[] phrases) { Phrases = phrases; }
    }

    public class GrammarBuilder
    {
        internal readonly Choices Choices;

        public GrammarBuilder(Choices alternateChoices) { Choices = alternateChoices; }
    }

    public class Grammar
    {
        internal readonly Choices Choices;

        public Grammar(GrammarBuilder builder) { Choices = builder.Choices; }
    }

    public class RecognitionResult
    {
        public string Text { get; internal set; }
        public float Confidence { get; internal set; }
    }

    public class SpeechRecognizedEventArgs : EventArgs
    {
        public RecognitionResult Result { get; internal set; }
    }

    public class SpeechRecognitionEngine : IDisposable
    {
        public event EventHandler<SpeechRecognizedEventArgs> SpeechRecognized;

        readonly List<Grammar> _grammars = new List<Grammar>();
        volatile object _loop;

        /// <summary>
        /// This does nothing here, whereas System.Speech binds the engine to the default
        /// microphone; recognition instead reads the file named by EZB_INPUT.
        /// </summary>
        public void SetInputToDefaultAudioDevice() { }

        public void LoadGrammar(Grammar grammar) { lock (_grammars) _grammars.Add(grammar); }

        /// <summary>Listens on a background thread; what was said before it began is not heard.</summary>
        public void RecognizeAsync(RecognizeMode mode)
        {
            object loop = _loop = new object();
            string last = utterance(read());
            Thread t = new Thread(() =>
            {
                for (; _loop == loop; Thread.Sleep(100))
                {
                    Dictionary<string, string> input = read();
                    string u = utterance(input);
                    if (u == null || u == last)
                        continue;
                    last = u;
                    float c;
                    float.TryParse(get(input, "SPEECH_CONFIDENCE"), NumberStyles.Float, CultureInfo.InvariantCulture, out c);
                    string heard = null;
                    lock (_grammars)
                        foreach (Grammar g in _grammars)
                            foreach (string p in g.Choices.Phrases)
                                if (string.Equals(p.Trim(), get(input, "SPEECH_PHRASE"), StringComparison.OrdinalIgnoreCase))
                                    heard = p;
                    if (heard == null)
                        continue;
                    if (mode == RecognizeMode.Single)
                        _loop = null;
                    SpeechRecognized?.Invoke(this, new SpeechRecognizedEventArgs { Result = new RecognitionResult { Text = heard, Confidence = c } });
                }
            });
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>
        /// This only ends the listening loop; this stub has no RecognizeCompleted event, which
        /// System.Speech raises after a cancel.
        /// </summary>
        public void RecognizeAsyncCancel() { _loop = null; }

        public void Dispose() { RecognizeAsyncCancel(); }

        static string get(Dictionary<string, string> input, string key)
        {
            string value;
            return input.TryGetValue(key, out value) ? value : string.Empty;
        }

        /// <summary>The utterance (id and phrase), or null when nothing is said.</summary>
        static string utterance(Dictionary<string, string> input)
        {
            return get(input, "SPEECH_PHRASE") == string.Empty ? null : get(input, "SPEECH_ID") + "\n" + get(input, "SPEECH_PHRASE");
        }

        static Dictionary<string, string> read()
        {
            Dictionary<string, string> input = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string path = Environment.GetEnvironmentVariable("EZB_INPUT");
            try
            {
                if (!string.IsNullOrEmpty(path) && File.Exists(path))
                    foreach (string line in File.ReadAllLines(path))
                    {
                        int i = line.IndexOf('=');
                        if (i > 0 && !input.ContainsKey(line.Substring(0, i).Trim()))
                            input[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
                    }
            }
            catch (IOException)
            {
            }
            return input;
        }
    }
}
