// ONVIF device service (tds) messages and the schema (tt) types it uses: only the members the service code uses.
namespace Onvif.Device
{
    using System.ServiceModel;
    using System.Xml;
    using System.Xml.Serialization;
    using VxConnect.Config;
    using N = Onvif.OnvifNamespaces;

    #region Schema types (tt)
    /// <summary>
    /// The token is written as an XML attribute, not a child element. NetworkInterface inherits it,
    /// so each interface element carries a token attribute next to its Enabled, Info and IPv4
    /// children.
    /// </summary>
    [XmlType(Namespace = N.Tt)]
    public class DeviceEntity
    {
        [XmlAttribute] public string token;
    }

    /// <summary>
    /// Unlike its neighbours, this type is declared in the wstop namespace. It has no members, so
    /// an instance serializes as an empty element.
    /// </summary>
    [XmlType(Namespace = N.Wstop)]
    public class ExtensibleDocumented { }

    /// <summary>
    /// XmlSerializer writes and reads enum values by member name, so these names must match the
    /// schema's values exactly, including the capitals in PTZ and DeviceIO. An unknown value in a
    /// request fails deserialization.
    /// </summary>
    [XmlType(Namespace = N.Tt)]
    public enum CapabilityCategory { All, Analytics, Device, Events, Imaging, Media, PTZ, DeviceIO }

    [XmlType(Namespace = N.Tt)]
    public enum DiscoveryMode { Discoverable, NonDiscoverable }

    [XmlType(Namespace = N.Tt)]
    public enum FactoryDefaultType { Hard, Soft }

    /// <summary>
    /// Each member is a child element written in declaration order. XmlSerializer leaves out a
    /// member that is null, so a reply contains only the service sections that are filled in.
    /// </summary>
    [XmlType(Namespace = N.Tt)]
    public class Capabilities
    {
        public AnalyticsCapabilities Analytics;
        public DeviceCapabilities Device;
        public EventCapabilities Events;
        public ImagingCapabilities Imaging;
        public MediaCapabilities Media;
        public PTZCapabilities PTZ;
        public CapabilitiesExtension Extension;
    }

    [XmlType(Namespace = N.Tt)]
    public class AnalyticsCapabilities
    {
        /// <summary>
        /// DataType anyURI keeps the field a plain string in C# but types it as xs:anyURI in the
        /// XML schema. The service address is carried here as text.
        /// </summary>
        [XmlElement(DataType = "anyURI")] public string XAddr;
        public bool RuleSupport;
        public bool AnalyticsModuleSupport;
    }

    [XmlType(Namespace = N.Tt)]
    public class DeviceCapabilities
    {
        [XmlElement(DataType = "anyURI")] public string XAddr;
        public NetworkCapabilities1 Network;
        public SystemCapabilities1 System;
        public IOCapabilities IO;
        public SecurityCapabilities1 Security;
    }

    /// <summary>
    /// Named NetworkCapabilities1 in C# because the tds NetworkCapabilities class below already
    /// uses the plain name in this namespace. XmlType gives back the XML type name
    /// NetworkCapabilities in the tt namespace.
    /// </summary>
    [XmlType("NetworkCapabilities", Namespace = N.Tt)]
    public class NetworkCapabilities1
    {
        public bool IPFilter;
        /// <summary>
        /// Each XmlIgnore'd Specified flag tells XmlSerializer whether to write the value before
        /// it. While the flag is false the element is left out, even if the bool is true. On
        /// reading, the flag is set to true only when the element was present.
        /// </summary>
        [XmlIgnore] public bool IPFilterSpecified;
        public bool ZeroConfiguration;
        [XmlIgnore] public bool ZeroConfigurationSpecified;
        public bool IPVersion6;
        [XmlIgnore] public bool IPVersion6Specified;
        public bool DynDNS;
        [XmlIgnore] public bool DynDNSSpecified;
        public NetworkCapabilitiesExtension Extension;
    }

    [XmlType(Namespace = N.Tt)]
    public class NetworkCapabilitiesExtension
    {
        public bool Dot11Configuration;
        [XmlIgnore] public bool Dot11ConfigurationSpecified;
    }

