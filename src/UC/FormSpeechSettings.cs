/*
 * Edits the voice, gender, age, emphasis and rate that the Speech class reads. SetConfiguration
 * makes the form's configuration the shared Speech.Settings object. After that, every choice in a
 * list is written straight into the live settings through the setter lambda given to addSetting.
 * Closing the form puts a fresh ConfigurationForm in its place, but only if Speech.Settings still
 * holds this form's object.
 */
namespace EZ_Builder.UC
{
    using EZ_B;
    using EZ_Builder.Config.v1;
    using System;
    using System.Drawing;
    using System.Speech.Synthesis;
    using System.Windows.Forms;

    /// <summary>
    /// Voice, gender, age, emphasis and rate of every speech the program makes: while this window
    /// is open its configuration is EZ_Builder.Speech.Settings.
    /// </summary>
    public class FormSpeechSettings : FormMaster
    {
        private ComboBox cbVoice;
        private ComboBox cbGender;
        private ComboBox cbAge;
        private ComboBox cbEmphasis;
        private ComboBox cbRate;

        public FormSpeechSettings(EZB[] ezb)
            : base(ezb)
        {
            this.InitializeComponent();
        }

        private void FormSpeechSettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            // This compares references: if a later call to SetConfiguration has installed a
            // different object, that object is left in place.
            if (Speech.Settings == this._cf)
                Speech.Settings = new ConfigurationForm();
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.SpeechSettings;
            return this._cf;
        }

        public override void SetConfiguration(ConfigurationForm cf)
        {
            base.SetConfiguration(cf);
            this.cbVoice.SelectedItem = cf.speechVoice;
            this.cbGender.SelectedItem = cf.SpeechVoiceGender;
            this.cbAge.SelectedItem = cf.SpeechVoiceAge;
            this.cbEmphasis.SelectedItem = cf.SpeechEmphasis;
            this.cbRate.SelectedItem = cf.SpeechRate;
            Speech.Settings = cf;
        }

        /// <summary>A labelled list whose choice is written to the setting by set.</summary>
        private ComboBox addSetting(string label, int y, Array items, Action<object> set)
        {
            this.AddLabel(label, 5, y);
            ComboBox c = this.AddCombo(70, y, 120, items, null);
            // SelectedItem is null when the selection is cleared. The guard keeps null from
            // reaching set, where the enum casts would throw on unboxing.
            c.SelectedIndexChanged += delegate { if (c.SelectedItem != null) set(c.SelectedItem); };
            return c;
        }

        private void InitializeComponent()
        {
            using (SpeechSynthesizer synth = new SpeechSynthesizer())
            {
                this.cbVoice = this.addSetting("Voice", 5, new string[0], o => this._cf.speechVoice = (string)o);
                foreach (InstalledVoice v in synth.GetInstalledVoices())
                    this.cbVoice.Items.Add(v.VoiceInfo.Name);
            }
            this.cbGender = this.addSetting("Gender", 32, Enum.GetValues(typeof(VoiceGender)), o => this._cf.SpeechVoiceGender = (VoiceGender)o);
            this.cbAge = this.addSetting("Age", 59, Enum.GetValues(typeof(VoiceAge)), o => this._cf.SpeechVoiceAge = (VoiceAge)o);
            this.cbEmphasis = this.addSetting("Emphasis", 86, Enum.GetValues(typeof(PromptEmphasis)), o => this._cf.SpeechEmphasis = (PromptEmphasis)o);
            this.cbRate = this.addSetting("Rate", 113, Enum.GetValues(typeof(PromptRate)), o => this._cf.SpeechRate = (PromptRate)o);
            this.ClientSize = new Size(200, 142);
            this.MaximizeBox = false;
            this.Name = "FormSpeechSettings";
            this.FormClosed += new FormClosedEventHandler(this.FormSpeechSettings_FormClosed);
        }
    }
}
