/*
 * Starts one ExchangerServer process per test run and points the program at it by setting the
 * EXCHANGER_SERVER variable to that server's loopback prefix. OwnBidsOutage sits in front of that
 * server on a port of its own. While it lives it puts its own prefix in the variable and forwards
 * each request, failing only the own-bids list while Fail is true. Dispose puts the earlier prefix
 * back. StandIn.Start must run before an outage is created, because the outage reads the variable
 * in its field initializer.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Exchanger.Tests
{
    /// <summary>
    /// Starts the exchanger stand-in (stubs/ExchangerServer) once for the run, on a free loopback
    /// port, and points the program at it through EXCHANGER_SERVER.
    /// </summary>
    internal static class StandIn
    {
        /// <summary>
        /// Lock object for Start, so tests running in parallel launch the server only once.
        /// </summary>
        private static readonly object point = new object();
        private static Process _server;

        public static void Start()
        {
            lock (point)
            {
                // Later calls return at once while the first process is kept.
                if (_server != null) return;

                string dir = Path.GetDirectoryName(typeof(StandIn).Assembly.Location);
                // The path climbs four directories from the test assembly to the stubs build of
                // the server.
                string exe = Path.GetFullPath(Path.Combine(dir, "..", "..", "..", "..", "stubs", "ExchangerServer", "bin", "Debug", "net48", "ExchangerServer.exe"));
                string prefix = FreePrefix();
                // Output is redirected so the line below can wait on it.
                _server = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1} 1000", exe, prefix))
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true
                });
                // Blocks until the server writes its first line, so no request is sent before it
                // has started.
                _server.StandardOutput.ReadLine();
                // The process is killed when the test domain unloads. Errors are ignored, for
                // example when it has already exited.
                AppDomain.CurrentDomain.DomainUnload += (sender, e) => { try { _server.Kill(); } catch (Exception) { } };
                Environment.SetEnvironmentVariable("EXCHANGER_SERVER", prefix);
            }
        }

        public static string FreePrefix()
        {
            // Port 0 lets the system pick a free loopback port, which is read and released for the
            // caller to bind.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return string.Format("http://127.0.0.1:{0}/", port);
        }
    }

    /// <summary>
    /// Passes the program's requests on to the stand-in, but answers the own-bids list (I3) with a
    /// server error while Fail is set, as a failing network would.
    /// </summary>
    internal sealed class OwnBidsOutage : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _server = Environment.GetEnvironmentVariable("EXCHANGER_SERVER");
        /// <summary>
        /// Volatile because a test thread may clear it while serve reads it on the listener thread.
        /// </summary>
        public volatile bool Fail = true;

        public OwnBidsOutage()
        {
            string prefix = StandIn.FreePrefix();
            _listener.Prefixes.Add(prefix);
            _listener.Start();
            new Thread(serve) { IsBackground = true }.Start();
            Environment.SetEnvironmentVariable("EXCHANGER_SERVER", prefix);
        }

        private void serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                // GetContext throws once Dispose closes the listener, which ends the loop.
                try { context = _listener.GetContext(); }
                catch (Exception) { return; }
                byte[] reply = new byte[0];
                // Only requests whose path ends in XMLWMList2.asp fail; every other request is
                // forwarded.
                if (Fail && context.Request.Url.AbsolutePath.EndsWith("XMLWMList2.asp"))
                {
                    context.Response.StatusCode = 500;
                }
                else
                {
                    using (WebClient client = new WebClient())
                    using (MemoryStream body = new MemoryStream())
                    {
                        // The path and query are forwarded unchanged. A request with a body is
                        // posted with it, and any other is fetched with a GET.
                        string uri = _server.TrimEnd('/') + context.Request.Url.PathAndQuery;
                        context.Request.InputStream.CopyTo(body);
                        reply = context.Request.HasEntityBody ? client.UploadData(uri, body.ToArray()) : client.DownloadData(uri);
                    }
                }
                // A failed request is answered with status 500 and an empty body.
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("EXCHANGER_SERVER", _server);
            _listener.Close();
        }
    }
}