    /// <summary>
    /// Renamed for the same reason as NetworkCapabilities1: the tds SystemCapabilities class holds
    /// the plain name.
    /// </summary>
    [XmlType("SystemCapabilities", Namespace = N.Tt)]
    public class SystemCapabilities1
    {
        public bool DiscoveryResolve;
        public bool DiscoveryBye;
        public bool RemoteDiscovery;
        public bool SystemBackup;
        public bool SystemLogging;
        public bool FirmwareUpgrade;
        /// <summary>
        /// XmlElement on the array writes each version as its own SupportedVersions element
        /// directly under SystemCapabilities. No wrapper element surrounds the list.
        /// </summary>
        [XmlElement("SupportedVersions")] public OnvifVersion[] SupportedVersions;
        public SystemCapabilitiesExtension Extension;
    }

    [XmlType(Namespace = N.Tt)]
    public class OnvifVersion
    {
        public int Major;
        public int Minor;
    }

    [XmlType(Namespace = N.Tt)]
    public class SystemCapabilitiesExtension
    {
        public bool HttpFirmwareUpgrade;
        [XmlIgnore] public bool HttpFirmwareUpgradeSpecified;
        public bool HttpSystemBackup;
        [XmlIgnore] public bool HttpSystemBackupSpecified;
        public bool HttpSystemLogging;
        [XmlIgnore] public bool HttpSystemLoggingSpecified;
        public bool HttpSupportInformation;
        [XmlIgnore] public bool HttpSupportInformationSpecified;
    }

    [XmlType(Namespace = N.Tt)]
    public class IOCapabilities
    {
        /// <summary>
        /// These counts follow the Specified rule too. A zero or any other count is sent only when
        /// its flag is true; otherwise the element is absent.
        /// </summary>
        public int InputConnectors;
        [XmlIgnore] public bool InputConnectorsSpecified;
        public int RelayOutputs;
        [XmlIgnore] public bool RelayOutputsSpecified;
    }

    /// <summary>
    /// Renamed to leave the plain name to the tds SecurityCapabilities class.
    /// </summary>
    [XmlType("SecurityCapabilities", Namespace = N.Tt)]
    public class SecurityCapabilities1
    {
        /// <summary>
        /// Element names containing a dot cannot be C# identifiers. XmlElement therefore maps TLS11
        /// to TLS1.1, TLS12 to TLS1.2 and X509Token to X.509Token. None of these bools has a
        /// Specified flag, so each one is always written, false included.
        /// </summary>
        [XmlElement("TLS1.1")] public bool TLS11;
        [XmlElement("TLS1.2")] public bool TLS12;
        public bool OnboardKeyGeneration;
        public bool AccessPolicyConfig;
        [XmlElement("X.509Token")] public bool X509Token;
        public bool SAMLToken;
        public bool KerberosToken;
        public bool RELToken;
        public SecurityCapabilitiesExtension Extension;
    }

    [XmlType(Namespace = N.Tt)]
    public class SecurityCapabilitiesExtension
    {
        /// <summary>
        /// Only TLS1.0 sits at this extension level. Dot1X and RemoteUserHandling are one level
        /// deeper, under Extension.Extension, and a null inner Extension leaves them out.
        /// </summary>
        [XmlElement("TLS1.0")] public bool TLS10;
        public SecurityCapabilitiesExtension2 Extension;
    }

    [XmlType(Namespace = N.Tt)]
    public class SecurityCapabilitiesExtension2
    {
        public bool Dot1X;
        public bool RemoteUserHandling;
    }

    /// <summary>
    /// These bools have no Specified flags, so every event capability is written even when false.
    /// </summary>
    [XmlType(Namespace = N.Tt)]
    public class EventCapabilities
    {
        [XmlElement(DataType = "anyURI")] public string XAddr;
        public bool WSSubscriptionPolicySupport;
        public bool WSPullPointSupport;
        public bool WSPausableSubscriptionManagerInterfaceSupport;
    }

    [XmlType(Namespace = N.Tt)]
    public class ImagingCapabilities
    {
        [XmlElement(DataType = "anyURI")] public string XAddr;
    }

    [XmlType(Namespace = N.Tt)]
    public class MediaCapabilities
    {
        [XmlElement(DataType = "anyURI")] public string XAddr;
        public RealTimeStreamingCapabilities StreamingCapabilities;
        public MediaCapabilitiesExtension Extension;
    }

    [XmlType(Namespace = N.Tt)]
    public class RealTimeStreamingCapabilities
    {
        /// <summary>
        /// Only the streaming flags whose Specified companion is true appear in the output.
        /// </summary>
        public bool RTPMulticast;
        [XmlIgnore] public bool RTPMulticastSpecified;
        public bool RTP_TCP;
        [XmlIgnore] public bool RTP_TCPSpecified;
        public bool RTP_RTSP_TCP;
        [XmlIgnore] public bool RTP_RTSP_TCPSpecified;
    }

