// Stand-in for the EZ_B library's AR Drone link (a quadcopter reached over its own WiFi). No drone
// here and no network traffic: every command is logged through the board's Log.
namespace EZ_B
{
    public class ARDrone
    {
        readonly EZB _ezb;

        public bool IsConnected { get; private set; }

        public ARDrone(EZB ezb)
        {
            _ezb = ezb;
        }

        public void Connect()
        {
            IsConnected = true;
            _ezb.Log("Drone connect");
        }

        public void Disconnect()
        {
            if (IsConnected)
                _ezb.Log("Drone disconnect");
            IsConnected = false;
        }

        public void TakeOff() { Send("take off"); }
        public void Land() { Send("land"); }
        public void Hover() { Send("hover"); }

        /// <summary>Each value from -1 to 1: roll right, pitch backward, yaw right, gaz up are positive.</summary>
        public void SetProgressiveInputValues(float roll, float pitch, float yaw, float gaz)
        {
            Send(string.Format(System.Globalization.CultureInfo.InvariantCulture, "roll {0} pitch {1} yaw {2} gaz {3}", roll, pitch, yaw, gaz));
        }

        void Send(string command)
        {
            if (IsConnected)
                _ezb.Log("Drone " + command);
        }
    }
}
