// Stand-in for the board library's Vuzix head tracker (video eyewear): no device. The head's angles
// in degrees are read from the stand-in input file on every read: VUZIX_YAW (+ = turned right) and
// VUZIX_PITCH (+ = looking up).
namespace EZ_B
{
    public class Vuzix
    {
        public double Yaw { get { return StandInInput.GetDouble("VUZIX_YAW"); } }
        public double Pitch { get { return StandInInput.GetDouble("VUZIX_PITCH"); } }
    }
}
