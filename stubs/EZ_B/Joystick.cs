// Stand-in for the board library's game controller reader (a DirectInput joystick): no device. Its
// axes and buttons are read from the stand-in input file on every read: JOY<n>_X1, JOY<n>_Y1,
// JOY<n>_X2, JOY<n>_Y2 (-1..1, 0 = centred, Y +1 = pushed forward) and JOY<n>_BUTTON<b> (1 = down).
namespace EZ_B
{
    public class Joystick
    {
        public const int BUTTON_COUNT = 13;

        readonly string _prefix;

        public Joystick(int number)
        {
            _prefix = "JOY" + number + "_";
        }

        public double X1 { get { return Axis("X1"); } }
        public double Y1 { get { return Axis("Y1"); } }
        public double X2 { get { return Axis("X2"); } }
        public double Y2 { get { return Axis("Y2"); } }

        /// <summary>Button 0..BUTTON_COUNT-1, true while held down.</summary>
        public bool GetButton(int button)
        {
            return StandInInput.GetBool(_prefix + "BUTTON" + button);
        }

        double Axis(string name)
        {
            return System.Math.Max(-1, System.Math.Min(1, StandInInput.GetDouble(_prefix + name)));
        }
    }
}