    [XmlType(Namespace = N.Tt)]
    public class MediaCapabilitiesExtension
    {
        public ProfileCapabilities ProfileCapabilities;
    }

    [XmlType(Namespace = N.Tt)]
    public class ProfileCapabilities
    {
        /// <summary>
        /// An int without a Specified flag: when nothing sets it, it is written as 0.
        /// </summary>
        public int MaximumNumberOfProfiles;
    }

    [XmlType(Namespace = N.Tt)]
    public class PTZCapabilities
    {
        [XmlElement(DataType = "anyURI")] public string XAddr;
    }

    [XmlType(Namespace = N.Tt)]
    public class CapabilitiesExtension
    {
        /// <summary>
        /// DeviceIO is reached through Capabilities.Extension, not directly from Capabilities. If
        /// Extension is null, the DeviceIO section and its address disappear.
        /// </summary>
        public DeviceIOCapabilities DeviceIO;
    }

    [XmlType(Namespace = N.Tt)]
    public class DeviceIOCapabilities
    {
        [XmlElement(DataType = "anyURI")] public string XAddr;
        /// <summary>
        /// The five counts have no Specified flags, so each one is always written in field order,
        /// starting with VideoSources.
        /// </summary>
        public int VideoSources;
        public int VideoOutputs;
        public int AudioSources;
        public int AudioOutputs;
        public int RelayOutputs;
    }

    [XmlType(Namespace = N.Tt)]
    public class Scope
    {
        public ScopeDefinition ScopeDef;
        [XmlElement(DataType = "anyURI")] public string ScopeItem;
    }

    [XmlType(Namespace = N.Tt)]
    public class DNSInformation
    {
        public bool FromDHCP;
        /// <summary>
        /// Both lists are written as flat repeated elements named DNSFromDHCP or DNSManual. A null
        /// array writes no element.
        /// </summary>
        [XmlElement("DNSFromDHCP")] public IPAddress[] DNSFromDHCP;
        [XmlElement("DNSManual")] public IPAddress[] DNSManual;
    }

    /// <summary>
    /// Inside Onvif.Device this class takes the simple name IPAddress. Address fields left null are
    /// omitted, so only the filled ones appear.
    /// </summary>
    [XmlType(Namespace = N.Tt)]
    public class IPAddress
    {
        public IPType Type;
        [XmlElement(DataType = "token")] public string IPv4Address;
        [XmlElement(DataType = "token")] public string IPv6Address;
    }

    [XmlType(Namespace = N.Tt)]
    public class HostnameInformation
    {
        public bool FromDHCP;
        [XmlElement(DataType = "token")] public string Name;
    }

    [XmlType(Namespace = N.Tt)]
    public class NetworkGateway
    {
        /// <summary>
        /// Each gateway address becomes its own IPv4Address element, typed as xs:token.
        /// </summary>
        [XmlElement("IPv4Address", DataType = "token")] public string[] IPv4Address;
    }

    [XmlType(Namespace = N.Tt)]
    public class NetworkInterface : DeviceEntity
    {
        public bool Enabled;
        public NetworkInterfaceInfo Info;
        public IPv4NetworkInterface IPv4;
    }

    [XmlType(Namespace = N.Tt)]
    public class NetworkInterfaceInfo
    {
        public string Name;
        [XmlElement(DataType = "token")] public string HwAddress;
        public int MTU;
        /// <summary>
        /// A null Name is omitted. MTU is written only when MTUSpecified is true.
        /// </summary>
        [XmlIgnore] public bool MTUSpecified;
    }

    [XmlType(Namespace = N.Tt)]
    public class IPv4NetworkInterface
    {
        public bool Enabled;
        public IPv4Configuration Config;
    }

    [XmlType(Namespace = N.Tt)]
    public class IPv4Configuration
    {
        /// <summary>
        /// Manual becomes zero or more Manual elements, and FromDHCP is left out while null. DHCP
        /// has no flag, so it is always written.
        /// </summary>
        [XmlElement("Manual")] public PrefixedIPv4Address[] Manual;
        public PrefixedIPv4Address FromDHCP;
        public bool DHCP;
    }

    [XmlType(Namespace = N.Tt)]
    public class PrefixedIPv4Address
    {
        [XmlElement(DataType = "token")] public string Address;
        public int PrefixLength;
    }

