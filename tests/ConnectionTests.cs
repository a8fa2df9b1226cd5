/*
 * Exercises the connection-related windows against five named boards: per-board connect and
 * disconnect with status text and a connect script, a TCP command server and its client list, the
 * debug log, the benchmark, the project summary, a registry-backed setting and the release-all
 * menu. The shared helpers make the boards, pick a free TCP port, open a connection window on a
 * given configuration and poll a condition while pumping the WinForms message loop. Work that
 * reaches the UI thread later, such as scripts and list updates, is checked through WaitFor rather
 * than asserted at once.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using EZ_B;
using EZ_Builder.Config.v1;
using EZ_Builder.UC;
using Xunit;

namespace EZ_Builder.Tests
{
    public class ConnectionTests
    {
        /// <summary>
        /// Makes five boards named "Board 0" to "Board 4". Tests look for that index in log and
        /// list text, such as "Board 3: Connected on COM9".
        /// </summary>
        internal static EZB[] Boards()
        {
            return Enumerable.Range(0, 5).Select(i => new EZB("Board " + i)).ToArray();
        }

        /// <summary>
        /// Listening on port 0 lets the OS choose an unused loopback port. The listener is stopped
        /// again, so the port is free for the server under test to bind.
        /// </summary>
        internal static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// Checks the condition up to 100 times, 50 ms apart, so it waits about 5 seconds at most.
        /// DoEvents runs queued UI-thread work between checks. The result is the condition's value
        /// after the last wait, so a late success still passes.
        /// </summary>
        internal static bool WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return done();
        }

        /// <summary>
        /// The configuration is set before Show, so whatever runs when the window opens already
        /// sees the test's ports and scripts.
        /// </summary>
        static FormConnection Connection(EZB[] ezbs, ConfigurationForm cf)
        {
            FormConnection f = new FormConnection(ezbs);
            f.Configuration = cf;
            f.Show();
            return f;
        }

        [Fact]
        public void ConnectionConnectsEachBoardAndRunsItsScript()
        {
            EZB[] ezbs = Boards();
            ConfigurationForm cf = new ConfigurationForm();
            cf.ConnectionPorts[0] = "COM3";
            cf.ConnectionPorts[1] = "COM4";
            // Only board 0 gets a script. Its servo reaching 20 proves the script ran after that
            // connection.
            cf.ConnectionEstablishedScripts[0] = "Servo(D1, 20)";
            FormConnection f = Connection(ezbs, cf);
            Label[] status = TestBoard.Field<Label[]>(f, "_status");

            // The connected script may finish after connect returns, so its effect is polled
            // rather than asserted at once.
            TestBoard.Call(f, "connect", 0);
            Assert.True(WaitFor(() => ezbs[0].Servo.GetServoPosition(Servo.ServoPortEnum.D1) == 20));
            // Connecting index 0 must not touch board 1, even though board 1 has a port
            // configured.
            Assert.False(ezbs[1].IsConnected);

            TestBoard.Call(f, "connect", 1);
            Assert.True(ezbs[1].IsConnected);
            TestBoard.Call(f, "disconnect", 0);
            Assert.False(ezbs[0].IsConnected);
            Assert.Equal("Disconnected", status[0].Text);

            // Board 2 has no entry in ConnectionPorts, so the attempt fails with a status message
            // instead of connecting.
            TestBoard.Call(f, "connect", 2);
            Assert.False(ezbs[2].IsConnected);
            Assert.Equal("No port name given", status[2].Text);
            f.Close();
        }

        [Fact]
        public void TCPServerRunsEachLineOnItsBoardAndListsTheClient()
        {
            EZB[] ezbs = Boards();
            ConfigurationForm cf = new ConfigurationForm();
            cf.ConnectionPorts[0] = "COM3";
            cf.ConnectionTCPEnabled[0] = true;
            // The free port is stored in the configuration and read back below to open the client.
            cf.ConnectionTCPPorts[0] = FreePort();
            FormConnection f = Connection(ezbs, cf);
            FormTCPClients clients = new FormTCPClients(ezbs);
            clients.Show();
            ListBox list = TestBoard.Field<ListBox>(clients, "lbClients");
            TestBoard.Call(f, "connect", 0);

            using (TcpClient client = new TcpClient("127.0.0.1", cf.ConnectionTCPPorts[0]))
            {
                StreamReader reader = new StreamReader(client.GetStream());
                StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true };
                writer.WriteLine("Servo(D2, 40)");
                // The test reads the servo position straight after reading "OK", so it expects the
                // reply to come only after the command has run.
                Assert.Equal("OK", reader.ReadLine());
                Assert.Equal(40, ezbs[0].Servo.GetServoPosition(Servo.ServoPortEnum.D2));
                // The client list fills from the server side, so the test waits for it. The entry
                // is the board name followed by the client's address and port.
                Assert.True(WaitFor(() => list.Items.Count == 1));
                Assert.StartsWith("Board 0: 127.0.0.1:", (string)list.Items[0]);

                // The fed reading "ADC0=123" comes back as the reply "ADC0: 123".
                TestBoard.Input("ADC0=123");
                writer.WriteLine("GetADC(ADC0)");
                Assert.Equal("ADC0: 123", reader.ReadLine());

                writer.WriteLine("Servo(D2, nonsense)");
                // A line that fails to parse still gets a one-line reply, but not "OK", so the
                // stream stays in step for later lines.
                Assert.NotEqual("OK", reader.ReadLine());
            }
            // Disposing the client closes the socket, and the server is expected to drop it from
            // the list.
            Assert.True(WaitFor(() => list.Items.Count == 0));

            TestBoard.Call(f, "disconnect", 0);
            // After disconnecting board 0, its TCP port is expected to refuse connections.
            Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", cf.ConnectionTCPPorts[0]));
            clients.Close();
            f.Close();
        }

        [Fact]
        public void DebugShowsTheLogOfEveryBoard()
        {
            EZB[] ezbs = Boards();
            FormDebug f = new FormDebug(ezbs);
            f.Configuration = new ConfigurationForm();
            // The form is never shown, yet its log box already holds the line, prefixed with the
            // board's name.
            ezbs[3].Connect("COM9");
            Assert.Contains("Board 3: Connected on COM9", TestBoard.Field<TextBox>(f, "tbLog").Text);
            f.Dispose();
        }

        [Fact]
        public void BenchmarkGivesCommandsPerSecondOfAConnectedBoard()
        {
            EZB[] ezbs = Boards();
            ConfigurationForm cf = new ConfigurationForm();
            // EZBIndex picks the board to measure: "Board 1" here.
            cf.EZBIndex = 1;
            FormBenchmark f = new FormBenchmark(ezbs);
            f.Configuration = cf;
            Label result = TestBoard.Field<Label>(f, "lblResult");

            TestBoard.Call(f, "btnStart_Click", null, EventArgs.Empty);
            Assert.Equal("Board 1 is not connected", result.Text);

            ezbs[1].Connect("COM1");
            TestBoard.Call(f, "btnStart_Click", null, EventArgs.Empty);
            // The pattern allows only a whole number of at least 1 with no leading zero, so a rate
            // of 0 fails the test.
            Assert.Matches("^[1-9][0-9]* commands per second$", result.Text);
        }

        [Fact]
        public void ProjectSummaryListsEachWindowWithItsPorts()
        {
            ConfigurationForm servo = new ConfigurationForm { Title = "Neck", FormType = ConfigurationForm.FormTypeEnum.Servo_Vertical, ServoPort = Servo.ServoPortEnum.D4, EZBIndex = 2 };
            ConfigurationForm ping = new ConfigurationForm { Title = "Ping", FormType = ConfigurationForm.FormTypeEnum.PingRadar, ServoPort = Servo.ServoPortEnum.D7 };
            // The summary reads the configurations passed to LoadConfiguration, not open windows.
            // Its board list is only a constructor argument.
            FormBoardSummary f = new FormBoardSummary(Boards());

            f.LoadConfiguration(new[] { servo, ping });

            ListView list = TestBoard.Field<ListView>(f, "lvSummary");
            // Each row's columns are title, form type, board index and port, in that order.
            Assert.Equal(new[] { "Neck", "Servo_Vertical", "2", "D4" }, list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            // The ping window's port column is expected to list three ports, starting with its
            // ServoPort D7.
            Assert.Equal("D7, D0, D1", list.Items[1].SubItems[3].Text);
        }

        [Fact]
        public void ConfigurationSavesEachCheckBoxToTheRegistry()
        {
            // The previous value, or "1" if missing, is read first so the finally block can put it
            // back whatever the asserts do.
            string before = Common.GetRegistryEntry(Constants.RegistryKeys.ShowDidYouKnow, "1");
            try
            {
                Common.SetRegistryEntry(Constants.RegistryKeys.ShowDidYouKnow, "1");
                FormConfiguration f = new FormConfiguration(Boards());
                CheckBox check = f.Controls.OfType<CheckBox>().Single(c => c.Text.Contains("Did You Know"));
                Assert.True(check.Checked);

                check.Checked = false;
                // Unchecking writes "0" right away, with no separate save step.
                Assert.Equal("0", Common.GetRegistryEntry(Constants.RegistryKeys.ShowDidYouKnow, "1"));
            }
            finally
            {
                Common.SetRegistryEntry(Constants.RegistryKeys.ShowDidYouKnow, before);
            }
        }

        [Fact]
        public void ReleaseAllReleasesTheServosOfEveryConnectedBoard()
        {
            using (FormMain main = new FormMain())
            {
                // The main window's own board array is used, so its menu handler acts on these
                // same boards.
                EZB[] ezbs = TestBoard.Field<EZB[]>(main, "_ezbList");
                ezbs[0].Connect("COM1");
                ezbs[4].Connect("COM5");
                ezbs[0].Servo.SetServoPosition(Servo.ServoPortEnum.D0, 50);
                ezbs[4].Servo.SetServoPosition(Servo.ServoPortEnum.D9, 50);

                // Only boards 0 and 4 are connected and moved. The handler must reach both ends of
                // the array.
                TestBoard.Call(main, "menuClick_StopServoes", null, EventArgs.Empty);

                Assert.True(ezbs[0].Servo.IsServoReleased(Servo.ServoPortEnum.D0));
                Assert.True(ezbs[4].Servo.IsServoReleased(Servo.ServoPortEnum.D9));
            }
        }
    }
}
