namespace EZ_Builder.UC
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using EZ_B;

    public class HTTPDServer
    {
        public List<string> Users = new List<string>();
        public Form ParentForm;
        public bool IsRunning;

        public HTTPDServer(EZB ezb)
        {
        }

        public void StartServer(int port)
        {
        }

        public void StopServer()
        {
        }
    }
}
