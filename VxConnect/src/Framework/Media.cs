/*
 * Media keeps one static StreamServer that every static method shares, plus a reconnect queue. The
 * constructor creates both, so a Media instance must exist before the static methods run. Start
 * reads the server config through Helpers.ReadServerConfig, resolves the bind addresses, hooks
 * OnNotify, creates the RTSP server, and registers each account's users, permissions and streams.
 * It then saves any defaults it filled back to the config. OnNotify forwards status changes to
 * Core.Instance and, when a stream goes Idle, schedules it to be added again after a growing
 * delay. Stop cancels pending reconnects and disposes the server.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using NLog;
using VxConnect.Config;
using Proxy;
using System.Collections.Generic;
using System.Linq;


namespace VxConnect.Framework
{
    public class Media
    {
        private static readonly Logger Log = LogManager.GetLogger("Framework.Media");
        /// <summary>
        /// Set by the constructor, recreated by Start only when null, and set to null by Stop.
        /// </summary>
        private static StreamServer _server;
        public static string HostEndpoint { get; set; }

        /// <summary>
        /// One pending reconnect per endpoint. delayTime is in milliseconds, and cancelling
        /// CancelTokenSource drops both the delay and the re-add that follows it.
        /// </summary>
        class QueueItem
        {
            public string Endpoint { get; set; }
            public CancellationTokenSource CancelTokenSource { get; set; }
            public int delayTime { get; set; }
        }

        /// <summary>
        /// Created only in the constructor, so RemoveStream, OnNotify and Stop rely on a Media
        /// having been built.
        /// </summary>
        private static List<QueueItem> ReconnectQueue { get; set; }

        public Media()
        {
            Log.Debug("Creating StreamServer");
            _server = new StreamServer();
            Log.Debug("Created StreamServer");
            ReconnectQueue = new List<QueueItem>();
        }


        /// <summary>
        /// The stream is published under the first Uri path segment joined to the last one.
        /// RemoveStream and the reconnect queue must use that same joined name.
        /// </summary>
        public static void AddStream(StreamInfo streamInfo, string multicastIPAddress)
        {
            //Do not add expired streams
            if (streamInfo.LicenseExpired)
                return;

            //Do not add "none" streams or empty sources
            if (string.IsNullOrEmpty(streamInfo?.Source?.SelectedInterface?.DataEndpoint) || streamInfo.Source?.Name == "None")
                return;

            // A null multicast address becomes an empty string, so the server never receives null.
            if (string.IsNullOrEmpty(multicastIPAddress))
                multicastIPAddress = string.Empty;

            var segments = new Uri(streamInfo.Uri).Segments;
            var pre = segments[1];
            var post = segments.Last();

            Log.Debug(string.Format("Adding stream: {0}{1} - {2}", pre, post, streamInfo.Source.SelectedInterface?.DataEndpoint));

            _server.AddStream(streamInfo.Source.SelectedInterface?.DataEndpoint, pre + post, streamInfo.UseMulticast, multicastIPAddress);
        }

        public static void RemoveStream(string prefix, string name)
        {
            Log.Debug(string.Format("Removing stream: {0}{1}", prefix, name));
            // prefix + name must equal the pre + post name used by AddStream. Cancelling the queue
            // entry also stops a delayed re-add that has not run yet.
            _server.RemoveStream(prefix + name);
            var q = ReconnectQueue.FirstOrDefault(x => x.Endpoint == (prefix + name));
            if (q == null) return;
            q.CancelTokenSource.Cancel();
            ReconnectQueue.Remove(q);
        }

        public static void AddUser(UserInfo userInfo, string prefix)
        {
            Log.Debug(string.Format("Adding User: {0}", userInfo.Username));
            // Each user is registered twice, under the plain name and under prefix\name.
            // RemoveUser removes both names.
            _server.AddUser(userInfo.Username, userInfo.Password);
            _server.AddUser(prefix + "\\" + userInfo.Username, userInfo.Password);
        }

        public static void RemoveUser(UserInfo userInfo, string prefix)
        {
            Log.Debug(string.Format("Removing User: {0}", userInfo.Username));
            _server.RemoveUser(userInfo.Username);
            _server.RemoveUser(prefix + "\\" + userInfo.Username);
        }
        public static void AddUserPermission(StreamInfo streamInfo, UserInfo userInfo)
        {
            if (string.IsNullOrEmpty(streamInfo?.Uri))
                return;
            
            //Do not add expired streams
            if (streamInfo.LicenseExpired)
                return;

            var segments = new Uri(streamInfo.Uri).Segments;
            var rtspEndpoint = segments[1] + segments.Last();
            var userAndStream = segments[1] + userInfo.Username;
            userAndStream = userAndStream.Replace('/', '\\');

            // This path grants the stream's own live and playback flags and ignores the user's
            // LiveEnabled and PlaybackEnabled.
            if (userInfo.UseAllStreams && userInfo.Enabled && streamInfo.Enabled)
            {
                Log.Debug(string.Format("Adding User Permission: {0} - {1}", userInfo.Username, rtspEndpoint));
                _server.AddStreamPermission(rtspEndpoint, userInfo.Username, streamInfo.LiveEnabled, streamInfo.PlaybackEnabled);
                _server.AddStreamPermission(rtspEndpoint,  userAndStream, streamInfo.LiveEnabled, streamInfo.PlaybackEnabled);
                return;
            }


            // Without a per-stream entry matched by Id, the user gets no permission on this
            // stream.
            StreamPermission sp = (userInfo.StreamPermissions?.FirstOrDefault(p => p.StreamId == streamInfo.Id));
            if (sp == null)
                return;

            if (!userInfo.Enabled || !sp.Enabled)
                return;

            Log.Debug(string.Format("Adding User Permission: {0} - {1}", userInfo.Username, rtspEndpoint));

            // Each right needs all three flags. For example, user live true, permission live true
            // and stream live false gives live false.
            var live = userInfo.LiveEnabled && sp.LiveEnabled && streamInfo.LiveEnabled;
            var playback = userInfo.PlaybackEnabled && sp.PlaybackEnabled && streamInfo.PlaybackEnabled;
            _server.AddStreamPermission(rtspEndpoint, userInfo.Username, live, playback);
            _server.AddStreamPermission(rtspEndpoint, userAndStream, live, playback);
        }

        public static void RemoveUserPermission(string endpoint, string username)
        {
            Log.Debug(string.Format("Removing User Permission: {0} - {1}", username, endpoint));
            _server.RemoveStreamPermission(endpoint, username);
            // The first '/' part of the endpoint rebuilds the prefixed name. For example,
            // "acme/cam1" and bob gives "acme\bob".
            var segments = endpoint.Split('/');
            _server.RemoveStreamPermission(endpoint, segments[0] + "\\" + username);
        }

        public void Start()
        {
            try
            {
                Log.Info("Starting StreamServer");
				// When the config cannot be read, Start returns before any server is created.
				// Every exception is logged and not rethrown.
				ServerConfig config = Helpers.ReadServerConfig();
			    if (config == null)
			        return;

			    // 554 is the standard RTSP port. A port that is zero or negative is replaced and
			    // then saved at the end of Start.
			    int port = 554;
				if (config.StreamingPort > 0)
			    {
					port = config.StreamingPort;
			    }
			    else
			    {
				    config.StreamingPort = port;
			    }

				string ip = null;
				// Empty or "localhost" leaves ip null and stores "localhost". Otherwise the IPv4
				// address of the interface with that MAC is used.
				if (!string.IsNullOrEmpty(config.StreamingMacAddress) && config.StreamingMacAddress!="localhost")
				{
					 ip = Helpers.GetIpAddress(config.StreamingMacAddress).ToString();
                    HostEndpoint = port == 554 ? string.Format("rtsp://{0}/", ip) : string.Format("rtsp://{0}:{1}/", ip, port);
                }
                else
				{
				    HostEndpoint = (port == 554 ? "rtsp://localhost/" : string.Format("rtsp://localhost:{0}/", port));
                    config.StreamingMacAddress = "localhost";
				}

				string incomingIp = null;
				if (!string.IsNullOrEmpty(config.IncomingStreamMacAddress) && config.IncomingStreamMacAddress != "localhost")
				{
					incomingIp = Helpers.GetIpAddress(config.IncomingStreamMacAddress).ToString();
				}
				else
				{
					config.IncomingStreamMacAddress = "localhost";
				}
				
				// Stop leaves _server null, so a later Start builds a new one here.
				if (_server == null)
					_server = new StreamServer();

				// Notify is static: the handler of an earlier Start is dropped first, so it is added once.
				StreamServer.Notify -= OnNotify;
				StreamServer.Notify += OnNotify;
				_server.CreateRTSPServer(ip, incomingIp, port);

				// Create Users and Streams
				foreach (AccountInfo account in config.Accounts)
				{
					foreach (UserInfo user in account.Users)
					{
						if (!user.Enabled)
							continue;

						AddUser(user, account.StreamPrefix);
					}

					List<StreamInfo> streams = account.Streams;
					if (streams != null)
					{
						// Sorts account.Streams in place by ordinal Uri order. That order is also
						// saved by WriteServerConfig.
						if (streams.Count > 1)
							streams.Sort((x, y) => string.Compare(x.Uri, y.Uri, StringComparison.Ordinal));

						foreach (StreamInfo stream in streams)
						{
							// Disabled users are passed as well, because AddUserPermission checks
							// Enabled itself.
							foreach (UserInfo user in account.Users)
								AddUserPermission(stream, user);

							AddStream(stream, config.MulticastIPAddress);
						}
					}
				}

                // Saves the port and "localhost" defaults filled in above.
                Helpers.WriteServerConfig(config);
                Log.Info(string.Format("RTSP Server running at {0}", HostEndpoint));
			}
			catch (Exception e)
			{
				Log.Error(e);
			}
        }

	    private static void OnNotify(StreamServer.StatusCodes code, string endpoint)
	    {
		    Log.Trace(string.Format("Stream Status Update: {0} - {1}", code, endpoint));

			if (Core.Instance == null)
				return;

	        // Runs on a separate task. Playing maps to Success and every other code, Idle
	        // included, maps to ConnectionLost.
	        Task.Factory.StartNew(() => Core.Instance.StreamStatusCallback(code == StreamServer.StatusCodes.Playing ? StatusCodes.Success : StatusCodes.ConnectionLost, endpoint, null));

            // Remove stream from queue
            if (code == StreamServer.StatusCodes.Playing)
	        {
	            // Playing clears the entry, so the next failure starts again at 8 seconds.
	            var q = ReconnectQueue.FirstOrDefault(x => x.Endpoint == endpoint);
	            if (q != null)
	                ReconnectQueue.Remove(q);
	        }

            // Check stream connection failures
            if (code != StreamServer.StatusCodes.Idle)
                return;

	        var streamInfo = Core.Instance.GetStream(endpoint);
	        if (streamInfo == null)
	            return;

	        var config = Helpers.ReadServerConfig();
	        if (config == null)
	            return;

	        //Look for stream in queue
            var item = ReconnectQueue.FirstOrDefault((x => x.Endpoint == endpoint));
            if (item == null)
	        {
                item = new QueueItem()
                {
                    Endpoint = endpoint, CancelTokenSource = new CancellationTokenSource(),
                    delayTime = 8000
                };
                ReconnectQueue.Add(item);
            }
	        else
	        {
	            // Successive Idle events give 8, 16, 32, 64 and 128 seconds, after which the delay
	            // stays at 128.
	            if (item.delayTime >= 128*1000)
	                item.delayTime = 128 * 1000;
	            else
	                item.delayTime = item.delayTime*2;
	        }


            Log.Trace($"Queuing Stream {endpoint} for {(item.delayTime/1000)} seconds.");

            // The continuation takes the same token, so a cancel before the delay ends skips
            // AddStream. streamInfo and the multicast address are those read at this Idle event.
            Task.Delay(item.delayTime, item.CancelTokenSource.Token).ContinueWith((t) => AddStream(streamInfo, config.MulticastIPAddress), item.CancelTokenSource.Token);
        }

        /// <summary>
        /// Leaves _server null; the static stream and user methods need Start to create a new one.
        /// Pending reconnects are cancelled; Start adds the configured streams again.
        /// </summary>
        public void Stop()
        {
            Log.Info("Stopping RTSP Server");
            // Cancelling first keeps queued reconnects from calling AddStream on the server being
            // disposed below.
            foreach (var q in ReconnectQueue)
                q.CancelTokenSource.Cancel();
            ReconnectQueue.Clear();
            _server.Dispose();
            _server = null;
        }

    }
}
