/*
 * Hosts an ONVIF device over WCF. Init loads this plugin's config from Core, or defaults with a
 * fresh endpoint UUID, and subscribes the change handlers. StartService calls Init, picks the IP
 * to listen on from the configured MAC address and has StartOnvifService build a ServiceHost
 * around one OnvifService instance, with device, media, imaging, event and PTZ SOAP endpoints and
 * HTTP metadata. A config change for this Id restarts through Dispose then StartService, while a
 * stream change only reloads streams in the running service instance.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Text;
using System.Threading;
using VxConnect.Framework;
using VxConnect.Config;

namespace Onvif
{
    public class Plugin : IOnvifPlugin
    {
        public static readonly Logger Log = LogManager.GetLogger("Plugin.Onvif");

        public string LocalIp { get; set; }

        // this host's url.
        public Uri DeviceAddress { get; set; }

        /// <summary>
        /// Current WCF host; it is closed before a new one is built so the port is free again when
        /// the next host opens.
        /// </summary>
        private ServiceHost _host;
        /// <summary>
        /// The single service object handed to ServiceHost, so every request shares it; null until
        /// the first start, which is why OnStreamsModified uses ?.
        /// </summary>
        private OnvifService _serviceInstance;

        /// <summary>
        /// Set by Init, so it refers to the Plugin whose Init ran last.
        /// </summary>
        public static Plugin Instance { get; private set; }

        /// <summary>
        /// False until the first OnConfigChanged for this Id; only that first notification skips
        /// the trace log.
        /// </summary>
        public bool InitialConfigChanged { get; set; }

        #region IPlugin Implementation

        public string Name => "ONVIF Plugin";

        public string Description => "Exposes an ONVIF device.";

        public string Version => Helpers.GetVersion();

        /// <summary>
        /// Compared with the id passed to OnConfigChanged and used to fetch and update this
        /// plugin's config in Core.
        /// </summary>
        public string Id => "AAE200B7-4A7D-4286-B147-7D83A0C40220";

        public string LogName => "Plugin.Onvif";

        public List<PluginTypes> AvailableTypes => new List<PluginTypes> { PluginTypes.Onvif };

        public string MacAddress { get; set; }
        public int Port { get; set; }
        public bool Enabled { get; set; }
        public bool InitComplete { get; set; }
        public Guid EndpointUuid { get; set; }
        public List<string> ConfigurableScopes { get; set; }
        public bool Discoverable { get; set; }

        public void OnConfigChanged(string id)
        {
            if (id != Id) return; // return if its not our id.
            if (InitialConfigChanged) Log.Trace("Received OnConfigChanged");
            InitialConfigChanged = true;
            // Dispose removes both event handlers and closes the host; StartService's Init
            // subscribes them again, so events keep arriving after the restart.
            Dispose();
            StartService();
        }

        public void OnStreamsModified()
        {
            Log.Trace("Received OnStreamsModified");
            // Reloads streams in place without reopening the host; before the first start nothing
            // happens.
            _serviceInstance?.LoadStreams();
        }

        public void Init()
        {
            Instance = this;
            // a restart runs Init again: the handlers are taken off first, so each is subscribed once
            Core.ConfigChanged -= OnConfigChanged;
            Core.StreamsModified -= OnStreamsModified;
            Core.ConfigChanged += OnConfigChanged;
            Core.StreamsModified += OnStreamsModified;
            // A missing config, or one that is not OnvifPluginInfo, falls to the defaults below.
            if (Core.Instance.GetPlugin(Id) is OnvifPluginInfo pluginInfo)
            {
                MacAddress = pluginInfo.MacAddress;
                Port = pluginInfo.Port;
                Enabled = pluginInfo.Enabled;
                EndpointUuid = pluginInfo.EndpointUuid;
                Discoverable = pluginInfo.Discoverable;
                // A saved config with null scopes still gets the default name and location scopes.
                ConfigurableScopes = pluginInfo.ConfigurableScopes ?? new List<string>
                {
                    "onvif://www.onvif.org/name/VxConnect",
                    "onvif://www.onvif.org/location/"
                };
            }
            else
            {
                // default to localhost:80
                MacAddress = "localhost";
                Port = 80;
                Enabled = true;
                // Generated on every Init that finds no OnvifPluginInfo, so the UUID can differ
                // between starts.
                EndpointUuid = Guid.NewGuid();
                Discoverable = true;
                ConfigurableScopes = new List<string>
                {
                    "onvif://www.onvif.org/name/VxConnect",
                    "onvif://www.onvif.org/location/"
                };
            }
            // Set before the config update so Core sees the plugin as initialised.
            InitComplete = true;
            Core.Instance.UpdatePluginConfig(Id);
        }

        public void StartService()
        {
            try
            {
                Log.Info($"Initializing ONVIF Plugin (v.{Version})");
                // Config is re-read on every start; when disabled the handlers stay subscribed but
                // no host is started.
                Init();
                if (!Enabled)
                {
                    InitComplete = true;
                    return;
                }
                LocalIp = string.Empty;
                // configure for local lookup if needed
                if (MacAddress == "localhost")
                {
                    // with no routable IPv4 address this host is reached on the loopback address
                    LocalIp = (Helpers.GetFirstIpV4Address() ?? IPAddress.Loopback).ToString();
                }
                // An interface whose MAC equals the configured one overrides the address chosen
                // above, and the first match wins; with "localhost" and no such interface the
                // first IPv4 address, or loopback, is kept.
                foreach (var iface in Core.Instance.GetNetworkInfo().Interfaces)
                {
                    if (iface.MacAddress != MacAddress) continue;
                    LocalIp = iface.Ip;
                    break;
                }
                // Closes the previous host so the new one can bind the same port.
                _host?.Close();
                StartOnvifService(LocalIp, Port);
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so event handlers calling StartService are
                // not interrupted.
                Log.Error(ex);
            }
        }

        public void Dispose()
        {
            try
            {
                Core.ConfigChanged -= OnConfigChanged;
                Core.StreamsModified -= OnStreamsModified;
                _host?.Close();

            }
            catch (Exception ex) { Log.Error(ex); };
            // Cleared even when closing the host failed.
            InitComplete = false;
        }

        public void RestartService()
        {
            // lock the socket for a while to allow tcp to release gracefully
            Thread.Sleep(1000);
            try
            {
                _host?.Close();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            };
            StartService();
        }

        #endregion

        #region Service Management

        // start the onvif media service
        public void StartOnvifService(string ipAddr, int port)
        {
            // ServicePointManager settings are process-wide, so this affects every HttpWebRequest
            // in the process, not just this host.
            ServicePointManager.Expect100Continue = false;
            var baseAddress = new Uri($"http://{ipAddr}:" + Convert.ToString(port));
            DeviceAddress = new Uri(baseAddress + "onvif/device_service");

            // Create web http binding element
            var httpTransport = new HttpTransportBindingElement
            {
                KeepAliveEnabled = false
            };

            // define binding options
            var pullBinding = new CustomBinding(new TextMessageEncodingBindingElement(MessageVersion.Soap12WSAddressing10, Encoding.UTF8), httpTransport);
            // Only the event endpoint uses WS-Addressing; the other endpoints use plain SOAP 1.2,
            // and both bindings share one HTTP transport with keep-alive off.
            var defaultBinding = new CustomBinding(new TextMessageEncodingBindingElement(MessageVersion.Soap12, Encoding.UTF8), httpTransport);

            try
            {
                _serviceInstance = new OnvifService();
                _host = new ServiceHost(_serviceInstance, baseAddress);
                if (_host == null) return;
                // the service's addresses come from Configure, which Mono's ServiceHost does not call
                OnvifService.Configure(new ServiceConfiguration(_host));

                // An existing metadata behavior is reused so its settings are kept; otherwise a
                // new one is made.
                var metadataBehavior = _host.Description.Behaviors.Find<ServiceMetadataBehavior>() ??
                    new ServiceMetadataBehavior();
                metadataBehavior.HttpGetEnabled = true;
                try
                {
                    // a lambda, so a runtime without the member fails here and not the whole method
                    new Action(() => metadataBehavior.MetadataExporter.PolicyVersion = PolicyVersion.Policy15)();
                }
                catch (MissingMethodException ex)
                {
                    // Mono has no HTTP metadata export (no MetadataExporter.PolicyVersion)
                    Log.Debug(ex.Message);
                }
                // The WSDL is served over HTTP GET at the base address plus onvif/mex.
                metadataBehavior.HttpGetUrl = new Uri(baseAddress + "onvif/mex");
                _host.Description.Behaviors.Add(metadataBehavior);

                #region Dynamic Endpoints.

                try
                {
                    // add device service endpoint
                    var deviceService =
                   _host.AddServiceEndpoint(typeof(Device.IDevice), defaultBinding, "/onvif/device_service");
                    // The contract name and namespace are replaced with the ONVIF WSDL ones, so
                    // the endpoint carries those rather than the C# interface's.
                    deviceService.Contract.Name = "Device";
                    deviceService.Contract.Namespace = "http://www.onvif.org/ver10/device/wsdl";

                    // add media service endpoint (each endpoint its own binding: Mono puts the endpoints of one binding
                    // instance on one channel dispatcher at the first one's address, and the others are never answered)
                    var mediaService = _host.AddServiceEndpoint(typeof(Media.IMedia), new CustomBinding(defaultBinding),
                        "/onvif/media_service");
                    mediaService.Contract.Name = "Media";
                    mediaService.Contract.Namespace = "http://www.onvif.org/ver10/media/wsdl";

                    // add imaging service endpoint
                    var imagingService = _host.AddServiceEndpoint(typeof(Imaging.IImaging), new CustomBinding(defaultBinding),
                        "/onvif/imaging_service");
                    imagingService.Contract.Name = "Imaging";
                    imagingService.Contract.Namespace = "http://www.onvif.org/ver20/imaging/wsdl";

                    // add event endpoint
                    var eventService = _host.AddServiceEndpoint(typeof(Event.IEventService), pullBinding, "/onvif/event_service");
                    eventService.Contract.Name = "EventService";
                    eventService.Contract.Namespace = "http://www.onvif.org/ver10/events/wsdl";

                    // add ptz endpoint
                    var ptzService = _host.AddServiceEndpoint(typeof(Ptz.IPTZ), new CustomBinding(defaultBinding), "/onvif/ptz_service");
                    ptzService.Contract.Name = "PTZService";
                    ptzService.Contract.Namespace = "http://www.onvif.org/ver20/ptz/wsdl";

                    // open the host
                    _host.Open();
                    // Logged only after Open succeeded.
                    Log.Info("Service available at: {0}", DeviceAddress);
                }
                catch (Exception)
                {
                    // the host failed to open: the handler below logs it and aborts the faulted host
                    throw;
                }

                #endregion
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                // The host is aborted unless it already reached Closed, so a faulted or
                // half-opened host releases its resources at once.
                if (_host == null || _host.State != CommunicationState.Closed)
                {
                    Log.Info("Aborting the service...");
                    _host?.Abort();
                }
                // The error ends here; StartService sees a normal return.
                return;
            }
        }
        #endregion
    }
}