    [XmlType(Namespace = N.Tt)]
    public class NetworkProtocol
    {
        public NetworkProtocolType Name;
        public bool Enabled;
        /// <summary>
        /// Each port becomes a separate Port element. For example, ports 80 and 8080 give two Port
        /// elements under one NetworkProtocol.
        /// </summary>
        [XmlElement("Port")] public int[] Port;
    }

    [XmlType(Namespace = N.Tt)]
    public class SystemDateTime
    {
        public SetDateTimeType DateTimeType;
        public bool DaylightSavings;
        /// <summary>
        /// Within this namespace, TimeZone and DateTime resolve to the tt classes declared here,
        /// not to the System types.
        /// </summary>
        public TimeZone TimeZone;
        public DateTime UTCDateTime;
    }

    [XmlType(Namespace = N.Tt)]
    public class TimeZone
    {
        [XmlElement(DataType = "token")] public string TZ;
    }

    [XmlType(Namespace = N.Tt)]
    public class DateTime
    {
        /// <summary>
        /// Children follow field order, Time before Date. For example, 14:05:00 is written as Time
        /// with Hour 14, Minute 5 and Second 0.
        /// </summary>
        public Time Time;
        public Date Date;
    }

    [XmlType(Namespace = N.Tt)]
    public class Time
    {
        public int Hour;
        public int Minute;
        public int Second;
    }

    [XmlType(Namespace = N.Tt)]
    public class Date
    {
        public int Year;
        public int Month;
        public int Day;
    }

    [XmlType(Namespace = N.Tt)]
    public class User
    {
        public string Username;
        /// <summary>
        /// The password is carried as plain element text. A null Password leaves the element out.
        /// </summary>
        public string Password;
        // The stored level type: its names are the tt:UserLevel values.
        public OnvifPluginInfo.UserLevels UserLevel;
    }

    [XmlType(Namespace = N.Tt)]
    public class NTPInformation
    {
        public bool FromDHCP;
        /// <summary>
        /// Each manual server is its own NTPManual element.
        /// </summary>
        [XmlElement("NTPManual")] public NetworkHost[] NTPManual;
    }

    [XmlType(Namespace = N.Tt)]
    public class NetworkHost
    {
        public NetworkHostType Type;
        /// <summary>
        /// Only the address fields that are non-null are written next to Type.
        /// </summary>
        [XmlElement(DataType = "token")] public string IPv4Address;
        [XmlElement(DataType = "token")] public string IPv6Address;
        [XmlElement(DataType = "token")] public string DNSname;
    }
    #endregion

    #region Device service types (tds)
    /// <summary>
    /// The tds capability types put each flag in an XML attribute instead of a child element,
    /// unlike the tt tree above.
    /// </summary>
    [XmlType(Namespace = N.Tds)]
    public class DeviceServiceCapabilities
    {
        public NetworkCapabilities Network;
        public SecurityCapabilities Security;
        public SystemCapabilities System;
        public MiscCapabilities Misc;
    }

    [XmlType(Namespace = N.Tds)]
    public class NetworkCapabilities
    {
        /// <summary>
        /// The Specified rule applies to attributes as well. An attribute whose flag is false is
        /// not written at all, so a false value reaches the client only when its flag is set.
        /// </summary>
        [XmlAttribute] public bool IPFilter;
        [XmlIgnore] public bool IPFilterSpecified;
        [XmlAttribute] public bool ZeroConfiguration;
        [XmlIgnore] public bool ZeroConfigurationSpecified;
        [XmlAttribute] public bool IPVersion6;
        [XmlIgnore] public bool IPVersion6Specified;
        [XmlAttribute] public bool DynDNS;
        [XmlIgnore] public bool DynDNSSpecified;
        [XmlAttribute] public bool Dot11Configuration;
        [XmlIgnore] public bool Dot11ConfigurationSpecified;
    }

