// Stand-in for the RTSP re-streaming server (Proxy.StreamServer): not the real server. Streams,
// users and permissions live in memory, and it answers RTSP OPTIONS and DESCRIBE so that a
// stream's access can be seen; it carries no media.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using NLog;

namespace Proxy
{
    public class StreamServer : IDisposable
    {
        private static readonly Logger Log = LogManager.GetLogger("StreamServer");

        private readonly Dictionary<string, string> _streams = new Dictionary<string, string>();
        private readonly Dictionary<string, string> _users = new Dictionary<string, string>();
        private readonly Dictionary<string, Dictionary<string, bool>> _live = new Dictionary<string, Dictionary<string, bool>>();
        private readonly object _sync = new object();
        private TcpListener _listener;

        public enum StatusCodes
        {
            Idle,
            Playing
        }

        public delegate void NotifyHandler(StatusCodes code, string name);

        public static event NotifyHandler Notify;

        public void CreateRTSPServer(string ip, string incomingIp, int port)
        {
            _listener = new TcpListener(ip == null ? IPAddress.Loopback : IPAddress.Parse(ip), port);
            _listener.Start();
            Log.Info($"RTSP listening on {_listener.LocalEndpoint}");
            Task.Run(() => AcceptLoop(_listener));
        }

        public void AddStream(string sourceUri, string name, bool useMulticast, string multicastIp)
        {
            lock (_sync) _streams[name] = sourceUri;
            Task.Run(() =>
            {
                var code = StatusCodes.Idle;
                try
                {
                    var uri = new Uri(sourceUri);
                    using (var client = new TcpClient())
                    {
                        if (client.ConnectAsync(uri.Host, uri.Port < 0 ? 554 : uri.Port).Wait(5000))
                            code = StatusCodes.Playing;
                    }
                }
                catch (Exception e)
                {
                    Log.Debug($"Source of {name} not reachable: {e.GetBaseException().Message}");
                }

                Notify?.Invoke(code, name);
            });
        }

        public void RemoveStream(string name)
        {
            lock (_sync)
            {
                _streams.Remove(name);
                _live.Remove(name);
            }
        }

        public void AddUser(string user, string password)
        {
            lock (_sync) _users[user] = password;
        }

        public void RemoveUser(string user)
        {
            lock (_sync) _users.Remove(user);
        }

        public void AddStreamPermission(string name, string user, bool live, bool playback)
        {
            lock (_sync)
            {
                if (!_live.TryGetValue(name, out var perms))
                    _live[name] = perms = new Dictionary<string, bool>();
                perms[user] = live;
            }
        }

        public void RemoveStreamPermission(string name, string user)
        {
            lock (_sync)
                if (_live.TryGetValue(name, out var perms))
                    perms.Remove(user);
        }

        public void Dispose()
        {
            _listener?.Stop();
            _listener = null;
        }

        private async Task AcceptLoop(TcpListener listener)
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = await listener.AcceptTcpClientAsync();
                }
                catch (Exception)
                {
                    return;
                }

                var _ = Task.Run(() => Serve(client));
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.ASCII);
                try
                {
                    while (true)
                    {
                        var requestLine = reader.ReadLine();
                        if (string.IsNullOrEmpty(requestLine))
                            return;
                        var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        string line;
                        while (!string.IsNullOrEmpty(line = reader.ReadLine()))
                        {
                            var colon = line.IndexOf(':');
                            if (colon > 0)
                                headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                        }

                        var reply = Answer(requestLine, headers);
                        var bytes = Encoding.ASCII.GetBytes(reply);
                        stream.Write(bytes, 0, bytes.Length);
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        private string Answer(string requestLine, Dictionary<string, string> headers)
        {
            var parts = requestLine.Split(' ');
            headers.TryGetValue("CSeq", out var cseq);
            var head = "CSeq: " + cseq + "\r\n";
            if (parts.Length < 3)
                return "RTSP/1.0 400 Bad Request\r\n" + head + "\r\n";
            if (parts[0] == "OPTIONS")
                return "RTSP/1.0 200 OK\r\n" + head + "Public: OPTIONS, DESCRIBE\r\n\r\n";
            if (parts[0] != "DESCRIBE")
                return "RTSP/1.0 405 Method Not Allowed\r\n" + head + "Allow: OPTIONS, DESCRIBE\r\n\r\n";

            var name = Uri.TryCreate(parts[1], UriKind.Absolute, out var uri)
                ? uri.AbsolutePath.Trim('/')
                : string.Empty;
            lock (_sync)
            {
                if (!_streams.ContainsKey(name))
                    return "RTSP/1.0 404 Not Found\r\n" + head + "\r\n";
                var user = BasicUser(headers);
                if (user == null)
                    return "RTSP/1.0 401 Unauthorized\r\n" + head + "WWW-Authenticate: Basic realm=\"VxConnect\"\r\n\r\n";
                if (!_live.TryGetValue(name, out var perms) || !perms.TryGetValue(user, out var live) || !live)
                    return "RTSP/1.0 403 Forbidden\r\n" + head + "\r\n";
            }

            var sdp = "v=0\r\no=- 0 0 IN IP4 127.0.0.1\r\ns=" + name + "\r\nt=0 0\r\nm=video 0 RTP/AVP 96\r\na=rtpmap:96 H264/90000\r\n";
            return "RTSP/1.0 200 OK\r\n" + head + "Content-Base: " + parts[1] + "/\r\nContent-Type: application/sdp\r\nContent-Length: " + sdp.Length + "\r\n\r\n" + sdp;
        }

        private string BasicUser(Dictionary<string, string> headers)
        {
            if (!headers.TryGetValue("Authorization", out var auth) || !auth.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
                return null;
            string decoded;
            try
            {
                decoded = Encoding.UTF8.GetString(Convert.FromBase64String(auth.Substring(6).Trim()));
            }
            catch (FormatException)
            {
                return null;
            }

            var colon = decoded.IndexOf(':');
            if (colon < 0)
                return null;
            var user = decoded.Substring(0, colon);
            return _users.TryGetValue(user, out var password) && password == decoded.Substring(colon + 1) ? user : null;
        }
    }
}
