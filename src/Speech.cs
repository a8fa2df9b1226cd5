using System.Speech.Synthesis;
using EZ_Builder.Config.v1;

namespace EZ_Builder
{
    /// <summary>
    /// Every speech the program makes goes through Say, with the voice, gender, age, emphasis and
    /// rate of Settings (the Speech Settings window's configuration once one is open).
    /// </summary>
    public static class Speech
    {
        public static ConfigurationForm Settings = new ConfigurationForm();

        public static void Say(string text)
        {
            using (SpeechSynthesizer synth = new SpeechSynthesizer())
            {
                synth.SelectVoice(Settings.speechVoice);
                synth.SelectVoiceByHints(Settings.SpeechVoiceGender, Settings.SpeechVoiceAge);
                PromptBuilder pb = new PromptBuilder();
                pb.StartStyle(new PromptStyle() { Emphasis = Settings.SpeechEmphasis, Rate = Settings.SpeechRate });
                pb.AppendText(text);
                pb.EndStyle();
                synth.Speak(pb);
            }
        }
    }
}