    [XmlType(Namespace = N.Tds)]
    public class SecurityCapabilities
    {
        /// <summary>
        /// XmlAttribute names restore the dotted spellings TLS1.0, TLS1.1, TLS1.2 and, further
        /// down, X.509Token.
        /// </summary>
        [XmlAttribute("TLS1.0")] public bool TLS10;
        [XmlIgnore] public bool TLS10Specified;
        [XmlAttribute("TLS1.1")] public bool TLS11;
        [XmlIgnore] public bool TLS11Specified;
        [XmlAttribute("TLS1.2")] public bool TLS12;
        [XmlIgnore] public bool TLS12Specified;
        [XmlAttribute] public bool OnboardKeyGeneration;
        [XmlIgnore] public bool OnboardKeyGenerationSpecified;
        [XmlAttribute] public bool AccessPolicyConfig;
        [XmlIgnore] public bool AccessPolicyConfigSpecified;
        [XmlAttribute] public bool DefaultAccessPolicy;
        [XmlIgnore] public bool DefaultAccessPolicySpecified;
        [XmlAttribute] public bool Dot1X;
        [XmlIgnore] public bool Dot1XSpecified;
        [XmlAttribute] public bool RemoteUserHandling;
        [XmlIgnore] public bool RemoteUserHandlingSpecified;
        [XmlAttribute("X.509Token")] public bool X509Token;
        [XmlIgnore] public bool X509TokenSpecified;
        [XmlAttribute] public bool SAMLToken;
        [XmlIgnore] public bool SAMLTokenSpecified;
        [XmlAttribute] public bool KerberosToken;
        [XmlIgnore] public bool KerberosTokenSpecified;
        [XmlAttribute] public bool UsernameToken;
        [XmlIgnore] public bool UsernameTokenSpecified;
        [XmlAttribute] public bool HttpDigest;
        [XmlIgnore] public bool HttpDigestSpecified;
        [XmlAttribute] public bool RELToken;
        [XmlIgnore] public bool RELTokenSpecified;
    }

    [XmlType(Namespace = N.Tds)]
    public class SystemCapabilities
    {
        [XmlAttribute] public bool DiscoveryResolve;
        [XmlIgnore] public bool DiscoveryResolveSpecified;
        [XmlAttribute] public bool DiscoveryBye;
        [XmlIgnore] public bool DiscoveryByeSpecified;
        [XmlAttribute] public bool RemoteDiscovery;
        [XmlIgnore] public bool RemoteDiscoverySpecified;
        [XmlAttribute] public bool SystemBackup;
        [XmlIgnore] public bool SystemBackupSpecified;
        [XmlAttribute] public bool SystemLogging;
        [XmlIgnore] public bool SystemLoggingSpecified;
        [XmlAttribute] public bool FirmwareUpgrade;
        [XmlIgnore] public bool FirmwareUpgradeSpecified;
        [XmlAttribute] public bool HttpFirmwareUpgrade;
        [XmlIgnore] public bool HttpFirmwareUpgradeSpecified;
        [XmlAttribute] public bool HttpSystemBackup;
        [XmlIgnore] public bool HttpSystemBackupSpecified;
        [XmlAttribute] public bool HttpSystemLogging;
        [XmlIgnore] public bool HttpSystemLoggingSpecified;
        [XmlAttribute] public bool HttpSupportInformation;
        [XmlIgnore] public bool HttpSupportInformationSpecified;
    }

    [XmlType(Namespace = N.Tds)]
    public class MiscCapabilities
    {
        /// <summary>
        /// XmlSerializer writes an array attribute as one value with the items separated by spaces.
        /// A command that contains a space therefore reads back as two items.
        /// </summary>
        [XmlAttribute] public string[] AuxiliaryCommands;
    }

    [XmlType(Namespace = N.Tds)]
    public class Service
    {
        [XmlElement(DataType = "anyURI")] public string Namespace;
        [XmlElement(DataType = "anyURI")] public string XAddr;
        // Written as <tds:Capabilities> around the service's own Capabilities element.
        public XmlElement Capabilities;
        /// <summary>
        /// Only the service's Version is an element of type OnvifVersion; Namespace and XAddr are
        /// anyURI strings.
        /// </summary>
        public OnvifVersion Version;
    }
    #endregion

    #region Messages
    /// <summary>
    /// OnvifOperationSelector registers each operation under its WrapperNamespace and WrapperName,
    /// and also under the name alone if that name is not yet taken. A request is routed only when
    /// its first body element matches one of these keys, so renaming a wrapper changes which
    /// requests reach the operation.
    /// </summary>
    [MessageContract(WrapperName = "GetServices", WrapperNamespace = N.Tds, IsWrapped = true)]
    public class GetServicesRequest
    {
        /// <summary>
        /// The flag is a tds child element of the GetServices wrapper.
        /// </summary>
        [MessageBodyMember(Namespace = N.Tds, Order = 0)] public bool IncludeCapability;
    }

