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
        private static readonly object point = new object();
        private static Process _server;

        public static void Start()
        {
            lock (point)
            {
                if (_server != null) return;

                TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();

                string dir = Path.GetDirectoryName(typeof(StandIn).Assembly.Location);
                string exe = Path.GetFullPath(Path.Combine(dir, "..", "..", "..", "..", "stubs", "ExchangerServer", "bin", "Debug", "net48", "ExchangerServer.exe"));
                string prefix = string.Format("http://127.0.0.1:{0}/", port);
                _server = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1} 1000", exe, prefix))
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true
                });
                _server.StandardOutput.ReadLine();
                AppDomain.CurrentDomain.DomainUnload += (sender, e) => { try { _server.Kill(); } catch (Exception) { } };
                Environment.SetEnvironmentVariable("EXCHANGER_SERVER", prefix);
            }
        }
    }
}
