using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using Minolor.VBS.ServiceContracts;
using TaldeRio.Tests.Common;

namespace TaldeRio.Tests.Vbs
{
    /// <summary>
    /// The VBS stand-in (stubs/VbsServer) run as its own process on a free 127.0.0.1 port, with
    /// the lines it prints; and a BaseService pointed at it.
    /// </summary>
    internal sealed class VbsStandIn : IDisposable
    {
        private readonly Process _process;
        private readonly List<string> _lines = new List<string>();

        public readonly BaseService Service;

        private VbsStandIn(string seedFile)
        {
            CommonSetup.Init();
            KeepClientConfiguration();
            Service = new BaseService();
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VbsServer.exe");
            _process = new Process
            {
                StartInfo = new ProcessStartInfo("mono", string.Format("\"{0}\" {1} {2}", exe, port, seedFile == null ? "" : "\"" + seedFile + "\""))
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true
                }
            };
            _process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (_lines) _lines.Add(e.Data); };
            _process.Start();
            _process.BeginOutputReadLine();
            WaitFor(l => l.Contains("listening"));
            Service.SetURL("127.0.0.1", port);
        }

        public static VbsStandIn Start(string seedFile = null)
        {
            return new VbsStandIn(seedFile);
        }

        public string[] Lines
        {
            get { lock (_lines) return _lines.ToArray(); }
        }

        /// <summary>The first printed line that matches, waiting up to 10 s for it.</summary>
        public string WaitFor(Func<string, bool> match)
        {
            string line = null;
            if (!SpinWait.SpinUntil(() => (line = Lines.FirstOrDefault(match)) != null, 10000))
                throw new TimeoutException("the stand-in printed no such line: " + string.Join(" / ", Lines));
            return line;
        }

        /// <summary>The SMS code the stand-in printed for the mobile number.</summary>
        public string SmsCode(string mobile)
        {
            return WaitFor(l => l.StartsWith("SMS " + mobile + " ")).Split(' ')[2];
        }

        public void Dispose()
        {
            _process.Kill();
            _process.Dispose();
        }

        /// <summary>
        /// Under Mono, the first SoapHttpClientProtocol (BaseService's static VBSService) starts
        /// System.Web's HttpRuntime, which puts System.Web's configuration system under
        /// ConfigurationManager. That one rebuilds the minolor section's channels through
        /// ChannelElementCollection.CreateNewElement(), which is null, so every later configuration
        /// read (the logger's, in every BaseService call) throws. The client configuration system is
        /// put back; .NET on Windows never swaps it.
        /// </summary>
        internal static void KeepClientConfiguration()
        {
            RuntimeHelpers.RunClassConstructor(typeof(BaseService).TypeHandle);
            var manager = typeof(ConfigurationManager);
            var current = manager.GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            if (current == null || current.GetValue(null).GetType().Name != "HttpConfigurationSystem")
                return;
            var client = Activator.CreateInstance(manager.Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true);
            manager.GetMethod("ChangeConfigurationSystem", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new[] { client });
        }
    }
}
