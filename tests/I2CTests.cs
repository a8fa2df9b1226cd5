/*
 * Checks the I2C device windows on a connected test board: the bytes written for a BlinkM colour,
 * compass heading with offset, BV4615 codes driving movement with toggle-bit repeat handling, and
 * MMA7455 readings shown as signed values in g. Input lines such as "I2C_16=…" feed the bytes a
 * read returns. A forced timer_Tick then runs one read cycle at once. Writes are checked through
 * the board's log lines.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using EZ_B;
using EZ_Builder.Config.v1;
using EZ_Builder.UC;
using Xunit;

namespace EZ_Builder.Tests
{
    public class I2CTests
    {
        /// <summary>
        /// Subscribes to the board's log and keeps each line after its first ": ", which drops the
        /// board-name prefix. Lines collect from this call on, so earlier connect output is not
        /// included. The handler is never removed, so the list keeps growing while the board lives.
        /// </summary>
        static List<string> LogOf(EZB ezb)
        {
            List<string> lines = new List<string>();
            ezb.OnLog += (sender, line) => lines.Add(line.Substring(line.IndexOf(": ") + 2));
            return lines;
        }

        [Fact]
        public void BlinkMIsSetToTheChosenColourAtItsHexAddress()
        {
            EZB ezb = TestBoard.Connected();
            List<string> log = LogOf(ezb);
            FormBlinkM f = new FormBlinkM(new[] { ezb });
            // The address is given as hex text. The expected log shows it as 26, its decimal
            // value.
            f.Configuration = new ConfigurationForm() { I2CAddress = "0x1A" };

            TestBoard.Call(f, "setColour", Color.FromArgb(255, 128, 0));

            // The colour (255, 128, 0) appears as the bytes FF 80 00, after a first write to the
            // same address.
            Assert.Equal(new[] { "I2C write 26 6F", "I2C write 26 6E FF 80 00" }, log);
        }

        [Fact]
        public void CompassShowsTheHeadingPlusItsOffset()
        {
            EZB ezb = TestBoard.Connected();
            FormSureDualAxisCompass f = new FormSureDualAxisCompass(new[] { ezb });
            f.Configuration = new ConfigurationForm() { CompassOffsetDegrees = 10 };
            // X at no field (2048), Y at +1024: the field points at 90 degrees.
            TestBoard.Input("I2C_16=0x08,0x00,0x0C,0x00");

            TestBoard.Call(f, "timer_Tick", null, EventArgs.Empty);

            // The expected 100° is the 90 degrees described above plus CompassOffsetDegrees 10.
            Assert.Equal("100°", TestBoard.Field<Label>(f, "lblHeading").Text);
        }

        [Fact]
        public void BV4615CodeRunsItsCommand()
        {
            EZB ezb = TestBoard.Connected();
            FormBV4615 f = new FormBV4615(new[] { ezb });
            f.Configuration = new ConfigurationForm();
            TestBoard.Input("I2C_16=0x30,0x06");

            TestBoard.Call(f, "timer_Tick", null, EventArgs.Empty);

            // The movement is started off the calling thread, so the test polls for it.
            Assert.True(SpeechTests.WaitFor(() => ezb.Movement.CurrentDirection == Movement.MovementDirectionEnum.Forward));
        }

        [Fact]
        public void BV4615RunsAKeyAgainOnlyWhenItsToggleBitChanges()
        {
            EZB ezb = TestBoard.Connected();
            FormBV4615 f = new FormBV4615(new[] { ezb });
            f.Configuration = new ConfigurationForm();
            TestBoard.Input("I2C_16=0x30,0x06");
            // The first tick runs the code; the board is then stopped so a second run would show
            // up as movement again.
            TestBoard.Call(f, "timer_Tick", null, EventArgs.Empty);
            Assert.True(SpeechTests.WaitFor(() => ezb.Movement.CurrentDirection == Movement.MovementDirectionEnum.Forward));
            ezb.Movement.GoStop();

            // Same bytes as before: the key is treated as held and not run again. The test sleeps
            // 300 ms to give an unwanted run time to show.
            TestBoard.Call(f, "timer_Tick", null, EventArgs.Empty);
            Thread.Sleep(300);
            Assert.Equal(Movement.MovementDirectionEnum.Stop, ezb.Movement.CurrentDirection);

            // The first byte now differs from 0x30 only in its 0x08 bit, and the second byte is
            // still 0x06. That counts as a new press of the same key.
            TestBoard.Input("I2C_16=0x38,0x06");
            TestBoard.Call(f, "timer_Tick", null, EventArgs.Empty);
            Assert.True(SpeechTests.WaitFor(() => ezb.Movement.CurrentDirection == Movement.MovementDirectionEnum.Forward));
        }

        [Fact]
        public void MMA7455ShowsSignedXYZ()
        {
            EZB ezb = TestBoard.Connected();
            List<string> log = LogOf(ezb);
            FormMMA7455 f = new FormMMA7455(new[] { ezb });
            f.Configuration = new ConfigurationForm();
            // 0xC0 read as a signed byte is 192 − 256 = −64. The expected g values show 64 counts
            // per g: 64 → 1.00, −64 → −1.00 and 32 → 0.50.
            TestBoard.Input("I2C_16=64,0xC0,32");

            TestBoard.Call(f, "timer_Tick", null, EventArgs.Empty);

            // Each tick is expected to make exactly these two writes before reading.
            Assert.Equal(new[] { "I2C write 16 16 05", "I2C write 16 06" }, log);
            Assert.Equal("X: 64 (1.00 g)\nY: -64 (-1.00 g)\nZ: 32 (0.50 g)\n", TestBoard.Field<Label>(f, "lblValues").Text);
        }
    }
}
