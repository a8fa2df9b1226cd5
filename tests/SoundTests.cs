/*
 * These tests drive the sound windows through their private handlers by reflection and check what
 * reaches the connected board. Board output is captured through OnLog, and servo positions and
 * movement direction are read back from the board. Microphone levels are supplied with
 * TestBoard.Input. Lines must be subscribed before the action under test, because it only collects
 * lines logged after the call. Reopen round-trips a form's configuration through project XML, so
 * the tests show that added files and script values survive saving.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EZ_B;
using EZ_Builder.Config.v1;
using EZ_Builder.UC;
using Xunit;
using P = EZ_B.Servo.ServoPortEnum;

namespace EZ_Builder.Tests
{
    public class SoundTests
    {
        /// <summary>The board's output lines from now on, without time and board name.</summary>
        static List<string> Lines(EZB ezb)
        {
            List<string> lines = new List<string>();
            // Each logged line keeps only the text after the first ": ". The handler stays
            // subscribed for the board's lifetime, so the returned list keeps growing with every
            // later log line.
            ezb.OnLog += (s, line) => lines.Add(line.Substring(line.IndexOf(": ") + 2));
            return lines;
        }

        /// <summary>The project saved as XML and opened again.</summary>
        static ConfigurationForm Reopen(ConfigurationForm cf)
        {
            // Wraps the single form in a whole Configuration, because only a complete project is
            // serialized. Index 0 is therefore the same form after the XML round trip.
            Configuration c = new Configuration { ConfigurationFormList = new[] { cf } };
            return ConfigurationTools.DeserializeConfiguration(ConfigurationTools.GetConfigurationXML(c)).ConfigurationFormList[0];
        }

        [Fact]
        public void ToneKeysAndRandomNotesPlayOnTheDigitalPort()
        {
            // Lines is attached before any call, so the first captured entry is the keyboard note.
            EZB ezb = TestBoard.Connected();
            List<string> lines = Lines(ezb);
            FormTone f = new FormTone(new[] { ezb });
            f.Configuration = new ConfigurationForm { DigitalPort = Digital.DigitalPortEnum.D3, KeyboardNoteLengh = 5, RandomNoteLength = 1, RandomNoteCount = 3 };
            // The keyboard note uses KeyboardNoteLengh for its length. As4 on D3 with 5 gives
            // exactly "Tone D3 As4 5ms".
            TestBoard.Call(f, "playNote", Tone.NotesEnum.As4);
            Assert.Equal(new[] { "Tone D3 As4 5ms" }, lines);
            TestBoard.Call(f, "btnRandom_Click", null, EventArgs.Empty);
            // One keyboard line plus RandomNoteCount = 3 random notes makes 4 lines.
            Assert.Equal(4, lines.Count);
            // Random notes are only checked by pattern: a letter A to G, an optional sharp "s",
            // octave 4 to 6, and the RandomNoteLength of 1 ms.
            Assert.All(lines.Skip(1), l => Assert.Matches("^Tone D3 [A-G]s?[4-6] 1ms$", l));
        }

        [Fact]
        public void SoundboardKeepsFilesInTheProjectAndPlaysThem()
        {
            // A 20 ms, 8 kHz, 8-bit mono WAVE file.
            byte[] wav = new byte[44 + 160];
            using (BinaryWriter w = new BinaryWriter(new MemoryStream(wav)))
            {
                // Writes the standard 44-byte header. The RIFF size is 36 + 160 = 196, the file
                // length minus 8. Sample rate and byte rate are both 8000 for 1-byte mono samples.
                w.Write("RIFF".ToCharArray()); w.Write(36 + 160); w.Write("WAVEfmt ".ToCharArray()); w.Write(16); w.Write((short)1); w.Write((short)1);
                // The 160 data bytes stay zero; 8000 samples a second for 20 ms gives 160.
                w.Write(8000); w.Write(8000); w.Write((short)1); w.Write((short)8); w.Write("data".ToCharArray()); w.Write(160);
            }
            // A GUID in the name keeps parallel or repeated runs from sharing a file.
            string file = Path.Combine(Path.GetTempPath(), "beep-" + Guid.NewGuid() + ".wav");
            File.WriteAllBytes(file, wav);
            FormSoundBoard f = new FormSoundBoard(new[] { TestBoard.Connected() });
            f.Configuration = new ConfigurationForm();
            // addFile stores the bytes in the configuration, not just the path. The reopened copy
            // can then be compared byte for byte with wav.
            TestBoard.Call(f, "addFile", file);

            // A fresh window on a different board shows that the file list comes only from the
            // reopened configuration.
            FormSoundBoard back = new FormSoundBoard(new[] { TestBoard.Connected() });
            back.Configuration = Reopen(f.Configuration);
            ListBox list = TestBoard.Field<ListBox>(back, "lbFiles");
            // The list shows the bare file name, not the temp path.
            Assert.Equal(new object[] { Path.GetFileName(file) }, list.Items.Cast<object>());
            Assert.Equal(wav, back.Configuration.SoundBoardList[0].Contents);
            list.SelectedIndex = 0;
            TestBoard.Call(back, "btnPlay_Click", null, EventArgs.Empty);
            Assert.Equal("Playing " + Path.GetFileName(file), TestBoard.Field<Label>(back, "lblStatus").Text);
            // Stop is called so that playback started by the test does not keep running.
            TestBoard.Call(back, "btnStop_Click", null, EventArgs.Empty);
        }

        [Fact]
        public void MP3TriggerSendsTheBoardsSerialCommands()
        {
            EZB ezb = TestBoard.Connected();
            List<string> lines = Lines(ezb);
            FormMP3Trigger f = new FormMP3Trigger(new[] { ezb });
            f.Configuration = new ConfigurationForm { DigitalPort = Digital.DigitalPortEnum.D5, MP3TriggerBaudRate = Uart.BAUD_RATE_ENUM.BAUD_38400 };
            // The handlers are invoked in the order play, next, previous, stop, and the asserted
            // commands follow that order.
            TestBoard.Field<NumericUpDown>(f, "nudTrack").Value = 3;
            foreach (string handler in new[] { "btnPlay_Click", "btnNext_Click", "btnPrev_Click", "btnStop_Click" })
                TestBoard.Call(f, handler, null, EventArgs.Empty);
            TestBoard.Field<TrackBar>(f, "tbVolume").Value = 40;
            TestBoard.Call(f, "tbVolume_Scroll", null, EventArgs.Empty);
            // The board prefix is stripped so only command bytes remain. 03 is the track set in
            // nudTrack and 28 is hex for the volume 40.
            Assert.Equal(new[] { "54 03", "46", "52", "4F", "56 28" }, lines.Select(l => l.Replace("Serial D5 BAUD_38400 ", "")));
            // The scroll handler also stores the volume back into the configuration.
            Assert.Equal(40, f.Configuration.MP3TriggerVolume);
        }

        [Fact]
        public void SoundServoSetsTheMicrophoneLevelTimesScalarWithinTheRange()
        {
            EZB ezb = TestBoard.Connected();
            // The servo range is 10 to 90, so inversion mirrors a position p to 10 + 90 - p.
            ConfigurationForm cf = new ConfigurationForm { ServoPort = P.D2, ServoMin = 10, ServoMax = 90, SoundServoScalar = 1.5f };
            FormSoundServo f = new FormSoundServo(new[] { ezb });
            f.Configuration = cf;
            TestBoard.Input("MIC_LEFT=40", "MIC_RIGHT=20");
            TestBoard.Call(f, "timer_Tick", null, EventArgs.Empty);
            // The expected value for left 40, right 20 and scalar 1.5 is 58.
            Assert.Equal(58, ezb.Servo.GetServoPosition(P.D2));
            cf.ServoInvertDirection = true;
            TestBoard.Call(f, "timer_Tick", null, EventArgs.Empty);
            // Same reading with inversion: 100 - 58 = 42.
            Assert.Equal(42, ezb.Servo.GetServoPosition(P.D2));
            // Input rewrites the whole file, so MIC_LEFT is no longer given here.
            TestBoard.Input("MIC_RIGHT=100");
            TestBoard.Call(f, "timer_Tick", null, EventArgs.Empty);
            // A loud right channel pushes the position to the 90 end; inverted, that becomes the
            // 10 end of the range.
            Assert.Equal(10, ezb.Servo.GetServoPosition(P.D2));
        }

        [Fact]
        public void SoundScriptMovesEachServoThroughItsTimedValues()
        {
            EZB ezb = TestBoard.Connected();
            List<string> moves = new List<string>();
            // Records every move, so the assertion checks both the order and the values.
            ezb.Servo.OnServoMove += (port, position) => moves.Add(port + "=" + position);
            FormSoundScript f = new FormSoundScript(new[] { ezb });
            f.Configuration = new ConfigurationForm();
            // Values are "ms=position" pairs in any order. D1 moves to 10 at 0 ms and 30 at 100
            // ms; D2 moves to 20 at 50 ms.
            foreach (var (port, values) in new[] { (P.D1, "100=30, 0=10"), (P.D2, "50=20") })
            {
                TestBoard.Field<ComboBox>(f, "cbPort").SelectedItem = port;
                TestBoard.Field<TextBox>(f, "tbValues").Text = values;
                TestBoard.Call(f, "btnAdd_Click", null, EventArgs.Empty);
            }
            // The port combo still holds D2 here. The entry is refused because of its value, and
            // the test only checks the start of the status message.
            TestBoard.Field<TextBox>(f, "tbValues").Text = "10=500";
            TestBoard.Call(f, "btnAdd_Click", null, EventArgs.Empty);
            Assert.StartsWith("\"10=500\" is not ms=position", TestBoard.Field<Label>(f, "lblStatus").Text);

            FormSoundScript back = new FormSoundScript(new[] { ezb });
            back.Configuration = Reopen(f.Configuration);
            // Play runs in the background, so the loop polls up to 100 × 10 ms until three moves
            // arrive.
            TestBoard.Call(back, "btnPlay_Click", null, EventArgs.Empty);
            for (int i = 0; i < 100 && moves.Count < 3; i++)
                Thread.Sleep(10);
            // Moves from both servos merge in time order: 0 ms, 50 ms, 100 ms. The refused
            // "10=500" never plays.
            Assert.Equal(new[] { "D1=10", "D2=20", "D1=30" }, moves);
        }

        [Fact]
        public void SoundMovementTurnsTowardTheLouderSide()
        {
            EZB ezb = TestBoard.Connected();
            FormSoundMovement f = new FormSoundMovement(new[] { ezb });
            // Each side has its own threshold: left 20, right 30.
            f.Configuration = new ConfigurationForm { SoundLeftMinDB = 20, SoundRightMinDB = 30 };
            // (30,10): only left is loud enough, so Left. (30,40): right is louder and over 30, so
            // Right. (30,25): right is below its 30, so Left. (10,29): both are under their
            // thresholds, so Stop.
            var expected = new[] { ("30", "10", Movement.MovementDirectionEnum.Left), ("30", "40", Movement.MovementDirectionEnum.Right), ("30", "25", Movement.MovementDirectionEnum.Left), ("10", "29", Movement.MovementDirectionEnum.Stop) };
            foreach (var (left, right, direction) in expected)
            {
                TestBoard.Input("MIC_LEFT=" + left, "MIC_RIGHT=" + right);
                TestBoard.Call(f, "timer_Tick", null, EventArgs.Empty);
                Assert.Equal(direction, ezb.Movement.CurrentDirection);
            }
        }
    }
}
