using EZ_B;

namespace EZ_Builder.Script
{
    /// <summary>
    /// The MP3 Trigger board's serial commands, sent out of a digital port: 'T' and a track number
    /// plays that track, 'F' the next, 'R' the previous, 'O' stops (or starts) playing, and 'V' and a
    /// byte sets the volume, 0 loudest.
    /// </summary>
    public static class MP3Trigger
    {
        public static void PlayTrack(EZB ezb, Digital.DigitalPortEnum port, Uart.BAUD_RATE_ENUM baud, int track)
        {
            ezb.Uart.SendSerial(port, baud, new byte[] { (byte)'T', (byte)track });
        }

        public static void Next(EZB ezb, Digital.DigitalPortEnum port, Uart.BAUD_RATE_ENUM baud)
        {
            ezb.Uart.SendSerial(port, baud, new byte[] { (byte)'F' });
        }

        public static void Prev(EZB ezb, Digital.DigitalPortEnum port, Uart.BAUD_RATE_ENUM baud)
        {
            ezb.Uart.SendSerial(port, baud, new byte[] { (byte)'R' });
        }

        public static void Stop(EZB ezb, Digital.DigitalPortEnum port, Uart.BAUD_RATE_ENUM baud)
        {
            ezb.Uart.SendSerial(port, baud, new byte[] { (byte)'O' });
        }

        public static void SetVolume(EZB ezb, Digital.DigitalPortEnum port, Uart.BAUD_RATE_ENUM baud, int volume)
        {
            ezb.Uart.SendSerial(port, baud, new byte[] { (byte)'V', (byte)volume });
        }
    }
}
