// Stand-in for System.Speech.Synthesis (Mono has none): the synthesizer writes what it would say,
// with the voice and style it would use, as one line on standard output.
using System.Collections.Generic;
using System.Text;

namespace System.Speech.Synthesis
{
    public enum VoiceGender { NotSet, Male, Female, Neutral }

    public enum VoiceAge { NotSet = 0, Child = 10, Teen = 15, Adult = 30, Senior = 65 }

    public enum PromptEmphasis { NotSet, Strong, Moderate, None, Reduced }

    public enum PromptRate { NotSet, ExtraFast, Fast, Medium, Slow, ExtraSlow }

    public class PromptStyle
    {
        public PromptEmphasis Emphasis { get; set; }
        public PromptRate Rate { get; set; }
    }

    public class PromptBuilder
    {
        internal readonly StringBuilder Text = new StringBuilder();
        internal readonly List<PromptStyle> Styles = new List<PromptStyle>();

        public void StartStyle(PromptStyle style) { Styles.Add(style); }
        public void EndStyle() { }
        public void AppendText(string textToSpeak) { Text.Append(textToSpeak); }
    }

    public class VoiceInfo
    {
        public string Name { get; internal set; }
        public VoiceGender Gender { get; internal set; }
        public VoiceAge Age { get; internal set; }
    }

    public class InstalledVoice
    {
        public VoiceInfo VoiceInfo { get; internal set; }
    }

    public class SpeechSynthesizer : IDisposable
    {
        static readonly VoiceInfo[] _voices =
        {
            new VoiceInfo { Name = "Amy", Gender = VoiceGender.Female, Age = VoiceAge.Adult },
            new VoiceInfo { Name = "Mike", Gender = VoiceGender.Male, Age = VoiceAge.Adult },
        };

        public VoiceInfo Voice { get; private set; } = _voices[0];

        public IList<InstalledVoice> GetInstalledVoices()
        {
            List<InstalledVoice> list = new List<InstalledVoice>();
            foreach (VoiceInfo v in _voices)
                list.Add(new InstalledVoice { VoiceInfo = v });
            return list;
        }

        public void SelectVoice(string name)
        {
            foreach (VoiceInfo v in _voices)
                if (v.Name == name)
                {
                    Voice = v;
                    return;
                }
            throw new ArgumentException("Voice not installed: " + name);
        }

        public void SelectVoiceByHints(VoiceGender gender, VoiceAge age)
        {
            // System.Speech picks an installed voice that matches the hints; this keeps the
            // current voice's name and only records the gender and age.
            Voice = new VoiceInfo { Name = Voice.Name, Gender = gender, Age = age };
        }

        public void Speak(PromptBuilder prompt)
        {
            // Because EndStyle does nothing here, the last style started applies to the whole
            // text, whereas System.Speech applies a style only inside it.
            PromptStyle style = prompt.Styles.Count > 0 ? prompt.Styles[prompt.Styles.Count - 1] : new PromptStyle();
            Console.WriteLine("Speech: \"{0}\" voice {1} {2} {3} rate {4} emphasis {5}", prompt.Text, Voice.Name, Voice.Gender, Voice.Age, style.Rate, style.Emphasis);
        }

        public void Dispose()
        {
        }
    }
}
