/*
 * These tests check speech output, voice settings, phrase recognition and the personality
 * generator. Speech that would be spoken is written to the console, and ConsoleOf captures it.
 * Recognized phrases either arrive through TestBoard.Input and are acted on asynchronously, which
 * is why WaitFor polls, or are fed straight to the private heard method, which acts at once. Voice
 * choices live in the static Speech.Settings, shared by window and script speech. A test that
 * changes them must reset them afterwards.
 */
using System;
using System.IO;
using System.Speech.Synthesis;
using System.Threading;
using System.Windows.Forms;
using EZ_B;
using EZ_Builder.Config.v1;
using EZ_Builder.Script;
using EZ_Builder.UC;
using Xunit;

namespace EZ_Builder.Tests
{
    public class SpeechTests
    {
        /// <summary>Waits up to five seconds for the condition.</summary>
        internal static bool WaitFor(Func<bool> condition)
        {
            // Polls 100 times × 50 ms, about five seconds. The final check after the loop means a
            // condition that becomes true on the last sleep is still reported.
            for (int i = 0; i < 100 && !condition(); i++)
                Thread.Sleep(50);
            return condition();
        }

        static string ConsoleOf(Action action)
        {
            // Console.Out is process-wide, so the old writer is kept and restored in finally, even
            // when the action throws.
            TextWriter old = Console.Out;
            StringWriter w = new StringWriter();
            Console.SetOut(w);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(old);
            }
            return w.ToString();
        }

        [Fact]
        public void SynthesisSaysItsText()
        {
            FormSpeechSynthesis f = new FormSpeechSynthesis(new[] { TestBoard.Connected() });
            f.Configuration = new ConfigurationForm() { SpeechSyntehsisText = "hello robot" };

            string said = ConsoleOf(() => TestBoard.Call(f, "btnSay_Click", null, EventArgs.Empty));

            // The console form is "Speech: " followed by the text in quotes.
            Assert.Contains("Speech: \"hello robot\"", said);
        }

        [Fact]
        public void SettingsChosenInTheWindowApplyToWindowAndScriptSpeech()
        {
            EZB ezb = TestBoard.Connected();
            FormSpeechSettings settings = new FormSpeechSettings(new[] { ezb });
            settings.Configuration = new ConfigurationForm();
            // Choosing items in the settings combos is enough to change the shared settings; no OK
            // handler is called.
            TestBoard.Field<ComboBox>(settings, "cbGender").SelectedItem = VoiceGender.Female;
            TestBoard.Field<ComboBox>(settings, "cbRate").SelectedItem = PromptRate.Fast;
            FormSpeechSynthesis f = new FormSpeechSynthesis(new[] { ezb });
            f.Configuration = new ConfigurationForm() { SpeechSyntehsisText = "window" };
            try
            {
                string said = ConsoleOf(() =>
                {
                    TestBoard.Call(f, "btnSay_Click", null, EventArgs.Empty);
                    // Script speech goes through a new Executor on the same board. It still picks
                    // up the window's choices, because the settings are shared.
                    new Executor(ezb).ExecuteScript("say script");
                });

                // Only the quoted text, gender and rate are matched. The ".*" skips whatever the
                // output places between them.
                Assert.Matches("\"window\" voice Amy Female .* rate Fast", said);
                Assert.Matches("\"script\" voice Amy Female .* rate Fast", said);
            }
            finally
            {
                // Resets the shared static settings so later tests speak with defaults.
                Speech.Settings = new ConfigurationForm();
            }
        }

        [Fact]
        public void HeardPhraseRunsItsCommand()
        {
            EZB ezb = TestBoard.Connected();
            // The window is disposed at the end, so its recognition stops before the next test.
            using (FormSpeechRecognition f = new FormSpeechRecognition(new[] { ezb }))
            {
                f.Configuration = new ConfigurationForm();
                // Recognition picks up these keys on its own, so the direction is polled with
                // WaitFor instead of checked at once.
                TestBoard.Input("SPEECH_PHRASE=move forward", "SPEECH_CONFIDENCE=0.95", "SPEECH_ID=1");

                Assert.True(WaitFor(() => ezb.Movement.CurrentDirection == Movement.MovementDirectionEnum.Forward));
            }
        }

        [Fact]
        public void PausedRecognitionHearsNothingUntilPauseOff()
        {
            EZB ezb = TestBoard.Connected();
            using (FormSpeechRecognition f = new FormSpeechRecognition(new[] { ezb }))
            {
                f.Configuration = new ConfigurationForm();
                f.SendCommand(Constants.WindowControlCommands.PauseOn);
                TestBoard.Input("SPEECH_PHRASE=move forward", "SPEECH_CONFIDENCE=1", "SPEECH_ID=1");
                // Gives the paused window time to react if it wrongly would, before checking the
                // board is still stopped.
                Thread.Sleep(400);
                Assert.Equal(Movement.MovementDirectionEnum.Stop, ezb.Movement.CurrentDirection);

                f.SendCommand(Constants.WindowControlCommands.PauseOff);
                // This phrase uses a new SPEECH_ID value of 2.
                TestBoard.Input("SPEECH_PHRASE=move forward", "SPEECH_CONFIDENCE=1", "SPEECH_ID=2");

                Assert.True(WaitFor(() => ezb.Movement.CurrentDirection == Movement.MovementDirectionEnum.Forward));
            }
        }