    [MessageContract(WrapperName = "GetServicesResponse", WrapperNamespace = N.Tds, IsWrapped = true)]
    public class GetServicesResponse
    {
        /// <summary>
        /// Each Service object becomes its own Service element inside the response wrapper.
        /// </summary>
        [MessageBodyMember(Namespace = N.Tds, Order = 0)] [XmlElement("Service")] public Service[] Service;
    }

    /// <summary>
    /// With no body members, the request is just an empty GetDeviceInformation element. That
    /// element alone is enough for the selector to find the operation.
    /// </summary>
    [MessageContract(WrapperName = "GetDeviceInformation", WrapperNamespace = N.Tds, IsWrapped = true)]
    public class GetDeviceInformationRequest { }

    [MessageContract(WrapperName = "GetDeviceInformationResponse", WrapperNamespace = N.Tds, IsWrapped = true)]
    public class GetDeviceInformationResponse
    {
        /// <summary>
        /// The Order values fix the child sequence: Manufacturer, Model, FirmwareVersion,
        /// SerialNumber, then HardwareId.
        /// </summary>
        [MessageBodyMember(Namespace = N.Tds, Order = 0)] public string Manufacturer;
        [MessageBodyMember(Namespace = N.Tds, Order = 1)] public string Model;
        [MessageBodyMember(Namespace = N.Tds, Order = 2)] public string FirmwareVersion;
        [MessageBodyMember(Namespace = N.Tds, Order = 3)] public string SerialNumber;
        [MessageBodyMember(Namespace = N.Tds, Order = 4)] public string HardwareId;
    }

    [MessageContract(WrapperName = "GetCapabilities", WrapperNamespace = N.Tds, IsWrapped = true)]
    public class GetCapabilitiesRequest
    {
        /// <summary>
        /// Category may repeat, so a request can name several capability sections at once.
        /// </summary>
        [MessageBodyMember(Namespace = N.Tds, Order = 0)] [XmlElement("Category")] public CapabilityCategory[] Category;

        /// <summary>
        /// This constructor is declared explicitly because adding the one below removes the
        /// implicit parameterless constructor.
        /// </summary>
        public GetCapabilitiesRequest() { }

        public GetCapabilitiesRequest(CapabilityCategory[] Category)
        {
            this.Category = Category;
        }
    }

    [MessageContract(WrapperName = "GetCapabilitiesResponse", WrapperNamespace = N.Tds, IsWrapped = true)]
    public class GetCapabilitiesResponse
    {
        [MessageBodyMember(Namespace = N.Tds, Order = 0)] public Capabilities Capabilities;
    }

    [MessageContract(WrapperName = "GetWsdlUrl", WrapperNamespace = N.Tds, IsWrapped = true)]
    public class GetWsdlUrlRequest { }

    [MessageContract(WrapperName = "GetWsdlUrlResponse", WrapperNamespace = N.Tds, IsWrapped = true)]
    public class GetWsdlUrlResponse
    {
        [MessageBodyMember(Namespace = N.Tds, Order = 0)] [XmlElement(DataType = "anyURI")] public string WsdlUrl;

        public GetWsdlUrlResponse() { }

        /// <summary>
        /// The constructor parameter shares the field's name, so this.WsdlUrl is needed to assign
        /// the field.
        /// </summary>
        public GetWsdlUrlResponse(string WsdlUrl)
        {
            this.WsdlUrl = WsdlUrl;
        }
    }

    [MessageContract(WrapperName = "GetScopes", WrapperNamespace = N.Tds, IsWrapped = true)]
    public class GetScopesRequest { }

    [MessageContract(WrapperName = "GetScopesResponse", WrapperNamespace = N.Tds, IsWrapped = true)]
    public class GetScopesResponse
    {
        /// <summary>
        /// Each entry is a full tt Scope written as a Scopes element.
        /// </summary>
        [MessageBodyMember(Namespace = N.Tds, Order = 0)] [XmlElement("Scopes")] public Scope[] Scopes;
    }

    [MessageContract(WrapperName = "SetScopes", WrapperNamespace = N.Tds, IsWrapped = true)]
    public class SetScopesRequest
    {
        /// <summary>
        /// SetScopes takes bare URIs named Scopes. AddScopes and RemoveScopes name theirs
        /// ScopeItem.
        /// </summary>
        [MessageBodyMember(Namespace = N.Tds, Order = 0)] [XmlElement("Scopes", DataType = "anyURI")] public string[] Scopes;
    }

