// Stand-in for the EZ_B library's Brookstone Rover link (a tracked rover reached over its own
// WiFi). No rover here and no network traffic: every command is logged through the board's Log.
namespace EZ_B
{
    public class BrookstoneRover
    {
        readonly EZB _ezb;

        public bool IsConnected { get; private set; }

        public BrookstoneRover(EZB ezb)
        {
            _ezb = ezb;
        }

        public void Connect()
        {
            IsConnected = true;
            _ezb.Log("Rover connect");
        }

        public void Disconnect()
        {
            if (IsConnected)
                _ezb.Log("Rover disconnect");
            IsConnected = false;
        }

        /// <summary>Track speeds from -255 (full reverse) to 255 (full forward); 0 stops the track.</summary>
        public void SetTracks(int left, int right)
        {
            if (IsConnected)
                _ezb.Log(string.Format("Rover tracks left {0} right {1}", left, right));
        }
    }
}