        [Fact]
        public void PhraseRunsOnlyWhenConfidenceReachesTheSetting()
        {
            EZB ezb = TestBoard.Connected();
            using (FormSpeechRecognition f = new FormSpeechRecognition(new[] { ezb }))
            {
                f.Configuration = new ConfigurationForm() { VoiceRecognitionConfidence = 0.9M };

                // heard runs synchronously, so the direction can be checked right away. 0.89 is
                // below the 0.9 setting and is ignored.
                TestBoard.Call(f, "heard", "move forward", 0.89f);
                Assert.Equal(Movement.MovementDirectionEnum.Stop, ezb.Movement.CurrentDirection);

                // Exactly 0.9 runs the command, so the threshold is inclusive.
                TestBoard.Call(f, "heard", "move forward", 0.9f);
                Assert.Equal(Movement.MovementDirectionEnum.Forward, ezb.Movement.CurrentDirection);
            }
        }

        [Fact]
        public void DisablePhraseStopsListeningUntilEnablePhrase()
        {
            EZB ezb = TestBoard.Connected();
            using (FormSpeechRecognition f = new FormSpeechRecognition(new[] { ezb }))
            {
                // These two settings are scripts: "reverse" runs when listening is disabled and
                // "left" when it is enabled again. That makes each switch visible as a direction.
                f.Configuration = new ConfigurationForm() { VoiceRecognitionDisableCommand = "reverse", VoiceRecognitionEnableCommand = "left" };

                TestBoard.Call(f, "heard", "ez b stop", 1f);
                Assert.Equal(Movement.MovementDirectionEnum.Reverse, ezb.Movement.CurrentDirection);
                TestBoard.Call(f, "heard", "move forward", 1f);
                // While disabled, ordinary phrases are ignored and the board stays in Reverse.
                Assert.Equal(Movement.MovementDirectionEnum.Reverse, ezb.Movement.CurrentDirection);

                TestBoard.Call(f, "heard", "ez b start", 1f);
                Assert.Equal(Movement.MovementDirectionEnum.Left, ezb.Movement.CurrentDirection);
                TestBoard.Call(f, "heard", "move forward", 1f);
                Assert.Equal(Movement.MovementDirectionEnum.Forward, ezb.Movement.CurrentDirection);
            }
        }

        [Fact]
        public void PersonalityRunsARandomScriptAndWaitsWithinItsRange()
        {
            EZB ezb = TestBoard.Connected();
            FormPersonalityGenerator f = new FormPersonalityGenerator(new[] { ezb });
            // With min and max both 3, the next wait can only be 3 seconds, so the interval is
            // predictable.
            f.Configuration = new ConfigurationForm() { PersonalityGeneratorScript = new[] { "forward" }, PersonalityGeneratorMin = 3, PersonalityGeneratorMax = 3 };

            TestBoard.Call(f, "timer_Tick", null, EventArgs.Empty);

            Assert.True(WaitFor(() => ezb.Movement.CurrentDirection == Movement.MovementDirectionEnum.Forward));
            // The interval is set in milliseconds: 3 × 1000.
            Assert.Equal(3000, TestBoard.Field<System.Windows.Forms.Timer>(f, "timer").Interval);
            f.SendCommand(Constants.WindowControlCommands.PauseOn);
            // PauseOn stops the timer instead of just skipping ticks.
            Assert.False(TestBoard.Field<System.Windows.Forms.Timer>(f, "timer").Enabled);
        }

        [Fact]
        public void PersonalitySkipsWhileMovingOnlyWhenSetTo()
        {
            EZB ezb = TestBoard.Connected();
            FormPersonalityGenerator f = new FormPersonalityGenerator(new[] { ezb });
            f.Configuration = new ConfigurationForm() { PersonalityGeneratorScript = new[] { "forward" } };
            // The board is already moving Left before the tick. With the default configuration the
            // tick then runs nothing.
            ezb.Movement.GoLeft();

            TestBoard.Call(f, "timer_Tick", null, EventArgs.Empty);
            // A 300 ms wait gives a wrongly started script time to show up before asserting Left.
            Thread.Sleep(300);
            Assert.Equal(Movement.MovementDirectionEnum.Left, ezb.Movement.CurrentDirection);

            f.Configuration.PersonalityGeneratorDisableWhenMoving = false;
            TestBoard.Call(f, "timer_Tick", null, EventArgs.Empty);
            Assert.True(WaitFor(() => ezb.Movement.CurrentDirection == Movement.MovementDirectionEnum.Forward));
        }
    }
}