    [MessageContract(WrapperName = "SetScopesResponse", WrapperNamespace = N.Tds, IsWrapped = true)]
    public class SetScopesResponse { }

    [MessageContract(WrapperName = "AddScopes", WrapperNamespace = N.Tds, IsWrapped = true)]
    public class AddScopesRequest
    {
        [MessageBodyMember(Namespace = N.Tds, Order = 0)] [XmlElement("ScopeItem", DataType = "anyURI")] public string[] ScopeItem;
    }

    [MessageContract(WrapperName = "AddScopesResponse", WrapperNamespace = N.Tds, IsWrapped = true)]
    public class AddScopesResponse { }

    [MessageContract(WrapperName = "RemoveScopes", WrapperNamespace = N.Tds, IsWrapped = true)]
    public class RemoveScopesRequest
    {
        [MessageBodyMember(Namespace = N.Tds, Order = 0)] [XmlElement("ScopeItem", DataType = "anyURI")] public string[] ScopeItem;
    }

    [MessageContract(WrapperName = "RemoveScopesResponse", WrapperNamespace = N.Tds, IsWrapped = true)]
    public class RemoveScopesResponse
    {
        /// <summary>
        /// The response repeats ScopeItem elements in the same form as the request.
        /// </summary>
        [MessageBodyMember(Namespace = N.Tds, Order = 0)] [XmlElement("ScopeItem", DataType = "anyURI")] public string[] ScopeItem;
    }

    [MessageContract(WrapperName = "GetNetworkInterfaces", WrapperNamespace = N.Tds, IsWrapped = true)]
    public class GetNetworkInterfacesRequest { }

    [MessageContract(WrapperName = "GetNetworkInterfacesResponse", WrapperNamespace = N.Tds, IsWrapped = true)]
    public class GetNetworkInterfacesResponse
    {
        /// <summary>
        /// Each interface is written as a NetworkInterfaces element with its token attribute.
        /// </summary>
        [MessageBodyMember(Namespace = N.Tds, Order = 0)] [XmlElement("NetworkInterfaces")] public NetworkInterface[] NetworkInterfaces;
    }

    [MessageContract(WrapperName = "GetNetworkProtocols", WrapperNamespace = N.Tds, IsWrapped = true)]
    public class GetNetworkProtocolsRequest { }

    [MessageContract(WrapperName = "GetNetworkProtocolsResponse", WrapperNamespace = N.Tds, IsWrapped = true)]
    public class GetNetworkProtocolsResponse
    {
        [MessageBodyMember(Namespace = N.Tds, Order = 0)] [XmlElement("NetworkProtocols")] public NetworkProtocol[] NetworkProtocols;
    }

    [MessageContract(WrapperName = "GetUsers", WrapperNamespace = N.Tds, IsWrapped = true)]
    public class GetUsersRequest { }

    [MessageContract(WrapperName = "GetUsersResponse", WrapperNamespace = N.Tds, IsWrapped = true)]
    public class GetUsersResponse
    {
        /// <summary>
        /// Users are written as repeated User elements, each with Username, Password and UserLevel.
        /// </summary>
        [MessageBodyMember(Namespace = N.Tds, Order = 0)] [XmlElement("User")] public User[] User;
    }

    [MessageContract(WrapperName = "CreateUsers", WrapperNamespace = N.Tds, IsWrapped = true)]
    public class CreateUsersRequest
    {
        [MessageBodyMember(Namespace = N.Tds, Order = 0)] [XmlElement("User")] public User[] User;
    }

    [MessageContract(WrapperName = "CreateUsersResponse", WrapperNamespace = N.Tds, IsWrapped = true)]
    public class CreateUsersResponse { }

    [MessageContract(WrapperName = "DeleteUsers", WrapperNamespace = N.Tds, IsWrapped = true)]
    public class DeleteUsersRequest
    {
        /// <summary>
        /// DeleteUsers carries only names, one Username element per user.
        /// </summary>
        [MessageBodyMember(Namespace = N.Tds, Order = 0)] [XmlElement("Username")] public string[] Username;
    }

    [MessageContract(WrapperName = "DeleteUsersResponse", WrapperNamespace = N.Tds, IsWrapped = true)]
    public class DeleteUsersResponse { }

    [MessageContract(WrapperName = "SetUser", WrapperNamespace = N.Tds, IsWrapped = true)]
    public class SetUserRequest
    {
        /// <summary>
        /// The wrapper is the singular SetUser, yet it holds a list of User elements.
        /// </summary>
        [MessageBodyMember(Namespace = N.Tds, Order = 0)] [XmlElement("User")] public User[] User;
    }

