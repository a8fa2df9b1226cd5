/*
 * Serves one board over HTTP. StartServer opens a listener that uses basic authentication and
 * hands it to a background thread, which passes each request in turn to answer. answer admits only
 * listed user names. For /screen.png it returns a PNG of ParentForm; otherwise it runs the command
 * query value through the one Executor and returns a page with the picture, the command form and
 * the HTML-encoded result. StopServer closes the listener, which ends the thread's wait for the
 * next request.
 */
namespace EZ_Builder.UC
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Web;
    using System.Windows.Forms;
    using EZ_B;
    using EZ_Builder.Script;

    /// <summary>
    /// A small web server for one board: a page with a picture of ParentForm and a field whose
    /// script command runs on the board. Only the users in Users get in; a user is known by the
    /// user name of HTTP basic authentication (the password is not checked).
    /// </summary>
    public class HTTPDServer
    {
        /// <summary>
        /// Checked with an exact, case-sensitive Contains on the basic-auth user name; while the
        /// list is empty, every request gets 401.
        /// </summary>
        public List<string> Users = new List<string>();
        public Form ParentForm;
        private readonly Executor _executor;
        private readonly StringBuilder _reported = new StringBuilder();
        private HttpListener _listener;

        public HTTPDServer(EZB ezb)
        {
            this._executor = new Executor(ezb);
            // Collects the lines the Executor logs while a command runs; answer empties it before
            // each command and shows it when the command returns no error text.
            this._executor.OnLog += delegate (Executor sender, string line) { this._reported.AppendLine(line); };
        }

        public bool IsRunning
        {
            get
            {
                // Set only by a successful StartServer and cleared by StopServer.
                return this._listener != null;
            }
        }

        /// <summary>Listens on the port on every address of this machine; throws when the port can't be opened.</summary>
        public void StartServer(int port)
        {
            // A second start first closes the running listener, whose thread then returns, so one
            // listener answers at a time.
            this.StopServer();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://*:{0}/", port));
            listener.AuthenticationSchemes = AuthenticationSchemes.Basic;
            listener.Realm = Constants.APP_TITLE;
            try
            {
                // When Start fails, the listener is closed and the error is rethrown with the port
                // in its text; _listener keeps the null that StopServer left.
                listener.Start();
            }
            catch (Exception ex)
            {
                listener.Close();
                throw new Exception(string.Format("The HTTP server can't open port {0}: {1}", port, ex.Message), ex);
            }
            this._listener = listener;
            // The thread is a background thread, so an open listener does not keep the process
            // alive; it gets the local listener, so it serves the one it was started with.
            new Thread(delegate () { this.listen(listener); }) { IsBackground = true }.Start();
        }

        public void StopServer()
        {
            if (this._listener == null)
                return;
            this._listener.Close();
            this._listener = null;
        }

        private void listen(HttpListener listener)
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    // GetContext blocks until a request arrives and throws once the listener is
                    // closed, which is how StopServer ends this loop.
                    context = listener.GetContext();
                }
                catch
                {
                    return;
                }
                try
                {
                    this.answer(context);
                }
                catch (Exception ex)
                {
                    // An error in one request is written to the console, and the loop goes on to
                    // the next request.
                    Console.WriteLine("HTTP server: " + ex.Message);
                }
                finally
                {
                    // Closing the response sends it, whether the request was answered or failed.
                    context.Response.Close();
                }
            }
        }

        private void answer(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            // User is null when the request carries no credentials; with basic credentials, its
            // identity is an HttpListenerBasicIdentity.
            HttpListenerBasicIdentity user = context.User == null ? null : context.User.Identity as HttpListenerBasicIdentity;
            if (user == null || !this.Users.Contains(user.Name))
            {
                // A 401 with this header makes a browser ask for a name and send the request
                // again.
                response.StatusCode = 401;
                response.AddHeader("WWW-Authenticate", "Basic realm=\"" + Constants.APP_TITLE + "\"");
                write(response, "text/plain", "Not a user of this server");
                return;
            }
            // The page's img tag fetches this path, so the picture passes the same user check.
            if (context.Request.Url.AbsolutePath == "/screen.png")
            {
                this.writePicture(response);
                return;
            }
            string command = context.Request.QueryString["command"];
            string result = string.Empty;
            if (!string.IsNullOrEmpty(command))
            {
                this._reported.Length = 0;
                try
                {
                    result = this._executor.ExecuteScript(command);
                }
                catch (Exception ex)
                {
                    result = ex.Message;
                }
                // An empty result means the script returned no error; for a command X, the page
                // then shows "X: OK" followed by the lines logged while it ran.
                result = result == string.Empty ? command + ": OK" + Environment.NewLine + this._reported : result;
            }
            // HTML-encoding makes < and & in the result show as text inside the pre block.
            write(response, "text/html", string.Format(
                "<html><head><title>{0}</title></head><body><img src=\"/screen.png\"><form><input name=\"command\" size=\"40\" autofocus> <input type=\"submit\" value=\"Run\"></form><pre>{1}</pre></body></html>",
                Constants.APP_TITLE, HttpUtility.HtmlEncode(result)));
        }

        /// <summary>A PNG of the main window's part on the screen (X11 refuses to copy beyond it), taken on the window's thread.</summary>
        private void writePicture(HttpListenerResponse response)
        {
            Form form = this.ParentForm;
            if (form == null)
            {
                response.StatusCode = 404;
                return;
            }
            using (MemoryStream stream = new MemoryStream())
            {
                MethodInvoker draw = delegate
                {
                    // Only the part of the window on the screen is copied; a window entirely off
                    // screen gives an empty area, and the 1-pixel minimum keeps the Bitmap size
                    // above zero.
                    Rectangle area = Rectangle.Intersect(form.Bounds, SystemInformation.VirtualScreen);
                    using (Bitmap bitmap = new Bitmap(Math.Max(1, area.Width), Math.Max(1, area.Height)))
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        g.CopyFromScreen(area.Location, Point.Empty, bitmap.Size);
                        bitmap.Save(stream, ImageFormat.Png);
                    }
                };
                // Invoke waits until the window's thread has drawn, so the stream is complete
                // before it is written out.
                if (form.InvokeRequired)
                    form.Invoke(draw);
                else
                    draw();
                write(response, "image/png", stream.ToArray());
            }
        }

        private static void write(HttpListenerResponse response, string contentType, string text)
        {
            // The text goes out as UTF-8, and its content type names that charset, for example
            // "text/html; charset=utf-8".
            write(response, contentType + "; charset=utf-8", Encoding.UTF8.GetBytes(text));
        }

        private static void write(HttpListenerResponse response, string contentType, byte[] data)
        {
            response.ContentType = contentType;
            // Setting the length before writing makes the response carry a Content-Length header
            // rather than being chunked.
            response.ContentLength64 = data.Length;
            response.OutputStream.Write(data, 0, data.Length);
        }
    }
}
