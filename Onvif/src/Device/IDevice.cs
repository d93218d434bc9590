namespace Onvif.Device {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.onvif.org/ver10/device/wsdl", ConfigurationName="Device")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    [Onvif.Behaviors.OnvifSecurityContractBehaviorAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DeviceEntity))]
    public interface IDevice {
        
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*", Action="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("UnauthorizedAccessFault", "http://www.onvif.org/ver10/device/wsdl", 3)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Service")]
        void UnauthorizedAccessFault();
        
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("UnauthorizedAccessDigestFault", "http://www.onvif.org/ver10/device/wsdl", 3)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Service")]
        void UnauthorizedAccessDigestFault();
        
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetServices", "http://www.onvif.org/ver10/device/wsdl", 3)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Service")]
        GetServicesResponse GetServices(GetServicesRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetServiceCapabilities", "http://www.onvif.org/ver10/device/wsdl", 3)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Capabilities")]
        DeviceServiceCapabilities GetServiceCapabilities();

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetDeviceInformation", "http://www.onvif.org/ver10/device/wsdl", 2)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Manufacturer")]
        GetDeviceInformationResponse GetDeviceInformation(GetDeviceInformationRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetSystemDateAndTime", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void SetSystemDateAndTime(SetDateTimeType DateTimeType, bool DaylightSavings, TimeZone TimeZone, DateTime UTCDateTime);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetSystemDateAndTime", "http://www.onvif.org/ver10/device/wsdl", 3)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="SystemDateAndTime")]
        SystemDateTime GetSystemDateAndTime();

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetSystemFactoryDefault", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void SetSystemFactoryDefault(FactoryDefaultType FactoryDefault);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("UpgradeSystemFirmware", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [System.ServiceModel.FaultContractAttribute(typeof(AttachmentData))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        string UpgradeSystemFirmware(AttachmentData Firmware);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SystemReboot", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        string SystemReboot();

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("RestoreSystem", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        RestoreSystemResponse RestoreSystem(RestoreSystemRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetSystemBackup", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="BackupFiles")]
        GetSystemBackupResponse GetSystemBackup(GetSystemBackupRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetSystemLog", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="SystemLog")]
        SystemLog GetSystemLog(SystemLogType LogType);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetSystemSupportInformation", "http://www.onvif.org/ver10/device/wsdl", 2)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="SupportInformation")]
        SupportInformation GetSystemSupportInformation();

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetScopes", "http://www.onvif.org/ver10/device/wsdl", 2)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.Xml.Serialization.XmlArrayAttribute("Scopes")]
        GetScopesResponse GetScopes(GetScopesRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetScopes", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        SetScopesResponse SetScopes(SetScopesRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("AddScopes", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        AddScopesResponse AddScopes(AddScopesRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("RemoveScopes", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        RemoveScopesResponse RemoveScopes(RemoveScopesRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetDiscoveryMode", "http://www.onvif.org/ver10/device/wsdl", 2)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="DiscoveryMode")]
        DiscoveryMode GetDiscoveryMode();

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetDiscoveryMode", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void SetDiscoveryMode(DiscoveryMode DiscoveryMode);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetRemoteDiscoveryMode", "http://www.onvif.org/ver10/device/wsdl", 2)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="RemoteDiscoveryMode")]
        DiscoveryMode GetRemoteDiscoveryMode();

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetRemoteDiscoveryMode", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void SetRemoteDiscoveryMode(DiscoveryMode RemoteDiscoveryMode);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetDPAddresses", "http://www.onvif.org/ver10/device/wsdl", 2)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="DPAddress")]
        GetDPAddressesResponse GetDPAddresses(GetDPAddressesRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetDPAddresses", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        SetDPAddressesResponse SetDPAddresses(SetDPAddressesRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetEndpointReference", "http://www.onvif.org/ver10/device/wsdl", 3)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="GUID")]
        GetEndpointReferenceResponse GetEndpointReference(GetEndpointReferenceRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetRemoteUser", "http://www.onvif.org/ver10/device/wsdl", 2)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="RemoteUser")]
        RemoteUser GetRemoteUser();

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetRemoteUser", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void SetRemoteUser(RemoteUser RemoteUser);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetUsers", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="User")]
        GetUsersResponse GetUsers(GetUsersRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("CreateUsers", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        CreateUsersResponse CreateUsers(CreateUsersRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("DeleteUsers", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        DeleteUsersResponse DeleteUsers(DeleteUsersRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetUser", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        SetUserResponse SetUser(SetUserRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetWsdlUrl", "http://www.onvif.org/ver10/device/wsdl", 3)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="WsdlUrl")]
        GetWsdlUrlResponse GetWsdlUrl(GetWsdlUrlRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*", Action="http://www.onvif.org/ver10/device/wsdl/GetCapabilities")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetCapabilities", "http://www.onvif.org/ver10/device/wsdl", 3)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Capabilities")]
        GetCapabilitiesResponse GetCapabilities(GetCapabilitiesRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetHostname", "http://www.onvif.org/ver10/device/wsdl", 3)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="HostnameInformation")]
        HostnameInformation GetHostname();

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetHostname", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        SetHostnameResponse SetHostname(SetHostnameRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetHostnameFromDHCP", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="RebootNeeded")]
        bool SetHostnameFromDHCP(bool FromDHCP);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetDNS", "http://www.onvif.org/ver10/device/wsdl", 2)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="DNSInformation")]
        DNSInformation GetDNS();

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetDNS", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        SetDNSResponse SetDNS(SetDNSRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetNTP", "http://www.onvif.org/ver10/device/wsdl", 2)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="NTPInformation")]
        NTPInformation GetNTP();

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetNTP", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        SetNTPResponse SetNTP(SetNTPRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetDynamicDNS", "http://www.onvif.org/ver10/device/wsdl", 2)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="DynamicDNSInformation")]
        DynamicDNSInformation GetDynamicDNS();

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetDynamicDNS", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        SetDynamicDNSResponse SetDynamicDNS(SetDynamicDNSRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetNetworkInterfaces", "http://www.onvif.org/ver10/device/wsdl", 2)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="NetworkInterfaces")]
        GetNetworkInterfacesResponse GetNetworkInterfaces(GetNetworkInterfacesRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetNetworkInterfaces", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="RebootNeeded")]
        bool SetNetworkInterfaces(string InterfaceToken, NetworkInterfaceSetConfiguration NetworkInterface);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetNetworkProtocols", "http://www.onvif.org/ver10/device/wsdl", 2)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="NetworkProtocols")]
        GetNetworkProtocolsResponse GetNetworkProtocols(GetNetworkProtocolsRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetNetworkProtocols", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        SetNetworkProtocolsResponse SetNetworkProtocols(SetNetworkProtocolsRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetNetworkDefaultGateway", "http://www.onvif.org/ver10/device/wsdl", 2)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="NetworkGateway")]
        NetworkGateway GetNetworkDefaultGateway();

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetNetworkDefaultGateway", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        SetNetworkDefaultGatewayResponse SetNetworkDefaultGateway(SetNetworkDefaultGatewayRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetZeroConfiguration", "http://www.onvif.org/ver10/device/wsdl", 2)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="ZeroConfiguration")]
        NetworkZeroConfiguration GetZeroConfiguration();

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetZeroConfiguration", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void SetZeroConfiguration(string InterfaceToken, bool Enabled);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetIPAddressFilter", "http://www.onvif.org/ver10/device/wsdl", 2)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="IPAddressFilter")]
        IPAddressFilter GetIPAddressFilter();

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetIPAddressFilter", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void SetIPAddressFilter(IPAddressFilter IPAddressFilter);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("AddIPAddressFilter", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void AddIPAddressFilter(IPAddressFilter IPAddressFilter);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("RemoveIPAddressFilter", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void RemoveIPAddressFilter(IPAddressFilter IPAddressFilter);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetAccessPolicy", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="PolicyFile")]
        BinaryData GetAccessPolicy();

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetAccessPolicy", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void SetAccessPolicy(BinaryData PolicyFile);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("CreateCertificate", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="NvtCertificate")]
        CreateCertificateResponse CreateCertificate(CreateCertificateRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetCertificates", "http://www.onvif.org/ver10/device/wsdl", 2)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="NvtCertificate")]
        GetCertificatesResponse GetCertificates(GetCertificatesRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetCertificatesStatus", "http://www.onvif.org/ver10/device/wsdl", 2)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="CertificateStatus")]
        GetCertificatesStatusResponse GetCertificatesStatus(GetCertificatesStatusRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetCertificatesStatus", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        SetCertificatesStatusResponse SetCertificatesStatus(SetCertificatesStatusRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("DeleteCertificates", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        DeleteCertificatesResponse DeleteCertificates(DeleteCertificatesRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetPkcs10Request", "http://www.onvif.org/ver10/device/wsdl", 2)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Pkcs10Request")]
        GetPkcs10RequestResponse GetPkcs10Request(GetPkcs10RequestRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("LoadCertificates", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        LoadCertificatesResponse LoadCertificates(LoadCertificatesRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetClientCertificateMode", "http://www.onvif.org/ver10/device/wsdl", 2)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Enabled")]
        bool GetClientCertificateMode();

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetClientCertificateMode", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void SetClientCertificateMode(bool Enabled);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetRelayOutputs", "http://www.onvif.org/ver10/device/wsdl", 2)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="RelayOutputs")]
        GetRelayOutputsResponse GetRelayOutputs(GetRelayOutputsRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetRelayOutputSettings", "http://www.onvif.org/ver10/device/wsdl", 1)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void SetRelayOutputSettings(string RelayOutputToken, RelayOutputSettings Properties);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetRelayOutputState", "http://www.onvif.org/ver10/device/wsdl", 1)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void SetRelayOutputState(string RelayOutputToken, RelayLogicalState LogicalState);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SendAuxiliaryCommand", "http://www.onvif.org/ver10/device/wsdl", 1)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="AuxiliaryCommandResponse")]
        string SendAuxiliaryCommand(string AuxiliaryCommand);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetCACertificates", "http://www.onvif.org/ver10/device/wsdl", 2)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="CACertificate")]
        GetCACertificatesResponse GetCACertificates(GetCACertificatesRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("LoadCertificateWithPrivateKey", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        LoadCertificateWithPrivateKeyResponse LoadCertificateWithPrivateKey(LoadCertificateWithPrivateKeyRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetCertificateInformation", "http://www.onvif.org/ver10/device/wsdl", 2)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="CertificateInformation")]
        GetCertificateInformationResponse GetCertificateInformation(GetCertificateInformationRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("LoadCACertificates", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        LoadCACertificatesResponse LoadCACertificates(LoadCACertificatesRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("CreateDot1XConfiguration", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void CreateDot1XConfiguration(Dot1XConfiguration Dot1XConfiguration);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetDot1XConfiguration", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void SetDot1XConfiguration(Dot1XConfiguration Dot1XConfiguration);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetDot1XConfiguration", "http://www.onvif.org/ver10/device/wsdl", 2)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Dot1XConfiguration")]
        Dot1XConfiguration GetDot1XConfiguration(string Dot1XConfigurationToken);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetDot1XConfigurations", "http://www.onvif.org/ver10/device/wsdl", 2)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Dot1XConfiguration")]
        GetDot1XConfigurationsResponse GetDot1XConfigurations(GetDot1XConfigurationsRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("DeleteDot1XConfiguration", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        DeleteDot1XConfigurationResponse DeleteDot1XConfiguration(DeleteDot1XConfigurationRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetDot11Capabilities", "http://www.onvif.org/ver10/device/wsdl", 2)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Capabilities")]
        GetDot11CapabilitiesResponse GetDot11Capabilities(GetDot11CapabilitiesRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetDot11Status", "http://www.onvif.org/ver10/device/wsdl", 2)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Status")]
        Dot11Status GetDot11Status(string InterfaceToken);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("ScanAvailableDot11Networks", "http://www.onvif.org/ver10/device/wsdl", 2)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Networks")]
        ScanAvailableDot11NetworksResponse ScanAvailableDot11Networks(ScanAvailableDot11NetworksRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetSystemUris", "http://www.onvif.org/ver10/device/wsdl", 2)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="SystemLogUris")]
        GetSystemUrisResponse GetSystemUris(GetSystemUrisRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("StartFirmwareUpgrade", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="UploadUri")]
        StartFirmwareUpgradeResponse StartFirmwareUpgrade(StartFirmwareUpgradeRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("StartSystemRestore", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="UploadUri")]
        StartSystemRestoreResponse StartSystemRestore(StartSystemRestoreRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetStorageConfigurations", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="StorageConfigurations")]
        GetStorageConfigurationsResponse GetStorageConfigurations(GetStorageConfigurationsRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("CreateStorageConfiguration", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Token")]
        string CreateStorageConfiguration(StorageConfigurationData StorageConfiguration);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetStorageConfiguration", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="StorageConfiguration")]
        StorageConfiguration GetStorageConfiguration(string Token);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetStorageConfiguration", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void SetStorageConfiguration(StorageConfiguration StorageConfiguration);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("DeleteStorageConfiguration", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void DeleteStorageConfiguration(string Token);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetGeoLocation", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Location")]
        GetGeoLocationResponse GetGeoLocation(GetGeoLocationRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetGeoLocation", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        SetGeoLocationResponse SetGeoLocation(SetGeoLocationRequest request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("DeleteGeoLocation", "http://www.onvif.org/ver10/device/wsdl", 0)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        DeleteGeoLocationResponse DeleteGeoLocation(DeleteGeoLocationRequest request);
    }
}