    [MessageContract(WrapperName = "SetUserResponse", WrapperNamespace = N.Tds, IsWrapped = true)]
    public class SetUserResponse { }
    #endregion

    #region Types of the operations the service does not support
    /// <summary>
    /// These types declare no members. Any content a request sends for them has no field to be read
    /// into.
    /// </summary>
    public class AttachmentData { }
    public class BinaryData { }
    public class Dot11Status { }
    public class Dot1XConfiguration { }
    public class DynamicDNSInformation { }
    public class IPAddressFilter { }
    public class NetworkInterfaceSetConfiguration { }
    public class NetworkZeroConfiguration { }
    public class RelayOutputSettings { }
    public class RemoteUser { }
    public class StorageConfiguration { }
    public class StorageConfigurationData { }
    public class SupportInformation { }
    public class SystemLog { }
    public class CreateCertificateRequest { }
    public class CreateCertificateResponse { }
    public class DeleteCertificatesRequest { }
    public class DeleteCertificatesResponse { }
    public class DeleteDot1XConfigurationRequest { }
    public class DeleteDot1XConfigurationResponse { }
    public class DeleteGeoLocationRequest { }
    public class DeleteGeoLocationResponse { }
    public class GetCACertificatesRequest { }
    public class GetCACertificatesResponse { }
    public class GetCertificateInformationRequest { }
    public class GetCertificateInformationResponse { }
    public class GetCertificatesRequest { }
    public class GetCertificatesResponse { }
    public class GetCertificatesStatusRequest { }
    public class GetCertificatesStatusResponse { }
    public class GetDPAddressesRequest { }
    public class GetDPAddressesResponse { }
    public class GetDot11CapabilitiesRequest { }
    public class GetDot11CapabilitiesResponse { }
    public class GetDot1XConfigurationsRequest { }
    public class GetDot1XConfigurationsResponse { }
    public class GetEndpointReferenceRequest { }
    public class GetEndpointReferenceResponse { }
    public class GetGeoLocationRequest { }
    public class GetGeoLocationResponse { }
    public class GetPkcs10RequestRequest { }
    public class GetPkcs10RequestResponse { }
    public class GetRelayOutputsRequest { }
    public class GetRelayOutputsResponse { }
    public class GetStorageConfigurationsRequest { }
    public class GetStorageConfigurationsResponse { }
    public class GetSystemBackupRequest { }
    public class GetSystemBackupResponse { }
    public class GetSystemUrisRequest { }
    public class GetSystemUrisResponse { }
    public class LoadCACertificatesRequest { }
    public class LoadCACertificatesResponse { }
    public class LoadCertificateWithPrivateKeyRequest { }
    public class LoadCertificateWithPrivateKeyResponse { }
    public class LoadCertificatesRequest { }
    public class LoadCertificatesResponse { }
    public class RestoreSystemRequest { }
    public class RestoreSystemResponse { }
    public class ScanAvailableDot11NetworksRequest { }
    public class ScanAvailableDot11NetworksResponse { }
    public class SetCertificatesStatusRequest { }
    public class SetCertificatesStatusResponse { }
    /// <summary>
    /// The Set requests in this group are empty classes, so any DNS, hostname, NTP, gateway or
    /// protocol values a client sends do not reach a field.
    /// </summary>
    public class SetDNSRequest { }
    public class SetDNSResponse { }
    public class SetDPAddressesRequest { }
    public class SetDPAddressesResponse { }
    public class SetDynamicDNSRequest { }
    public class SetDynamicDNSResponse { }
    public class SetGeoLocationRequest { }
    public class SetGeoLocationResponse { }
    public class SetHostnameRequest { }
    public class SetHostnameResponse { }
    public class SetNTPRequest { }
    public class SetNTPResponse { }
    public class SetNetworkDefaultGatewayRequest { }
    public class SetNetworkDefaultGatewayResponse { }
    public class SetNetworkProtocolsRequest { }
    public class SetNetworkProtocolsResponse { }
    /// <summary>
    /// Firmware upgrade and system restore requests and responses are memberless as well.
    /// </summary>
    public class StartFirmwareUpgradeRequest { }
    public class StartFirmwareUpgradeResponse { }
    public class StartSystemRestoreRequest { }
    public class StartSystemRestoreResponse { }
    #endregion
}
