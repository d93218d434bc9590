/*
 * Exposes PTZ control over REST. StartService calls Init to load the config, picks the listen IP
 * from the MAC address and builds a Service, then adds a WebHttp endpoint on a loopback
 * WebServiceHost for each stream with a PTZ URI. A MonoWeb.Relay listens on the configured IP and
 * port and forwards requests under those stream paths to that host. Both config changes for this
 * Id and stream changes restart everything through Dispose then StartService.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Web;
using NLog;
using Rest.Ptz;
using VxConnect.Config;
using VxConnect.Framework;

namespace Rest
{
    public class Plugin : IPlugin
    {
        private static readonly Logger Log = LogManager.GetLogger("Plugin.Rest");

        /// <summary>
        /// Only the first OnConfigChanged for this Id skips the trace log.
        /// </summary>
        public bool InitialConfigChanged { get; set; } = false;
        public string Name => "REST Plugin";
        public string Description => "Exposes a RESTful interface for PTZ control.";
        public string Version => Helpers.GetVersion();
        
        public string Id => "57115928-13D2-4849-8684-E9AFC6CA948C";
        public string LogName => "Plugin.Rest";
        public List<PluginTypes> AvailableTypes => new List<PluginTypes> { PluginTypes.Ptz };

        // Network Settings
        public string MacAddress { get; set; }
        public int Port { get; set; }
        public bool Enabled { get; set; }

        private WebServiceHost _host = null;
        private MonoWeb.Relay _relay = null;
        private Service PTZService { get; set; }

        /// <summary>
        /// Handler for if we receive config changes from the core.
        /// Right now we only care if our config was changed, this way we can restart our service.
        /// </summary>
        /// <param name="id"></param>
        public void OnConfigChanged(string id)
        {
            if (id != Id)
                return;

            if (InitialConfigChanged)
                Log.Trace("Received OnConfigChanged");

            InitialConfigChanged = true;

            Dispose();
            StartService();
        }

        public void OnStreamsModified()
        {
            Log.Trace("Received OnStreamsModified");
            Dispose();
            StartService();
        }

        public void Init()
        {
            // Dispose removes these, so a restart through Dispose then StartService leaves one
            // subscription of each.
            Core.ConfigChanged += OnConfigChanged;
            Core.StreamsModified += OnStreamsModified;

            var config = Core.Instance.GetPlugin(Id);

            // Without a saved config the plugin listens on all addresses at port 8000.
            if (config == null)
            {
                MacAddress = "localhost";
                Port = 8000;
                Enabled = true;
                return;
            }

            MacAddress = config.MacAddress;
            Port = config.Port;
            Enabled = config.Enabled;
        }

        public void StartService()
        {
            try
            {
                Log.Info($"Initializing REST Plugin (v.{Version})");

                Init();

                // When disabled no host or relay is created, though the handlers stay subscribed.
                if (!Enabled)
                    return;
                
                var ip = string.Empty;

                if (MacAddress == "localhost")
                    ip = "0.0.0.0";

                var networkInfo = Core.Instance.GetNetworkInfo();
                foreach (var iface in networkInfo.Interfaces)
                {
                    if (iface.MacAddress != MacAddress)
                        continue;

                    ip = iface.Ip;
                    break;
                }

                PTZService = new Service();
                // With no streams it returns before any host or relay exists.
                if (PTZService.StreamList.Count == 0)
                    return;

                // The host listens on loopback; the relay takes http://{ip}:{Port}/ for it (see MonoWeb).
                var hostPort = MonoWeb.FreeLoopbackPort();
                var paths = new List<string>();
                _host = new WebServiceHost(PTZService, new Uri($"http://127.0.0.1:{hostPort}/"));

                foreach (var sl in PTZService.StreamList)
                {
                    if (string.IsNullOrEmpty(sl.Key?.Source?.PtzUri))
                        continue;

                    // Parse out the relative url from the stream config.
                    var streamUri = new Uri(sl.Key.Uri);

                    // Each endpoint gets its own binding whose mapper leaves bodies unparsed, and
                    // MonoWeb.Behavior adds JSON faults and the PATCH override.
                    var endpoint = _host.AddServiceEndpoint(typeof(IService), new WebHttpBinding { ContentTypeMapper = new MonoWeb.RawMapper() }, streamUri.AbsolutePath);
                    endpoint.Behaviors.Add(new MonoWeb.Behavior());
                    paths.Add(streamUri.AbsolutePath);
                    Log.Info($"Added REST interface: http://{(ip == "0.0.0.0" ? "localhost" : ip)}:{Port}{streamUri.AbsolutePath}");
                }

                _host.Description.Behaviors.Find<ServiceDebugBehavior>().HttpHelpPageEnabled = false;
                // The relay starts only after the host is open, so forwarded requests meet a
                // listening host.
                _host.Open();
                _relay = new MonoWeb.Relay(ip, Port, hostPort, paths);
                Log.Debug($"REST host on http://127.0.0.1:{hostPort}/, relayed from port {Port}");
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        public void Dispose()
        {
            try
            {
                Core.ConfigChanged -= OnConfigChanged;
                Core.StreamsModified -= OnStreamsModified;

                // The relay stops before the host closes so no request is forwarded to a closing
                // host; clearing it keeps a second Dispose from closing it again.
                _relay?.Dispose();
                _relay = null;
                _host?.Close();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
    }
}
