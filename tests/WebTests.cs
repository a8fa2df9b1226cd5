/*
 * These tests cover the HTTP server window, status posting, location lookup and cloud save and
 * open, each against a listener or account set up by the test. Global settings are changed for a
 * test and restored in finally blocks: the default proxy and registry credentials. StartHttpServer
 * configures the server through its options dialog, exactly as a user would. Get then sends
 * commands with basic authentication and returns the status code and page.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using EZ_B;
using EZ_Builder.Config.v1;
using EZ_Builder.EZCloud;
using EZ_Builder.UC;
using Xunit;

namespace EZ_Builder.Tests
{
    public class WebTests
    {
        /// <summary>The HTTP Server window set up through its options dialog; its server started.</summary>
        static HTTPDServer StartHttpServer(EZB[] ezbs, string users, out int port)
        {
            // FreePort comes from ConnectionTests, as does Boards below.
            port = ConnectionTests.FreePort();
            FormHTTPServer f = new FormHTTPServer(ezbs);
            FormHTTPServerOptions options = new FormHTTPServerOptions();
            options.Configuration = new ConfigurationForm();
            // Values are set on the options dialog's controls. The OK handler copies them into the
            // dialog's configuration, which the server window then uses.
            TestBoard.Field<NumericUpDown>(options, "numPort").Value = port;
            // Allowed users are one per line, separated by CRLF.
            TestBoard.Field<TextBox>(options, "tbUsers").Text = users;
            TestBoard.Call(options, "btnOK_Click", null, EventArgs.Empty);
            f.Configuration = options.Configuration;
            HTTPDServer server = TestBoard.Field<HTTPDServer>(f, "_httpServer");
            // The server is started directly on the port saved by the dialog.
            server.StartServer(f.Configuration.HttpServerPort);
            return server;
        }

        static HttpStatusCode Get(int port, string command, string user, out string body)
        {
            // The command is escaped, because it contains spaces, commas and parentheses.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + port + "/?command=" + Uri.EscapeDataString(command));
            if (user != null)
                request.Headers["Authorization"] = "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes(user + ":pw"));
            try
            {
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    body = new StreamReader(response.GetResponseStream()).ReadToEnd();
                    return response.StatusCode;
                }
            }
            catch (WebException ex) when (ex.Response != null)
            {
                body = string.Empty;
                return ((HttpWebResponse)ex.Response).StatusCode;
            }
        }

        [Fact]
        public void HttpPageRunsItsCommandOnTheBoardForAListedUser()
        {
            EZB[] ezbs = ConnectionTests.Boards();
            ezbs[0].Connect("COM1");
            int port;
            HTTPDServer server = StartHttpServer(ezbs, "ann\r\nbob", out port);
            string body;
            Assert.Equal(HttpStatusCode.OK, Get(port, "Servo(D2, 40)", "bob", out body));
            Assert.Contains("<input name=\"command\"", body);
            // The command runs on the first board, which is the connected one.
            Assert.Equal(40, ezbs[0].Servo.GetServoPosition(Servo.ServoPortEnum.D2));
            TestBoard.Input("ADC0=123");
            Get(port, "GetADC(ADC0)", "bob", out body);
            // Input supplies the ADC reading the command returns, and the page shows it as "ADC0:
            // 123".
            Assert.Contains("ADC0: 123", body);

            Get(port, "Servo(D2, nonsense)", "ann", out body);
            // An invalid parameter must not produce the ": OK" result text.
            Assert.DoesNotContain(": OK", body);
            server.StopServer();
        }

        [Fact]
        public void HttpServerRefusesAUserNotInTheList()
        {
            EZB[] ezbs = ConnectionTests.Boards();
            ezbs[0].Connect("COM1");
            int port;
            HTTPDServer server = StartHttpServer(ezbs, "ann", out port);
            string body;
            Assert.Equal(HttpStatusCode.Unauthorized, Get(port, "Servo(D2, 40)", "eve", out body));
            // A request with no Authorization header is refused the same way as an unlisted user.
            Assert.Equal(HttpStatusCode.Unauthorized, Get(port, "", null, out body));
            // Refused requests never reach the board, so the servo keeps its starting position 0.
            Assert.Equal(0, ezbs[0].Servo.GetServoPosition(Servo.ServoPortEnum.D2));
            server.StopServer();
        }

        [Fact]
        public void HttpServerWindowAnswersStartAndStop()
        {
            FormHTTPServer f = new FormHTTPServer(ConnectionTests.Boards());
            ConfigurationForm cf = new ConfigurationForm();
            cf.HttpServerPort = ConnectionTests.FreePort();
            f.Configuration = cf;
            HTTPDServer server = TestBoard.Field<HTTPDServer>(f, "_httpServer");

            f.SendCommand(Constants.WindowControlCommands.Start);
            // A second Start must not throw or stop the server.
            f.SendCommand(Constants.WindowControlCommands.Start);
            Assert.True(server.IsRunning);
            f.SendCommand(Constants.WindowControlCommands.Stop);
            Assert.False(server.IsRunning);
        }

        [Fact]
        public void HttpServerThatCantOpenItsPortThrows()
        {
            // Port 0 lets the system pick a free port, which this listener then keeps busy.
            TcpListener taken = new TcpListener(IPAddress.Any, 0);
            taken.Start();
            int port = ((IPEndPoint)taken.LocalEndpoint).Port;
            HTTPDServer server = new HTTPDServer(new EZB("Board 0"));
            Exception ex = Assert.ThrowsAny<Exception>(() => server.StartServer(port));
            Assert.Contains("can't open port " + port, ex.Message);
            // A failed start leaves the server marked as not running.
            Assert.False(server.IsRunning);
            taken.Stop();
        }

        [Fact]
        public void MyRobotsPostsTheStatusToTheService()
        {
            EZB[] ezbs = ConnectionTests.Boards();
            ezbs[0].Connect("COM7");
            int port = ConnectionTests.FreePort();
            HttpListener service = new HttpListener();
            service.Prefixes.Add("http://127.0.0.1:" + port + "/");
            service.Start();
            // ServiceUrl is static, so the window posts to this local listener instead of the
            // public service.
            FormMyRobots.ServiceUrl = "http://127.0.0.1:" + port + "/update";
            try
            {
                FormMyRobots f = new FormMyRobots(ezbs);
                f.Configuration = new ConfigurationForm { MyRobots_APIKey = "K1", MyRobots_Latitude = 45.5, MyRobots_Longitude = -73.25 };
                string path = null, posted = null;
                // The callback reads the path and body before closing the response. The post only
                // finishes after the response, so both values are set before the asserts.
                service.BeginGetContext(delegate (IAsyncResult r)
                {
                    HttpListenerContext context = service.EndGetContext(r);
                    path = context.Request.Url.AbsolutePath;
                    posted = new StreamReader(context.Request.InputStream).ReadToEnd();
                    context.Response.Close();
                }, null);

                TestBoard.Call(f, "btnPost_Click", null, EventArgs.Empty);

                Assert.Equal("/update", path);
                // The body is form-encoded: spaces in "Connected on COM7" become '+', and the
                // coordinates keep their decimal form.
                Assert.Equal("key=K1&status=Connected+on+COM7&lat=45.5&long=-73.25", posted);
                Assert.Contains("posted: Connected on COM7", TestBoard.Field<TextBox>(f, "tbStatus").Text);
            }
            finally
            {
                service.Close();
            }
        }

        [Fact]
        public void MyRobotsFindTellsOfACityWithNoResult()
        {
            TcpListener geocoder = new TcpListener(IPAddress.Loopback, 0);
            geocoder.Start();
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            // Every web request now goes through this listener as its proxy; true bypasses the
            // proxy for local addresses. The lookup therefore gets the canned answer without any
            // real network.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)geocoder.LocalEndpoint).Port, true);
            geocoder.BeginAcceptTcpClient(delegate (IAsyncResult r)
            {
                using (TcpClient client = geocoder.EndAcceptTcpClient(r))
                {
                    NetworkStream stream = client.GetStream();
                    // Reads the request once, up to 4096 bytes, and ignores it; any lookup gets
                    // the same answer.
                    stream.Read(new byte[4096], 0, 4096);
                    // Content-Length 12 is the length of "<ResultSet/>", an XML result set with no
                    // entries.
                    byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/xml\r\nContent-Length: 12\r\nConnection: close\r\n\r\n<ResultSet/>");
                    stream.Write(answer, 0, answer.Length);
                }
            }, null);
            try
            {
                FormMyRobots f = new FormMyRobots(ConnectionTests.Boards());
                TestBoard.Field<TextBox>(f, "tbCity").Text = "Nowhere";
                TestBoard.Field<TextBox>(f, "tbState").Text = "ZZ";
                TestBoard.Call(f, "btnFind_Click", null, EventArgs.Empty);

                // The status shows city and state as entered, separated by a comma.
                Assert.Equal("No match for Nowhere, ZZ", TestBoard.Field<TextBox>(f, "tbStatus").Text);
            }
            finally
            {
                // Restores the process-wide proxy even if the asserts fail.
                WebRequest.DefaultWebProxy = proxy;
                geocoder.Stop();
            }
        }

        [Fact]
        public void CloudSaveThenOpenGivesTheProjectBack()
        {
            // The current registry credentials are kept so the finally block can put them back.
            string user = Common.GetRegistryEntry(Constants.RegistryKeys.EZCloudUsername, string.Empty);
            string password = Common.GetRegistryEntry(Constants.RegistryKeys.EZCloudPassword, string.Empty);
            // A new account name per run means the account starts empty, so its first file has id
            // 1 and the list holds one entry.
            string account = "test-" + Guid.NewGuid().ToString("N");
            Common.SetRegistryEntry(Constants.RegistryKeys.EZCloudUsername, account);
            Common.SetRegistryEntry(Constants.RegistryKeys.EZCloudPassword, "secret");
            try
            {
                Configuration c = new Configuration();
                c.ConfigurationFormList = new[] { new ConfigurationForm { Title = "Neck", FormType = ConfigurationForm.FormTypeEnum.Servo_Vertical } };
                string content = ConfigurationTools.GetConfigurationXML(c);
                // The file list shows the name from this path, which starts with "Walker".
                FormEZCloudSave save = new FormEZCloudSave("/tmp/Walker.EZB", content, -1);
                TestBoard.Call(save, "btnSave_Click", null, EventArgs.Empty);

                FormEZCloudOpen open = new FormEZCloudOpen();
                ListBox files = TestBoard.Field<ListBox>(open, "lbFiles");
                Assert.StartsWith("Walker", (string)files.Items.Cast<object>().Single());
                files.SelectedIndex = 0;
                TestBoard.Call(open, "btnOpen_Click", null, EventArgs.Empty);

                // Opening sets DialogResult to OK and exposes the file id and content.
                Assert.Equal(DialogResult.OK, open.DialogResult);
                Assert.Equal(1, open.GetFileId);
                Assert.Equal("Neck", ConfigurationTools.DeserializeConfiguration(open.GetContent).ConfigurationFormList[0].Title);
            }
            finally
            {
                // Cleanup deletes the account's folder under the web service's Folder, then
                // restores the saved credentials.
                Directory.Delete(Path.Combine(new com.valratia.www.WebService().Folder, account), true);
                Common.SetRegistryEntry(Constants.RegistryKeys.EZCloudUsername, user);
                Common.SetRegistryEntry(Constants.RegistryKeys.EZCloudPassword, password);
            }
        }
    }
}
