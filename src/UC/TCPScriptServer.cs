/*
 * Runs script lines sent over TCP on one board. Start opens a listener on every address, and a
 * background thread accepts clients, giving each its own thread and its own Executor. Each
 * non-blank line a client sends runs, and one reply line goes back. Connected sockets are kept per
 * server in _connected so that Stop can close them. Their names are kept in the static Clients
 * list shared by all servers, and ClientsChanged is raised after each add or remove.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;
    using EZ_B;
    using EZ_Builder.Script;

    /// <summary>
    /// The Connection window's TCP server for one board: every line a client sends runs as a
    /// script command on the board, and the client gets the error text back, else the values the
    /// command reported (GetADC…), else OK. The clients of all servers are kept in one list that
    /// the TCP Client List window follows.
    /// </summary>
    public class TCPScriptServer
    {
        /// <summary>
        /// Each entry is "Board n: " followed by the client's remote end point; changeClients adds
        /// and removes entries under lock(Clients).
        /// </summary>
        public static readonly List<string> Clients = new List<string>();
        /// <summary>
        /// Raised with a null sender on the client's own thread.
        /// </summary>
        public static event EventHandler ClientsChanged;

        private readonly EZB _ezb;
        private readonly int _boardIndex;
        private readonly List<TcpClient> _connected = new List<TcpClient>();
        private TcpListener _listener;

        public TCPScriptServer(EZB ezb, int boardIndex)
        {
            this._ezb = ezb;
            this._boardIndex = boardIndex;
        }

        public bool IsRunning
        {
            get
            {
                return this._listener != null;
            }
        }

        public void Start(int port)
        {
            // Stopping first closes the previous listener and its clients; Start throws a
            // SocketException when the port can't be bound, leaving _listener null.
            this.Stop();
            TcpListener listener = new TcpListener(IPAddress.Any, port);
            listener.Start();
            this._listener = listener;
            new Thread(delegate () { this.accept(listener); }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            if (this._listener == null)
                return;
            this._listener.Stop();
            this._listener = null;
            // Closing each client makes its blocked ReadLine fail, so its serve thread ends and
            // removes itself; it waits on this lock until the loop is done.
            lock (this._connected)
            {
                foreach (TcpClient c in this._connected)
                    c.Close();
            }
        }

        private void accept(TcpListener listener)
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    // AcceptTcpClient throws once the listener is stopped, which ends this thread.
                    client = listener.AcceptTcpClient();
                }
                catch
                {
                    return;
                }
                new Thread(delegate () { this.serve(client); }) { IsBackground = true }.Start();
            }
        }

        private void serve(TcpClient client)
        {
            // Built once, so the same text is removed from Clients when the client leaves.
            string name = string.Format("Board {0}: {1}", this._boardIndex, client.Client.RemoteEndPoint);
            lock (this._connected)
                this._connected.Add(client);
            changeClients(name, true);
            // With its own Executor and report buffer, each client's logged values stay apart from
            // those of other clients.
            Executor executor = new Executor(this._ezb);
            StringBuilder reported = new StringBuilder();
            executor.OnLog += delegate (Executor sender, string message) { reported.Append(message).Append("; "); };
            try
            {
                using (StreamReader reader = new StreamReader(client.GetStream()))
                using (StreamWriter writer = new StreamWriter(client.GetStream()))
                {
                    writer.AutoFlush = true;
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Blank lines get no reply.
                        if (line.Trim() == string.Empty)
                            continue;
                        string error;
                        reported.Length = 0;
                        try
                        {
                            error = executor.ExecuteScript(line);
                        }
                        catch (Exception ex)
                        {
                            error = ex.Message;
                        }
                        // The reply is the trimmed error text; with no error, it is the logged
                        // values without the last separator (logs A and B give "A; B"); with
                        // neither, it is OK.
                        writer.WriteLine(!string.IsNullOrEmpty(error) ? error.Trim() : reported.Length > 0 ? reported.ToString().TrimEnd(' ', ';') : "OK");
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                // Runs whether the client ended the stream, the connection failed or Stop closed
                // it, so the client leaves both lists.
                client.Close();
                lock (this._connected)
                    this._connected.Remove(client);
                changeClients(name, false);
            }
        }

        private static void changeClients(string name, bool added)
        {
            lock (Clients)
            {
                if (added)
                    Clients.Add(name);
                else
                    Clients.Remove(name);
            }
            // Raised after the lock is released, so a handler can take the lock itself to read
            // Clients.
            if (ClientsChanged != null)
                ClientsChanged(null, EventArgs.Empty);
        }
    }
}
