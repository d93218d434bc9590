/*
 * Runs a plugin that gives each application stream its own port and creates a Device on that port
 * for streams that have a source. Init loads settings from the core's stored NtcipPluginInfo, or
 * uses defaults, and subscribes to the core's config and stream events. StartService calls Init,
 * collects streams from every account, finds the local IP from the configured MAC address and
 * builds devices in AddDevices. A config or stream change calls Dispose, which stops the devices
 * and unsubscribes, and then StartService again. StreamConfig holds the stream-to-port assignments
 * that AddDevices reuses, extends and prunes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VxConnect.Config;
using VxConnect.Framework;

namespace Ntcip
{
    public class Plugin : INtcipPlugin
    {
        /// <summary>
        /// Static, so one Logger is shared by all plugin instances.
        /// </summary>
        public static Logger Log = new Logger();

        public List<Device> DeviceList { get; set; }
        public List<StreamInfo> StreamList { get; set; }
        public static List<VxSystem> SystemList { get; set; }
        /// <summary>
        /// Set by Init, so it points to the instance that was initialised last.
        /// </summary>
        public static INtcipPlugin Instance { get; private set; }
        public bool InitialConfigChanged { get; set; }

        public string Name => "NTCIP Plugin";
        public string Description => "Provides support for PTZ control over NTCIP.";
        public string Version => Helpers.GetVersion();
        public string Id => "E7D357A2-3734-4EAA-9F07-40F10AD0F878";
        public string LogName => "Plugin.Ntcip";
        public List<PluginTypes> AvailableTypes => new List<PluginTypes> { PluginTypes.Ptz };

        public string MacAddress { get; set; }
        public int Port { get; set; }
        public bool Enabled { get; set; }
        public bool InitComplete { get; set; }
        public string CommString { get; set; }
        public string RwCommString { get; set; }
        public string TrapCommString { get; set; }
        public string SnmpUser { get; set; }
        public string AuthString { get; set; }
        public string PrivacyString { get; set; }
        public NtcipPluginInfo.AuthTypes AuthType { get; set; }
        public NtcipPluginInfo.PrivacyTypes PrivacyType { get; set; }
        public List<NtcipStreamConfig> StreamConfig { get; set; }

        public void OnConfigChanged(string id)
        {
            // Events for other plugins are ignored; the first call only sets InitialConfigChanged,
            // so the trace appears from the second call on, yet every matching call restarts the
            // service.
            if (id != Id) return;

            if (InitialConfigChanged) Log.Trace("Received OnConfigChanged");
            InitialConfigChanged = true;

            //Dispose and restart
            Dispose();
            // Dispose removes both handlers before StartService's Init adds them again, so each
            // restart leaves one subscription per event.
            StartService();
        }

        public void OnStreamsModified()
        {
            Log.Trace("Received OnStreamsModified");

            //Dispose and restart
            Dispose();
            StartService();
        }

        public void Init()
        {
            // Runs on every StartService, so settings are reloaded from the stored config at each
            // restart.
            Instance = this;
            if (DeviceList == null) DeviceList = new List<Device>();

            //Add event handlers
            Core.ConfigChanged += OnConfigChanged;
            Core.StreamsModified += OnStreamsModified;


            //Check for existing config
            var pluginInfo = Core.Instance.GetPlugin(Id) as NtcipPluginInfo;
            // Without stored config the defaults apply: port 161, enabled, three community
            // strings, MD5 authentication with no privacy, and an empty StreamConfig, which makes
            // AddDevices assign every port from scratch.
            if (pluginInfo == null)
            {
                //Create default config
                MacAddress = "localhost";
                Port = 161;
                Enabled = true;
                CommString = "public";
                RwCommString = "private";
                TrapCommString = "secret";
                SnmpUser = string.Empty;
                AuthString = string.Empty;
                PrivacyString = string.Empty;
                AuthType = NtcipPluginInfo.AuthTypes.MD5;
                PrivacyType = NtcipPluginInfo.PrivacyTypes.None;
                StreamConfig = new List<NtcipStreamConfig>();
            }
            else
            {
                //Load existing config
                MacAddress = pluginInfo.MacAddress;
                Port = pluginInfo.Port;
                Enabled = pluginInfo.Enabled;
                CommString = pluginInfo.CommString;
                RwCommString = pluginInfo.RwCommString;
                TrapCommString = pluginInfo.TrapCommString;
                SnmpUser = pluginInfo.SnmpUser;
                AuthString = pluginInfo.AuthString;
                PrivacyString = pluginInfo.PrivacyString;
                AuthType = pluginInfo.AuthType;
                PrivacyType = pluginInfo.PrivacyType;
                StreamConfig = pluginInfo.StreamConfig;
            }
            InitComplete = true;

            Core.Instance.UpdatePluginConfig(Id);
        }

        public void StartService()
        {
            try
            {
                Log.Info($"Initializing NTCIP Plugin (v.{Version})");
                Init();

                //Check enabled
                if (!Enabled) return;

                //Get all app streams
                GetStreams();

                //Get systems
                SystemList = Core.Instance.GetVxSystems(false);

                //Get local IP
                var myIp = string.Empty;
                // "localhost" binds to all interfaces; otherwise the interface whose MAC matches
                // supplies the IP, and if none matches myIp stays empty.
                if (MacAddress == "localhost")
                    myIp = "0.0.0.0";
                var settings = Core.Instance.GetNetworkInfo();
                foreach (var item in settings.Interfaces)
                {
                    if (item.MacAddress != MacAddress) continue;
                    myIp = item.Ip;
                    break;
                }

                AddDevices(myIp);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so InitComplete is still set and the config
                // update still runs.
                Log.Error(ex);
            }
            InitComplete = true;
            Core.Instance.UpdatePluginConfig(Id);
        }

        /// <summary>
        /// The exception handler only logs, so InitComplete is reset even when stopping a device
        /// fails.
        /// </summary>
        public void Dispose()
        {
            try
            {
                Core.ConfigChanged -= OnConfigChanged;
                Core.StreamsModified -= OnStreamsModified;
                foreach (var device in DeviceList) device.StopEngine();
                DeviceList.Clear();
                StreamConfig.Clear();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            InitComplete = false;
        }

        #region Private Functions
        private void AddDevices(string ip)
        {
            //Starting port
            var port = Port;
            //Reload SNMP port data
            var reloadConfigs = StreamConfig.Count > 0;

            if (!reloadConfigs) Log.Trace("Creating NTCIP Device config.");
            //Sort streams by URI
            StreamList.Sort((x, y) => string.Compare(x.Uri, y.Uri, StringComparison.Ordinal));
            foreach (var stream in StreamList)
            {
                //Compare Stream to Configs

                //Get Stream's Endpoint
                var uri = new Uri(stream.Uri).AbsolutePath.TrimStart('/');
                //No existing config, assign ports in order starting from the configured port
                if (!reloadConfigs)
                {
                    // The port is not advanced after an assignment; this loop moves it past ports
                    // already taken, for example 161 taken moves the second stream to 162.
                    while (StreamConfig.Any(cfg => cfg.Port == port))
                    {
                        //If already in use, increment port
                        port++;
                    }
                    //Save new port and add device
                    Log.Info($"Adding NTCIP Device for {uri} to new config using port {port}");
                    StreamConfig.Add(new NtcipStreamConfig
                    {
                        Endpoint = stream.Uri,
                        SourceName = stream.Source.Name,
                        StreamId = stream.Id,
                        Port = port
                    });
                    //Create new device and add to the device list
                    if (stream.Source.Name != "None")
                        DeviceList.Add(new Device(ip, port, stream));
                    continue;
                }

                //Check if stream already has a config
                var match = StreamConfig.FirstOrDefault(item => item.StreamId == stream.Id);
                // A port of -1 takes one more than the highest configured port, for example 161,
                // 162 and 170 give 171; the -1 entry itself sorts last and never wins.
                if (!string.IsNullOrEmpty(match?.StreamId))
                {
                    //Check for -1 in port because that indicates this is a new stream
                    // - Sure, the user could follow the instructions and reset these, but this is simpler
                    if (match.Port == -1)
                    {
                        //Get highest port
                        var highestCfg = StreamConfig.OrderByDescending(item => item.Port).First();
                        //Take the max port number and incrememnt it by one
                        match.Port = highestCfg.Port + 1;
                    }

                    //Check for source
                    if (stream.Source.Name != "None")
                    {
                        Log.Info($"Adding NTCIP Device for {uri} using port {match.Port}");
                        //Create new device and add to the device list
                        DeviceList.Add(new Device(ip, match.Port, stream));
                    }
                    //Remove and re-add the match
                    StreamConfig.Remove(match);
                    // The replacement keeps the port but refreshes the URI and source name, and
                    // moves the entry to the end of the list.
                    StreamConfig.Add(new NtcipStreamConfig
                    {
                        Endpoint = stream.Uri,
                        SourceName = stream.Source.Name,
                        StreamId = stream.Id,
                        Port = match.Port
                    });
                    continue;
                }
                //New Stream, check for open port

                //Check port is not in use, if it is, increment it
                // - This is not ideal, but is necessary when ports are manually adjusted
                while (StreamConfig.Any(cfg => cfg.Port == port))
                {
                    port++;
                }
                //Save new port and add device
                Log.Info($"Adding new NTCIP Device for {uri} to config using port {port}");
                StreamConfig.Add(new NtcipStreamConfig
                {
                    Endpoint = stream.Uri,
                    SourceName = stream.Source.Name,
                    StreamId = stream.Id,
                    Port = port
                });
                //Create new device and add to the device list
                if (stream.Source.Name != "None")
                    DeviceList.Add(new Device(ip, port, stream));
            }

            //Check for deleted indexes
            for (var i = 0; i < StreamConfig.Count; i++)
            {
                // Entries whose StreamId matches no current stream are dropped; the decrement
                // revisits the index that the next entry shifts into after Remove.
                if (StreamList.Any(strm => strm.Id == StreamConfig[i].StreamId)) continue;
                Log.Info($"Removing deleted NTCIP Device for {new Uri(StreamConfig[i].Endpoint).AbsolutePath.TrimStart('/')} from config");
                StreamConfig.Remove(StreamConfig[i]);
                i--;
            }
        }

        /// <summary>
        /// Rebuilds StreamList from scratch by querying the streams of every account in the order
        /// the core returns them; AddDevices sorts it later.
        /// </summary>
        public void GetStreams()
        {
            if (StreamList != null)
            {
                StreamList.Clear();
                StreamList = null;
            }
            StreamList = new List<StreamInfo>();

            var accounts = Core.Instance.GetAccounts();

            foreach (var account in accounts)
            {
                var streams = Core.Instance.GetStreams(account.Id);
                foreach (var item in streams)
                {
                    StreamList.Add(item);
                }
            }
        }
        #endregion
    }
}
