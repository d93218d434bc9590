/*
 * Runs the service in-process on fixed test ports and connects a duplex net.tcp client to it, with
 * the fixture itself receiving the service's callbacks. xUnit creates one instance for every test
 * class in the "service" collection. The assembly attribute stops tests from running in parallel,
 * because they share these ports and the Core singleton. Tests call Reset to start from a fresh
 * saved config and Describe to probe the RTSP port directly. Dispose aborts the channel and then
 * stops the runner.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Threading;
using NLog;
using NLog.Config;
using VxConnect.Config;
using VxConnect.Framework;
using VxConnect.Service;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Core.Tests
{
    /// <summary>Starts the service's Runner on test ports and connects a duplex ICore client as the WinForms client does.</summary>
    public class ServiceFixture : IDisposable, ICallback
    {
        public const int WcfPort = 18523;
        public const int RtspPort = 18554;
        public readonly List<Tuple<StatusCodes, string>> Callbacks = new List<Tuple<StatusCodes, string>>();
        public readonly ICore Client;
        private readonly Runner _runner = new Runner();
        private readonly DuplexChannelFactory<ICore> _factory;

        public ServiceFixture()
        {
            // An empty LoggingConfiguration leaves NLog with no targets while the tests run.
            LogManager.Configuration = new LoggingConfiguration();
            // The config is written before OnDebugStart, so the runner starts on the test ports.
            Helpers.WriteServerConfig(new ServerConfig { Port = WcfPort, StreamingPort = RtspPort });
            _runner.OnDebugStart();
            // Polls up to 100 times at 100 ms, about ten seconds in all, for the WCF host to open.
            // If it never opens, the loop just ends and construction goes on.
            for (var i = 0; i < 100 && VxConnect.Framework.Core.Instance.Host?.State != CommunicationState.Opened; i++)
                Thread.Sleep(100);
            Thread.Sleep(500);
            // InstanceContext(this) sends the service's duplex callbacks to StreamStatusCallback
            // on this fixture.
            _factory = new DuplexChannelFactory<ICore>(new InstanceContext(this), new NetTcpBinding(SecurityMode.Transport),
                new EndpointAddress(new Uri($"net.tcp://localhost:{WcfPort}/VxConnect"), EndpointIdentity.CreateDnsIdentity("VxConnect")));
            Client = _factory.CreateChannel();
        }

        /// <summary>Starts a test from an empty saved config on the same ports, so the stream server keeps running.</summary>
        public ServerConfig Reset()
        {
            var config = new ServerConfig { Port = WcfPort, StreamingPort = RtspPort, StreamingMacAddress = "localhost", IncomingStreamMacAddress = "localhost" };
            Helpers.WriteServerConfig(config);
            // Systems is cleared so that systems added by earlier tests do not carry into the next
            // one.
            VxConnect.Framework.Core.Instance.Systems.Clear();
            return config;
        }

        public void StreamStatusCallback(StatusCodes code, string endpoint, DateTime? expireTime)
        {
            // The lock is taken because callbacks come in on WCF threads while tests read the
            // list, so readers must lock Callbacks as well.
            lock (Callbacks) Callbacks.Add(Tuple.Create(code, endpoint));
        }

        /// <summary>Sends an RTSP DESCRIBE for the path with optional Basic credentials; returns the status code.</summary>
        public static int Describe(string path, string user = null, string password = null, int port = RtspPort)
        {
            using (var tcp = new TcpClient("127.0.0.1", port))
            {
                // The header carries Base64 of "user:password". A null password gives "user:" and
                // a null user sends no header at all.
                var auth = user == null ? string.Empty
                    : "Authorization: Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password)) + "\r\n";
                var request = Encoding.ASCII.GetBytes($"DESCRIBE rtsp://127.0.0.1:{port}/{path} RTSP/1.0\r\nCSeq: 1\r\n{auth}\r\n");
                tcp.GetStream().Write(request, 0, request.Length);
                var buffer = new byte[1024];
                var read = tcp.GetStream().Read(buffer, 0, buffer.Length);
                // Takes the second space-separated token of the reply, so "RTSP/1.0 401
                // Unauthorized" gives 401. The code does a single Read of up to 1024 bytes, which
                // is enough for the status line.
                return int.Parse(Encoding.ASCII.GetString(buffer, 0, read).Split(' ')[1]);
            }
        }

        public void Dispose()
        {
            ((ICommunicationObject) Client).Abort();
            // The client and factory are aborted rather than closed, so teardown does not wait on
            // the service before the runner is stopped.
            _factory.Abort();
            _runner.OnDebugStop();
            Thread.Sleep(500);
        }
    }

    [CollectionDefinition("service")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture>
    {
    }
}
