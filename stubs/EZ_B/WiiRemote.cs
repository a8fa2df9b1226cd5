// Stand-in for the board library's Wii Remote reader (a Bluetooth Wiimote with nunchuk): no device.
// Tilt, nunchuk stick and buttons are read from the stand-in input file on every read:
// WII<n>_TILT_X, WII<n>_TILT_Y, WII<n>_NUN_X, WII<n>_NUN_Y (-1..1, 0 = level or centred) and
// WII<n>_A, _B, _MINUS, _PLUS, _ONE, _TWO, _C, _Z (1 = down), n being the remote's number 1-4.
namespace EZ_B
{
    public class WiiRemote
    {
        public enum ButtonEnum
        {
            A, B, Minus, Plus, One, Two, C, Z
        }

        readonly string _prefix;

        public WiiRemote(int number)
        {
            _prefix = "WII" + number + "_";
        }

        public double TiltX { get { return Axis("TILT_X"); } }
        public double TiltY { get { return Axis("TILT_Y"); } }
        public double NunchukX { get { return Axis("NUN_X"); } }
        public double NunchukY { get { return Axis("NUN_Y"); } }

        public bool GetButton(ButtonEnum button)
        {
            return StandInInput.GetBool(_prefix + button.ToString().ToUpper());
        }

        double Axis(string name)
        {
            return System.Math.Max(-1, System.Math.Min(1, StandInInput.GetDouble(_prefix + name)));
        }
    }
}
