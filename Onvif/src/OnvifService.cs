/*
 * Implements the ONVIF device-management part of one service class that also carries the imaging,
 * media, PTZ and event contracts, all hosted as a single shared instance. Most query operations
 * build responses either from fixed values or from the host's live network state read through
 * System.Net.NetworkInformation. Scope and user changes go through Plugin.Instance and
 * Core.Instance and are persisted there. Scope changes are also re-announced over discovery
 * through SendHelloByeMessage. Operations the device does not offer throw
 * OnvifActionNotSupportedException carrying the calling method's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using VxConnect;
using VxConnect.Config;
using VxConnect.Framework;
using DateTime = System.DateTime;
using Profile = Onvif.Media.Profile;
using Onvif.Device;
using Onvif.Exceptions;

namespace Onvif
{
    [System.ServiceModel.ServiceBehavior(InstanceContextMode = System.ServiceModel.InstanceContextMode.Single, AddressFilterMode = System.ServiceModel.AddressFilterMode.Any)]
    public partial class OnvifService : IDevice, Onvif.Imaging.IImaging, Onvif.Media.IMedia, Onvif.Ptz.IPTZ, Onvif.Event.IEventService, Onvif.Event.EventPortType, Onvif.Event.NotificationProducer, Onvif.Event.PullPointSubscription, Onvif.Event.SubscriptionManager, Onvif.Event.PullSubscriptionManager
    {
        /// <summary>
        /// 3702 is the standard WS-Discovery UDP port.
        /// </summary>
        private const int WsDiscoveryPort = 3702;
        /// <summary>
        /// Static, so the value is shared process-wide rather than per instance.
        /// </summary>
        static Uri _baseAddress;

        /// <summary>
        /// Readonly, so these can only be set during construction; GetDeviceInformation reports
        /// them as they are.
        /// </summary>
        private readonly string _firmwareVersion;
        private readonly string _hardwareId;

        /// <summary>
        /// Returned verbatim by GetDeviceInformation together with the two constants below.
        /// </summary>
        private const string Manufacturer = "Dranetia";
        private const string Model = "VxConnect";
        private const string SerialNumber = "N/A";

        // max practical number of device endpoints for WS Discovery
        private const int MaxNumberOfScopes = 100;

        private int _messageCount;

        private System.Net.Sockets.UdpClient _deviceListener;

        /// <summary>
        /// XML namespace prefix declarations for the topic, schema, WS-Topics and XML Schema
        /// vocabularies, kept as a single attribute string.
        /// </summary>
        private const string DefaultNs = "xmlns:tns1=\"http://www.onvif.org/ver10/topics\" xmlns:tt=\"http://www.onvif.org/ver10/schema\" xmlns:wstop=\"http://docs.oasis-open.org/wsn/t-1\" xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"";

        private List<Profile> _profileList;
        private List<Onvif.Media.PTZConfiguration> _mediaPtzConfigs;
        private List<Onvif.Ptz.PTZConfiguration> _ptzConfigs;

        /// <summary>
        /// Static, so every subscription shares one manager across the process.
        /// </summary>
        private static OnvifSubscriptionManager _subscriptionManager;

        /// <summary>
        /// Raises an authorization fault with an empty detail string; the Digest variant below
        /// differs only in passing "ReqAuth" as the detail.
        /// </summary>
        public void UnauthorizedAccessFault()
        {
            throw new OnvifNotAuthorizedException("");
        }

        public void UnauthorizedAccessDigestFault()
        {
            throw new OnvifNotAuthorizedException("ReqAuth");
        }

        [return: System.ServiceModel.MessageParameter(Name = "Capabilities")]
        public GetCapabilitiesResponse GetCapabilities(GetCapabilitiesRequest request)
        {
            // Capabilities starts empty and each category block below fills one member, so a
            // category that was not asked for stays null in the reply.
            GetCapabilitiesResponse response = new GetCapabilitiesResponse { Capabilities = new Capabilities() };

            // An empty category array is treated the same as an explicit All. For example, a
            // request for just Media skips every other block and returns only Media.
            bool allCapabilities = request.Category.Length == 0 || request.Category.Contains(CapabilityCategory.All);

            if (allCapabilities || request.Category.Contains(CapabilityCategory.Device))
            {
                // Network, security and IO features are all reported as absent. Discovery resolve
                // and bye follow the current discovery mode, so SetDiscoveryMode changes what
                // later calls return.
                response.Capabilities.Device = new DeviceCapabilities
                {
                    XAddr = DeviceServiceAddress,
                    Network = new NetworkCapabilities1 { IPFilterSpecified = true, ZeroConfigurationSpecified = true, IPVersion6Specified = true, DynDNSSpecified = true, IPFilter = false, ZeroConfiguration = false, IPVersion6 = false, DynDNS = false, Extension = new NetworkCapabilitiesExtension { Dot11ConfigurationSpecified = true, Dot11Configuration = false } },
                    System = new SystemCapabilities1 { DiscoveryResolve = CurrentDiscoveryMode == DiscoveryMode.Discoverable, DiscoveryBye = CurrentDiscoveryMode == DiscoveryMode.Discoverable, RemoteDiscovery = false, SystemBackup = false, SystemLogging = false, FirmwareUpgrade = false, SupportedVersions = new List<OnvifVersion> { new OnvifVersion { Major = 1, Minor = 0 } }.ToArray(), Extension = new SystemCapabilitiesExtension { HttpFirmwareUpgradeSpecified = false, HttpSupportInformationSpecified = false, HttpSystemBackupSpecified = false, HttpSystemLoggingSpecified = false } },
                    Security = new SecurityCapabilities1 { TLS11 = false, TLS12 = false, OnboardKeyGeneration = false, AccessPolicyConfig = false, X509Token = false, SAMLToken = false, KerberosToken = false, RELToken = false, Extension = new SecurityCapabilitiesExtension { TLS10 = false, Extension = new SecurityCapabilitiesExtension2 { Dot1X = false, RemoteUserHandling = false } } },
                    IO = new IOCapabilities { InputConnectors = 0, InputConnectorsSpecified = true, RelayOutputs = 0, RelayOutputsSpecified = true }
                };

                // The Extension with DeviceIO is filled only in the Device branch, so a request
                // for another single category gets no DeviceIO counts.
                response.Capabilities.Extension = new CapabilitiesExtension
                {
                    DeviceIO = new DeviceIOCapabilities
                    {
                        XAddr = DeviceServiceAddress,
                        AudioOutputs = 0,
                        AudioSources = 0,
                        RelayOutputs = 0,
                        VideoOutputs = 1,
                        VideoSources = 1
                    }
                };
            }

            if (allCapabilities || request.Category.Contains(CapabilityCategory.Events))
            {
                response.Capabilities.Events = new EventCapabilities
                {
                    XAddr = EventServiceAddress,
                    WSSubscriptionPolicySupport = true,
                    WSPullPointSupport = true,
                    WSPausableSubscriptionManagerInterfaceSupport = false
                };
            }

            if (allCapabilities || request.Category.Contains(CapabilityCategory.Media))
            {
                // Every streaming transport is advertised, and the profile limit is reported as
                // one.
                response.Capabilities.Media = new MediaCapabilities
                {
                    XAddr = MediaServiceAddress,
                    StreamingCapabilities = new RealTimeStreamingCapabilities { RTPMulticastSpecified = true, RTP_TCPSpecified = true, RTP_RTSP_TCPSpecified = true, RTPMulticast = true, RTP_TCP = true, RTP_RTSP_TCP = true },
                    Extension = new MediaCapabilitiesExtension { ProfileCapabilities = new ProfileCapabilities { MaximumNumberOfProfiles = 1 } }
                };
            }

            if (allCapabilities || request.Category.Contains(CapabilityCategory.Imaging))
            {
                response.Capabilities.Imaging = new ImagingCapabilities
                {
                    XAddr = ImagingServiceAddress
                };
            }

            if (allCapabilities || request.Category.Contains(CapabilityCategory.PTZ))
            {
                response.Capabilities.PTZ = new PTZCapabilities
                {
                    XAddr = PtzServiceAddress
                };
            }

            if (allCapabilities || request.Category.Contains(CapabilityCategory.Analytics))
            {
                // Analytics is advertised at the device service address rather than at an
                // analytics-specific address.
                response.Capabilities.Analytics = new AnalyticsCapabilities
                {
                    XAddr = DeviceServiceAddress
                };
            }

            return response;
        }

        [return: System.ServiceModel.MessageParameter(Name = "WsdlUrl")]
        public GetWsdlUrlResponse GetWsdlUrl(GetWsdlUrlRequest request)
        {
            // Returns the same constant address whatever the request holds; it passes through Uri
            // so the string comes back in Uri's normalized form.
            return new GetWsdlUrlResponse(new Uri("http://www.onvif.org/ver10/device/wsdl").ToString());
        }

        [return: System.ServiceModel.MessageParameter(Name = "DiscoveryMode")]
        public DiscoveryMode GetDiscoveryMode()
        {
            return CurrentDiscoveryMode;
        }

        public void SetDiscoveryMode(DiscoveryMode DiscoveryMode)
        {
            // Kept only in memory here; GetCapabilities and SystemReboot read it back.
            CurrentDiscoveryMode = DiscoveryMode;
        }

        [return: System.ServiceModel.MessageParameter(Name = "RemoteDiscoveryMode")]
        public DiscoveryMode GetRemoteDiscoveryMode()
        {
            // Remote discovery is not offered, so both its getter and setter fault.
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        public void SetRemoteDiscoveryMode(DiscoveryMode RemoteDiscoveryMode)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        [return: System.ServiceModel.MessageParameter(Name = "Scopes")]
        public GetScopesResponse GetScopes(GetScopesRequest request)
        {
            var response = new GetScopesResponse();
            // Fixed scopes are listed first, then configurable ones, each tagged with its
            // definition type.
            var scopes = new List<Scope>();
            
            foreach (var fixedScope in FixedScopes)
            {
                var scope = new Scope { ScopeDef = ScopeDefinition.Fixed, ScopeItem = fixedScope };
                scopes.Add(scope);
            }

            foreach (var configurableScope in Plugin.Instance.ConfigurableScopes)
            {
                // Null or empty configurable entries are left out of the reply but are not removed
                // from the stored set.
                if (!string.IsNullOrEmpty(configurableScope))
                {
                    var scope = new Scope { ScopeDef = ScopeDefinition.Configurable, ScopeItem = configurableScope };
                    scopes.Add(scope);
                }
            }

            response.Scopes = scopes.ToArray();

            return response;
        }

        public AddScopesResponse AddScopes(AddScopesRequest request)
        {
            // The limit counts stored configurable scopes plus the new ones; fixed scopes do not
            // count. For example, 98 stored plus 3 added is 101, which is over 100, so the request
            // faults before anything is added.
            if ((request.ScopeItem.Length + Plugin.Instance.ConfigurableScopes.Count) > MaxNumberOfScopes)
            {
                throw new OnvifTooManyScopesException(MethodBase.GetCurrentMethod().Name);
            }

            foreach (var scopeItem in request.ScopeItem)
            {
                Plugin.Instance.ConfigurableScopes.Add(scopeItem);
            }
            // Saves the changed plugin configuration before the discovery announcement so the
            // announced scopes match what is stored.
            Core.Instance.UpdatePluginConfig(Plugin.Instance.Id);
            
            SendHelloByeMessage(true);

            return new AddScopesResponse();
        }

        public RemoveScopesResponse RemoveScopes(RemoveScopesRequest request)
        {
            // Each requested item is passed straight to Remove; no fault is raised for an item
            // that is not present.
            foreach (var scopeItem in request.ScopeItem)
            {
                Plugin.Instance.ConfigurableScopes.Remove(scopeItem);
            }
            Core.Instance.UpdatePluginConfig(Plugin.Instance.Id);
            
            SendHelloByeMessage(true);

            return new RemoveScopesResponse();
        }

        public SetScopesResponse SetScopes(SetScopesRequest request)
        {
            // Only the incoming count is checked, because the stored configurable scopes are
            // cleared and replaced whole.
            if(request.Scopes.Length > MaxNumberOfScopes)
            {
                throw new OnvifTooManyScopesException(MethodBase.GetCurrentMethod().Name);
            }

            // Clearing before adding means the new list fully replaces the old configurable
            // scopes; fixed scopes are unaffected.
            Plugin.Instance.ConfigurableScopes.Clear();
            foreach (var scopeItem in request.Scopes)
            {
                Plugin.Instance.ConfigurableScopes.Add(scopeItem);
            }
            Core.Instance.UpdatePluginConfig(Plugin.Instance.Id);

            SendHelloByeMessage(true);

            return new SetScopesResponse();
        }

        [return: System.ServiceModel.MessageParameter(Name = "DNSInformation")]
        public DNSInformation GetDNS()
        {
            var response = new DNSInformation();
            // Collects IPv4 DNS servers from every interface that is up; addresses of other
            // families are skipped.
            var dnsInformation = new List<Onvif.Device.IPAddress>();
            
            var networkIntfs = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            foreach (var networkIntf in networkIntfs)
            {
                if (networkIntf.OperationalStatus == OperationalStatus.Up)
                {
                    var properties = networkIntf.GetIPProperties();
                    var dnsAddresses = properties.DnsAddresses;
                    if (dnsAddresses.Count > 0)
                    {
                        foreach (var dnsAddress in dnsAddresses)
                        {
                            var ipAddress = new Onvif.Device.IPAddress();
                            if (dnsAddress.AddressFamily == AddressFamily.InterNetwork)
                            {
                                // One DHCP-enabled interface with an IPv4 DNS entry is enough to
                                // mark the whole result as coming from DHCP, even when that entry
                                // turns out to be a duplicate.
                                if (properties.GetIPv4Properties().IsDhcpEnabled)
                                {
                                    response.FromDHCP = true;
                                }

                                ipAddress.Type = IPType.IPv4;
                                ipAddress.IPv4Address = dnsAddress.ToString();

                                // Deduplicates by address string, because several interfaces often
                                // share the same DNS server.
                                if (dnsInformation.Find(x => x.IPv4Address == dnsAddress.ToString()) == null)
                                {
                                    dnsInformation.Add(ipAddress);
                                }
                            }
                        }
                    }
                }
            }
            
            // The single FromDHCP flag decides which field receives the full list; the list is
            // never split between DHCP and manual.
            if (response.FromDHCP)
            {
                response.DNSFromDHCP = dnsInformation.ToArray();
            }
            else
            {
                response.DNSManual = dnsInformation.ToArray();
            }

            return response;
        }

        [return: System.ServiceModel.MessageParameter(Name = "HostnameInformation")]
        public HostnameInformation GetHostname()
        {
            // Reports the host name as obtained from DHCP without checking it against the host.
            return new HostnameInformation { FromDHCP = true, Name = System.Net.Dns.GetHostName() };
        }

        [return: System.ServiceModel.MessageParameter(Name = "IPAddressFilter")]
        public IPAddressFilter GetIPAddressFilter()
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        [return: System.ServiceModel.MessageParameter(Name = "NetworkGateway")]
        public NetworkGateway GetNetworkDefaultGateway()
        {
            var networkGateways = new List<string>();
            var response = new NetworkGateway();

            // Takes the first IPv4 gateway across all up interfaces, in enumeration order.
            // Comparing the family's name to "InterNetwork" has the same effect as comparing with
            // AddressFamily.InterNetwork.
            var defaultGateway = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces()
                .Where(e => e.OperationalStatus == OperationalStatus.Up)
                .SelectMany(e => e.GetIPProperties().GatewayAddresses)
                .FirstOrDefault(x => x.Address.AddressFamily.ToString() == "InterNetwork");

            // The reply holds at most one gateway, and an empty array when there is none.
            if (defaultGateway != null)
            {
                networkGateways.Add(defaultGateway.Address.ToString());
            }

            response.IPv4Address = networkGateways.ToArray();

            return response;
        }

        [return: System.ServiceModel.MessageParameter(Name = "NetworkInterfaces")]
        public GetNetworkInterfacesResponse GetNetworkInterfaces(GetNetworkInterfacesRequest request)
        {
            var response = new GetNetworkInterfacesResponse();
            var networkInterfaces = new List<Onvif.Device.NetworkInterface>();

            var networkIntfs = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            foreach (var networkIntf in networkIntfs)
            {
                // Only Ethernet and Wi-Fi interfaces that are up are reported; loopback, tunnel
                // and other kinds are skipped.
                if (networkIntf.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 || networkIntf.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                {
                    if (networkIntf.OperationalStatus == OperationalStatus.Up)
                    {
                        var networkInterface = new Onvif.Device.NetworkInterface();
                        networkInterface.Enabled = true;
                        // The OS interface Id becomes the ONVIF token, so a token stays tied to
                        // the host's own interface identity.
                        networkInterface.token = networkIntf.Id;
                        networkInterface.Info = new NetworkInterfaceInfo
                        {
                            Name = networkIntf.Name,
                            HwAddress = networkIntf.GetPhysicalAddress().ToString(),
                            MTU = networkIntf.GetIPProperties().GetIPv4Properties().Mtu,
                            MTUSpecified = true
                        };


                        networkInterface.IPv4 = new IPv4NetworkInterface();
                        networkInterface.IPv4.Config = new IPv4Configuration();
                        networkInterface.IPv4.Config.DHCP = networkIntf.GetIPProperties().GetIPv4Properties().IsDhcpEnabled;

                        // A DHCP interface reports only its first IPv4 unicast address. A manual
                        // interface reports every distinct IPv4 address.
                        if (networkInterface.IPv4.Config.DHCP)
                        {
                            networkInterface.IPv4.Config.FromDHCP = new PrefixedIPv4Address();

                            foreach (var address in networkIntf.GetIPProperties().UnicastAddresses)
                            {
                                if (address.Address.AddressFamily == AddressFamily.InterNetwork)
                                {
                                    networkInterface.IPv4.Config.FromDHCP.Address = address.Address.ToString();
                                    networkInterface.IPv4.Config.FromDHCP.PrefixLength = address.PrefixLength;
                                    // IPv4.Enabled is set only when an IPv4 address is found, so
                                    // an interface with only IPv6 addresses keeps the default
                                    // value.
                                    networkInterface.IPv4.Enabled = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            var manualProperties = new List<PrefixedIPv4Address>();
                            foreach (var address in networkIntf.GetIPProperties().UnicastAddresses)
                            {
                                if (address.Address.AddressFamily == AddressFamily.InterNetwork)
                                {
                                    var prefixAddress = new PrefixedIPv4Address
                                    {
                                        Address = address.Address.ToString(),
                                        PrefixLength = address.PrefixLength,
                                    };

                                    // Deduplicated by address string; when duplicates appear, the
                                    // first entry's prefix length is kept.
                                    if (manualProperties.Find(x => x.Address == prefixAddress.Address) == null)
                                    {
                                        manualProperties.Add(prefixAddress);
                                    }

                                    networkInterface.IPv4.Enabled = true;
                                }
                            }

                            networkInterface.IPv4.Config.Manual = manualProperties.ToArray();
                        }

                        networkInterfaces.Add(networkInterface);
                    }
                }
            }

            response.NetworkInterfaces = networkInterfaces.ToArray();

            return response;
        }
        
        [return: System.ServiceModel.MessageParameter(Name = "NetworkProtocols")]
        public GetNetworkProtocolsResponse GetNetworkProtocols(GetNetworkProtocolsRequest request)
        {
            var response = new GetNetworkProtocolsResponse();

            // The RTSP port comes from the stream server endpoint URI.
            var streamServer = new Uri(Core.Instance.StreamServerEndpoint());

            var rtspPort = 554; // Standard RTSP Port
            // Uri.Port is -1 when the URI has no explicit port and its scheme has no known
            // default, so 554 is used in that case. For example, a URI with an explicit port of
            // 8554 reports 8554.
            if (streamServer.Port != -1)
            {
                rtspPort = streamServer.Port;
            }

            response.NetworkProtocols = new List<NetworkProtocol>
            {
                new NetworkProtocol { Enabled = true, Name = NetworkProtocolType.RTSP, Port = new []{ rtspPort } },
                new NetworkProtocol { Enabled = true, Name = NetworkProtocolType.HTTP, Port = new []{ Plugin.Instance.Port } }
            }.ToArray();

            return response;
        }
        
        /// <summary>
        /// Hostname, gateway and IP filter settings are read-only here, so all of these setters
        /// fault.
        /// </summary>
        public SetHostnameResponse SetHostname(SetHostnameRequest request)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        [return: System.ServiceModel.MessageParameter(Name = "RebootNeeded")]
        public bool SetHostnameFromDHCP(bool FromDHCP)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        public void SetIPAddressFilter(IPAddressFilter IPAddressFilter)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        public SetNetworkDefaultGatewayResponse SetNetworkDefaultGateway(SetNetworkDefaultGatewayRequest request)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        public void AddIPAddressFilter(IPAddressFilter IPAddressFilter)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }
        
        [return: System.ServiceModel.MessageParameter(Name = "Manufacturer")]
        public GetDeviceInformationResponse GetDeviceInformation(GetDeviceInformationRequest request)
        {
            // Manufacturer, model and serial number are compile-time constants; only firmware and
            // hardware id vary per instance.
            var response = new GetDeviceInformationResponse
            {
                Manufacturer = Manufacturer,
                Model = Model,
                SerialNumber = SerialNumber,
                FirmwareVersion = _firmwareVersion,
                HardwareId = _hardwareId
            };
            return response;
        }

        [return: System.ServiceModel.MessageParameter(Name = "SystemDateAndTime")]
        public SystemDateTime GetSystemDateAndTime()
        {
            var response = new SystemDateTime();

            // All date and time fields are read from this one snapshot, so they cannot disagree
            // across a second or day boundary.
            DateTime time = DateTime.UtcNow;
            response.UTCDateTime = new Onvif.Device.DateTime();
            response.UTCDateTime.Time = new Time();
            response.UTCDateTime.Date = new Date();

            response.UTCDateTime.Time.Hour = time.Hour;
            response.UTCDateTime.Time.Minute = time.Minute;
            response.UTCDateTime.Time.Second = time.Second;
            response.UTCDateTime.Date.Day = time.Day;
            response.UTCDateTime.Date.Month = time.Month;
            response.UTCDateTime.Date.Year = time.Year;

            // Always reported as Manual.
            response.DateTimeType = SetDateTimeType.Manual;
            // UtcNow is of UTC kind, so the flag is read from the host's local time.
            response.DaylightSavings = time.ToLocalTime().IsDaylightSavingTime();

            var timezone = System.TimeZone.CurrentTimeZone;
            response.TimeZone = new Onvif.Device.TimeZone();
            // Reports the host's standard time zone name, and reports it even while daylight
            // saving is in effect.
            response.TimeZone.TZ = timezone.StandardName;

            return response;
        }
        
        /// <summary>
        /// Date, time and factory reset changes are not accepted.
        /// </summary>
        public void SetSystemDateAndTime(SetDateTimeType DateTimeType, bool DaylightSavings, Onvif.Device.TimeZone TimeZone, Onvif.Device.DateTime UTCDateTime)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }
        
        public void SetSystemFactoryDefault(FactoryDefaultType FactoryDefault)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        [return: System.ServiceModel.MessageParameter(Name = "Message")]
        public string SystemReboot()
        {
            // The restart runs on a separate task and is not awaited, so the discovery message and
            // this reply go out without waiting for it.
            Task.Factory.StartNew(Plugin.Instance.RestartService, TaskCreationOptions.None);

            // Discovery is announced only in Discoverable mode; scope changes announce with true,
            // while this call passes false.
            if (CurrentDiscoveryMode == DiscoveryMode.Discoverable)
            {
                SendHelloByeMessage(false);
            }
            return "Rebooting service.";
        }

        [return: System.ServiceModel.MessageParameter(Name = "User")]
        public GetUsersResponse GetUsers(GetUsersRequest request)
        {
            var response = new GetUsersResponse();

            // Users are scoped to the account resolved from the calling context, matched against
            // the account's StreamPrefix.
            string accountName = GetAccountFromContext();

            AccountInfo account = Core.Instance.GetAccounts().FirstOrDefault(acct => acct.StreamPrefix == accountName);

            // An unknown account yields an empty response with no User array, not a fault.
            if (account == null)
            {
                return response;
            }

            // The array is sized up front, and each slot is filled in order from the account's
            // users.
            response.User = new User[account.Users.Count];


            for (int i = 0; i < account.Users.Count; i++)
            {
                response.User[i] = new User
                {
                    Username = account.Users[i].Username,
                    UserLevel = account.Users[i].OnvifUserLevel
                };
            }
            return response;
        }

        public CreateUsersResponse CreateUsers(CreateUsersRequest request)
        {
            var response = new CreateUsersResponse();

            string accountName = GetAccountFromContext();

            AccountInfo account = Core.Instance.GetAccounts().FirstOrDefault(acct => acct.StreamPrefix == accountName);

            if (account == null)
            {
                return response;
            }

            // Every requested user is validated before any is stored, so one bad entry faults the
            // whole request and nothing is added.
            var userList = new List<UserInfo>();

            foreach (Onvif.Device.User user in request.User)
            {
                // Null, empty or shorter than 8 characters is rejected. For example, "abc12345"
                // passes and "abc1234" faults.
                if (string.IsNullOrEmpty(user.Password) || user.Password.Length < 8)
                {
                    throw new OnvifOperationProhibitedException(MethodBase.GetCurrentMethod().Name, "Password");
                }
                if (string.IsNullOrEmpty(user.Username))
                {
                    throw new OnvifOperationProhibitedException(MethodBase.GetCurrentMethod().Name, "UsernameTooShort");
                }
                // A clash is an existing username on the account, or the same username appearing
                // more than once in this request.
                if (account.Users.Any(usr => usr.Username == user.Username) || request.User.Count(usr => usr.Username == user.Username) > 1)
                {
                    throw new OnvifOperationProhibitedException(MethodBase.GetCurrentMethod().Name, "UsernameClash");
                }
                // Anonymous and any level after it in the enum are refused.
                if (user.UserLevel >= OnvifPluginInfo.UserLevels.Anonymous)
                {
                    throw new OnvifOperationProhibitedException(MethodBase.GetCurrentMethod().Name, "AnonymousNotAllowed");
                }

                // New users get access to all streams, live and playback. PTZ is enabled only for
                // levels before User, and PTZ priority is the level's numeric value plus one.
                var userinfo = new UserInfo
                {
                    Username = user.Username,
                    Password = user.Password,
                    OnvifUserLevel = user.UserLevel,
                    UseAllStreams = true,
                    PtzPriority = (int)user.UserLevel + 1,
                    Enabled = true,
                    LiveEnabled = true,
                    PlaybackEnabled = true,
                    PtzEnabled = user.UserLevel < OnvifPluginInfo.UserLevels.User,
                };

                userList.Add(userinfo);
            }

            // Core is called only when there is at least one user to add.
            if(userList.Count > 0)
            { 
                Core.Instance.AddUsers(account.Id, userList);
            }

            return response;
        }

        public DeleteUsersResponse DeleteUsers(DeleteUsersRequest request)
        {
            var response = new DeleteUsersResponse();

            string accountName = GetAccountFromContext();

            AccountInfo account = Core.Instance.GetAccounts().FirstOrDefault(acct => acct.StreamPrefix == accountName);

            if (account == null)
            {
                return response;
            }

            // The administrator count is taken before any deletion, and the loop below measures
            // against it.
            int adminCount = account.Users.Count(usr => usr.OnvifUserLevel == OnvifPluginInfo.UserLevels.Administrator);

            // Deletion is batched after the loop, so any fault in validation leaves the account
            // unchanged.
            var usersToDelete = new List<UserInfo>();
            int deleteCount = 0;
            foreach (string username in request.Username)
            {
                // An unknown username faults the whole request, so the FirstOrDefault below always
                // finds a user.
                if(account.Users.All(usr=>usr.Username != username))
                {
                    throw new OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name, "UsernameMissing");
                }

                UserInfo user = account.Users.FirstOrDefault(usr => usr.Username == username);
                if(user != null)
                {
                    if (user.OnvifUserLevel == OnvifPluginInfo.UserLevels.Administrator)
                    {
                        deleteCount++;
                        // Faults when this request would remove every administrator. With 2
                        // admins, deleting one gives 1 >= 2, which is false, so it is allowed;
                        // deleting both reaches 2 >= 2 and faults. A username repeated in the
                        // request is counted again each time.
                        if(deleteCount >= adminCount)
                        {
                            // we don't want users to delete the last administrator, it'll just 
                            // result in a lockout situation
                            throw new OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name, "FixedUser");
                        }
                    }

                    usersToDelete.Add(user);
                }
            }
            
            if(usersToDelete.Count > 0)
            {
                // Called only when something was selected; duplicate usernames in the request add
                // the same user more than once.
                Core.Instance.DeleteUsers(account.Id, usersToDelete);
            }

            return response;
        }
    }
}
