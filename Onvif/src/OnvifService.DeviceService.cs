/*
 * Implements the ONVIF device-service operations of OnvifService: it edits user accounts, reports
 * NTP servers, and describes the device's capabilities and service endpoints. Every other
 * operation in the file throws an action-not-supported fault. SetUser finds the caller's account
 * through GetAccountFromContext and the framework's Core singleton. It checks every requested user
 * first, then sends the changed ones to Core.EditUsers in a single batch. GetNTP collects
 * time-server settings from all systems held by Core. GetServiceCapabilities reshapes the result
 * of GetCapabilities, while GetServices builds one entry per service category through
 * CreateNewOnvifServiceObject, which reads the class's service address properties and
 * CurrentDiscoveryMode.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using DeviceNamespace = Onvif.Device;
using EventNamespace = Onvif.Event;
using MediaNamespace = Onvif.Media;
using PtzNamespace = Onvif.Ptz;
using ImagingNamespace = Onvif.Imaging;
using VxConnect.Config;
using VxConnect;
using System.Linq;
using VxConnect.Framework;

namespace Onvif
{
    public partial class OnvifService : DeviceNamespace.IDevice, ImagingNamespace.IImaging, MediaNamespace.IMedia, PtzNamespace.IPTZ, EventNamespace.IEventService, EventNamespace.EventPortType, EventNamespace.NotificationProducer, EventNamespace.PullPointSubscription, EventNamespace.SubscriptionManager, EventNamespace.PullSubscriptionManager
    {
        #region DeviceService Impl.
        /// <summary>
        /// Updates the password and ONVIF user level of users that already exist in the caller's
        /// account; it never adds users. Core.EditUsers runs only after every entry has passed
        /// validation, so one bad entry faults the whole request before EditUsers is called.
        /// </summary>
        public DeviceNamespace.SetUserResponse SetUser(DeviceNamespace.SetUserRequest request)
        {
            var retVal = new DeviceNamespace.SetUserResponse();
            // The account name taken from the request context is matched against each account's
            // StreamPrefix, not its Id.
            var accountName = GetAccountFromContext();
            AccountInfo account = VxConnect.Framework.Core.Instance.GetAccounts().FirstOrDefault(acct => acct.StreamPrefix == accountName);
            // With no matching account the request succeeds with an empty response and nothing is
            // validated or changed.
            if(account == null)
            {
                return retVal;
            }

            // Holds only the users whose stored password or level differs from the request, so
            // unchanged entries add no work to EditUsers.
            List<UserInfo> userChangeList = new List<UserInfo>();
            // Entries are checked in request order, and the first failing entry decides which
            // fault the client receives.
            foreach(DeviceNamespace.User onvifUser in request.User)
            {
                // The only password rule is a minimum of 8 characters, with null and empty
                // rejected the same way. For example, "abc1234" (7 characters) faults with
                // PasswordTooWeak, while "abc12345" passes.
                if(String.IsNullOrEmpty(onvifUser.Password) || onvifUser.Password.Length < 8)
                {
                    throw new Exceptions.OnvifOperationProhibitedException(System.Reflection.MethodBase.GetCurrentMethod().Name, "PasswordTooWeak");
                }

                // The name must already belong to the account; an unknown name faults with
                // UsernameMissing. C# string == compares ordinally, so "Admin" and "admin" are
                // different users.
                if(account.Users.All(usr => usr.Username != onvifUser.Username))
                {
                    throw new Exceptions.OnvifInvalidArgValException(System.Reflection.MethodBase.GetCurrentMethod().Name, "UsernameMissing");
                }

                // Takes the first user with this name, so the account's first match is the one
                // that gets updated.
                var vxUser = account.Users.FirstOrDefault(usr => usr.Username == onvifUser.Username);
                if (vxUser != null)
                {
                    // A user is treated as changed if either field differs. For example, the same
                    // password with a new UserLevel still adds the user to the change list.
                    if (vxUser.Password != onvifUser.Password || vxUser.OnvifUserLevel != onvifUser.UserLevel)
                    {
                        // The new values are written onto the user object obtained from the
                        // account before EditUsers receives it.
                        vxUser.Password = onvifUser.Password;
                        vxUser.OnvifUserLevel = onvifUser.UserLevel;
                        userChangeList.Add(vxUser);
                    }
                }
            }

            // When every requested user already matches the stored values, EditUsers is skipped
            // entirely; the response is empty either way.
            if(userChangeList.Count > 0)
            {
                VxConnect.Framework.Core.Instance.EditUsers(account.Id, userChangeList);
            }

            return retVal;
        }

        /// <summary>
        /// MessageParameter names the SOAP return element NvtCertificate instead of the default
        /// derived from the method name.
        /// </summary>
        [return: MessageParameter(Name = "NvtCertificate")]
        public DeviceNamespace.CreateCertificateResponse CreateCertificate(DeviceNamespace.CreateCertificateRequest request)
        {
            // Passing the method name found by reflection lets the fault name the rejected
            // operation. The other unsupported operations in this file throw the same way.
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        public void CreateDot1XConfiguration(DeviceNamespace.Dot1XConfiguration Dot1XConfiguration)
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "Token")]
        public string CreateStorageConfiguration(DeviceNamespace.StorageConfigurationData StorageConfiguration)
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        public DeviceNamespace.DeleteCertificatesResponse DeleteCertificates(DeviceNamespace.DeleteCertificatesRequest request)
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        public DeviceNamespace.DeleteDot1XConfigurationResponse DeleteDot1XConfiguration(DeviceNamespace.DeleteDot1XConfigurationRequest request)
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        public DeviceNamespace.DeleteGeoLocationResponse DeleteGeoLocation(DeviceNamespace.DeleteGeoLocationRequest request)
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Void operations such as this one have no response element; the fault is the only reply.
        /// </summary>
        public void DeleteStorageConfiguration(string Token)
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "PolicyFile")]
        public DeviceNamespace.BinaryData GetAccessPolicy()
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "CACertificate")]
        public DeviceNamespace.GetCACertificatesResponse GetCACertificates(DeviceNamespace.GetCACertificatesRequest request)
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "CertificateInformation")]
        public DeviceNamespace.GetCertificateInformationResponse GetCertificateInformation(DeviceNamespace.GetCertificateInformationRequest request)
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "NvtCertificate")]
        public DeviceNamespace.GetCertificatesResponse GetCertificates(DeviceNamespace.GetCertificatesRequest request)
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "CertificateStatus")]
        public DeviceNamespace.GetCertificatesStatusResponse GetCertificatesStatus(DeviceNamespace.GetCertificatesStatusRequest request)
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "Enabled")]
        public bool GetClientCertificateMode()
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "Capabilities")]
        public DeviceNamespace.GetDot11CapabilitiesResponse GetDot11Capabilities(DeviceNamespace.GetDot11CapabilitiesRequest request)
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Rejected before InterfaceToken is looked at, so every token gets the same fault.
        /// </summary>
        [return: MessageParameter(Name = "Status")]
        public DeviceNamespace.Dot11Status GetDot11Status(string InterfaceToken)
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "Dot1XConfiguration")]
        public DeviceNamespace.Dot1XConfiguration GetDot1XConfiguration(string Dot1XConfigurationToken)
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "Dot1XConfiguration")]
        public DeviceNamespace.GetDot1XConfigurationsResponse GetDot1XConfigurations(DeviceNamespace.GetDot1XConfigurationsRequest request)
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "DPAddress")]
        public DeviceNamespace.GetDPAddressesResponse GetDPAddresses(DeviceNamespace.GetDPAddressesRequest request)
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "DynamicDNSInformation")]
        public DeviceNamespace.DynamicDNSInformation GetDynamicDNS()
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        public DeviceNamespace.GetEndpointReferenceResponse GetEndpointReference(DeviceNamespace.GetEndpointReferenceRequest request)
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "Location")]
        public DeviceNamespace.GetGeoLocationResponse GetGeoLocation(DeviceNamespace.GetGeoLocationRequest request)
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Builds the NTP answer from every system's cluster time configuration, not from a
        /// device-level setting.
        /// </summary>
        [return: MessageParameter(Name = "NTPInformation")]
        public DeviceNamespace.NTPInformation GetNTP()
        {
            var retVal = new DeviceNamespace.NTPInformation();
            // Addresses are not deduplicated, so two systems that use the same server produce two
            // entries in NTPManual.
            var allSystems = VxConnect.Framework.Core.Instance.Systems;
            List<string> ntpAddresses = new List<string>();
            List<string> ntpIpAddresses = new List<string>();
            foreach(var system in allSystems)
            {
                // The null-conditional chain skips a system when it is null or has no cluster or
                // time configuration. The empty-string check below also skips systems with a blank
                // address.
                var ntpAddress = system?.ClusterConfig?.TimeConfig?.TimeServerAddress;
                if(!String.IsNullOrEmpty(ntpAddress))
                {
                    // Anything IPAddress.TryParse accepts is reported as an address (IPv4 or IPv6);
                    // everything else is treated as a DNS name.
                    if(System.Net.IPAddress.TryParse(ntpAddress, out System.Net.IPAddress ip))
                    {
                        // The original text is kept, not the parsed IPAddress, so the address goes
                        // back exactly as it was configured.
                        ntpIpAddresses.Add(ntpAddress);
                    }
                    else
                    {
                        ntpAddresses.Add(ntpAddress);
                    }
                }
            }

            // The servers are always reported as manually configured, never as obtained from DHCP.
            retVal.FromDHCP = false;
            // The array size is the total over both lists. For example, 2 DNS names and 1 IP
            // address give a length of 3.
            var ntpCount = ntpAddresses.Count + ntpIpAddresses.Count;
            // With no servers found, NTPManual is never assigned and the response carries only
            // FromDHCP.
            if(ntpCount > 0)
            {
                // Layout is DNS names first, then IP addresses; e.g. 2 names and 1 address fill
                // indexes 0-1 with DNS hosts and index 2 with the IPv4 or IPv6 host.
                retVal.NTPManual = new DeviceNamespace.NetworkHost[ntpCount];
                for(int i = 0; i < ntpAddresses.Count; i++)
                {
                    retVal.NTPManual[i] = new DeviceNamespace.NetworkHost() { Type = DeviceNamespace.NetworkHostType.DNS, DNSname = ntpAddresses[i] };
                }

                // IP entries are placed after the DNS entries by offsetting their index with
                // ntpAddresses.Count.
                for (int i = 0; i < ntpIpAddresses.Count; i++)
                {
                    // Parse cannot fail here because every string in this list already passed
                    // TryParse. It is re-parsed only to read the address family and choose between
                    // IPv6 and IPv4.
                    if (System.Net.IPAddress.Parse(ntpIpAddresses[i]).AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                        retVal.NTPManual[ntpAddresses.Count + i] = new DeviceNamespace.NetworkHost() { Type = DeviceNamespace.NetworkHostType.IPv6, IPv6Address = ntpIpAddresses[i] };
                    else
                        retVal.NTPManual[ntpAddresses.Count + i] = new DeviceNamespace.NetworkHost() { Type = DeviceNamespace.NetworkHostType.IPv4, IPv4Address = ntpIpAddresses[i] };
                }
            }

            return retVal;
        }

        [return: MessageParameter(Name = "Pkcs10Request")]
        public DeviceNamespace.GetPkcs10RequestResponse GetPkcs10Request(DeviceNamespace.GetPkcs10RequestRequest request)
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "RelayOutputs")]
        public DeviceNamespace.GetRelayOutputsResponse GetRelayOutputs(DeviceNamespace.GetRelayOutputsRequest request)
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "RemoteUser")]
        public DeviceNamespace.RemoteUser GetRemoteUser()
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name, "NotRemoteUser");
        }

        /// <summary>
        /// Builds the device service's capabilities by copying selected fields from the Device
        /// section of GetCapabilities, and sets some flags directly.
        /// </summary>
        [return: MessageParameter(Name = "Capabilities")]
        public DeviceNamespace.DeviceServiceCapabilities GetServiceCapabilities()
        {
            // Asks GetCapabilities for the All category and reads the result through
            // Device.Network.Extension, Device.System.Extension and
            // Device.Security.Extension.Extension. A null anywhere on those paths would throw a
            // NullReferenceException here.
            var fullCaps = GetCapabilities(new DeviceNamespace.GetCapabilitiesRequest(new DeviceNamespace.CapabilityCategory[] { DeviceNamespace.CapabilityCategory.All })).Capabilities;
            var retVal = new DeviceNamespace.DeviceServiceCapabilities();
            // Each Network value and its Specified flag are copied as a pair, so a field
            // GetCapabilities leaves unspecified stays unspecified here too. Dot11Configuration
            // comes from the Network extension.
            retVal.Network = new DeviceNamespace.NetworkCapabilities()
            {
                IPFilterSpecified = fullCaps.Device.Network.IPFilterSpecified,
                ZeroConfigurationSpecified = fullCaps.Device.Network.ZeroConfigurationSpecified,
                IPVersion6Specified = fullCaps.Device.Network.IPVersion6Specified,
                DynDNSSpecified = fullCaps.Device.Network.DynDNSSpecified,
                Dot11ConfigurationSpecified = fullCaps.Device.Network.Extension.Dot11ConfigurationSpecified,
                IPFilter = fullCaps.Device.Network.IPFilter,
                ZeroConfiguration = fullCaps.Device.Network.ZeroConfiguration,
                IPVersion6 = fullCaps.Device.Network.IPVersion6,
                DynDNS = fullCaps.Device.Network.DynDNS,
                Dot11Configuration = fullCaps.Device.Network.Extension.Dot11Configuration
            };
            // The six core System flags are always marked Specified, even though their values come
            // from GetCapabilities. The four Http flags copy their Specified state from the System
            // extension.
            retVal.System = new DeviceNamespace.SystemCapabilities()
            {
                DiscoveryResolveSpecified = true,
                DiscoveryByeSpecified = true,
                RemoteDiscoverySpecified = true,
                SystemBackupSpecified = true,
                SystemLoggingSpecified = true,
                FirmwareUpgradeSpecified = true,
                HttpFirmwareUpgradeSpecified = fullCaps.Device.System.Extension.HttpFirmwareUpgradeSpecified,
                HttpSystemBackupSpecified = fullCaps.Device.System.Extension.HttpSystemBackupSpecified,
                HttpSystemLoggingSpecified = fullCaps.Device.System.Extension.HttpSystemLoggingSpecified,
                HttpSupportInformationSpecified = fullCaps.Device.System.Extension.HttpSupportInformationSpecified,
                DiscoveryResolve = fullCaps.Device.System.DiscoveryResolve,
                DiscoveryBye = fullCaps.Device.System.DiscoveryBye,
                RemoteDiscovery = fullCaps.Device.System.RemoteDiscovery,
                SystemBackup = fullCaps.Device.System.SystemBackup,
                SystemLogging = fullCaps.Device.System.SystemLogging,
                FirmwareUpgrade = fullCaps.Device.System.FirmwareUpgrade,
                HttpFirmwareUpgrade = fullCaps.Device.System.Extension.HttpFirmwareUpgrade,
                HttpSystemBackup = fullCaps.Device.System.Extension.HttpSystemBackup,
                HttpSystemLogging = fullCaps.Device.System.Extension.HttpSystemLogging,
                HttpSupportInformation = fullCaps.Device.System.Extension.HttpSupportInformation
            };
            // DefaultAccessPolicySpecified is false, so DefaultAccessPolicy is left out of the
            // serialized message; every other security flag is marked Specified.
            retVal.Security = new DeviceNamespace.SecurityCapabilities()
            {
                TLS10Specified = true,
                TLS11Specified = true,
                TLS12Specified = true,
                OnboardKeyGenerationSpecified = true,
                AccessPolicyConfigSpecified = true,
                DefaultAccessPolicySpecified = false,
                Dot1XSpecified = true,
                RemoteUserHandlingSpecified = true,
                X509TokenSpecified = true,
                SAMLTokenSpecified = true,
                KerberosTokenSpecified = true,
                UsernameTokenSpecified = true,
                HttpDigestSpecified = true,
                RELTokenSpecified = true,
                TLS10 = fullCaps.Device.Security.Extension.TLS10,
                TLS11 = fullCaps.Device.Security.TLS11,
                TLS12 = fullCaps.Device.Security.TLS12,
                OnboardKeyGeneration = fullCaps.Device.Security.OnboardKeyGeneration,
                AccessPolicyConfig = fullCaps.Device.Security.AccessPolicyConfig,
                Dot1X = fullCaps.Device.Security.Extension.Extension.Dot1X,
                X509Token = fullCaps.Device.Security.X509Token,
                SAMLToken = fullCaps.Device.Security.SAMLToken,
                KerberosToken = fullCaps.Device.Security.KerberosToken,
                UsernameToken = true,
                HttpDigest = true,
                RELToken = fullCaps.Device.Security.RELToken,
                RemoteUserHandling = fullCaps.Device.Security.Extension.Extension.RemoteUserHandling
            };
            // An empty array means no auxiliary commands are advertised, which matches
            // SendAuxiliaryCommand being unsupported.
            retVal.Misc = new DeviceNamespace.MiscCapabilities()
            {
                AuxiliaryCommands = new string[] { }
            };
            return retVal;
        }

        /// <summary>
        /// Lists the services in a fixed order: Device, Media, Imaging, PTZ, Events, DeviceIO,
        /// Analytics. The result does not depend on which services a client actually calls.
        /// </summary>
        [return: MessageParameter(Name = "Service")]
        public DeviceNamespace.GetServicesResponse GetServices(DeviceNamespace.GetServicesRequest request)
        {
            var retVal = new DeviceNamespace.GetServicesResponse();
            // request.IncludeCapability goes unchanged to every entry, so either all seven
            // services carry capability XML or none do.
            var list = new List<DeviceNamespace.Service>
            {
                CreateNewOnvifServiceObject(DeviceNamespace.CapabilityCategory.Device, request.IncludeCapability),
                CreateNewOnvifServiceObject(DeviceNamespace.CapabilityCategory.Media, request.IncludeCapability),
                CreateNewOnvifServiceObject(DeviceNamespace.CapabilityCategory.Imaging, request.IncludeCapability),
                CreateNewOnvifServiceObject(DeviceNamespace.CapabilityCategory.PTZ, request.IncludeCapability),
                CreateNewOnvifServiceObject(DeviceNamespace.CapabilityCategory.Events, request.IncludeCapability),
                CreateNewOnvifServiceObject(DeviceNamespace.CapabilityCategory.DeviceIO, request.IncludeCapability),
                CreateNewOnvifServiceObject(DeviceNamespace.CapabilityCategory.Analytics, request.IncludeCapability)
            };
            retVal.Service = list.ToArray();
            return retVal;
        }

        /// <summary>
        /// Fills Namespace, XAddr and Version for one category. When includeCapability is true, it
        /// also builds a standalone capabilities element in that service's namespace. Each branch
        /// uses its own XmlDocument, so the returned elements share no owner document. Categories
        /// without a case get an empty Service.
        /// </summary>
        private DeviceNamespace.Service CreateNewOnvifServiceObject(DeviceNamespace.CapabilityCategory category, bool includeCapability)
        {
            var retVal = new DeviceNamespace.Service();
            switch (category)
            {
                case DeviceNamespace.CapabilityCategory.Media:
                    retVal.Namespace = "http://www.onvif.org/ver10/media/wsdl";
                    retVal.XAddr = MediaServiceAddress;
                    // Media is advertised as version 1.0 under the ver10 media namespace.
                    retVal.Version = new DeviceNamespace.OnvifVersion() { Major = 1, Minor = 0 };

                    if (includeCapability)
                    {
                        var doc = new System.Xml.XmlDocument();
                        // The prefix is only the serialized label; the element's identity is the
                        // namespace URI in retVal.Namespace.
                        var capabilities = doc.CreateElement("trt", "Capabilities", retVal.Namespace);

                        var profileCapabilities = doc.CreateElement("trt", "ProfileCapabilities", retVal.Namespace);

                        var streamCapabilities = doc.CreateElement("trt", "StreamingCapabilities", retVal.Namespace);
                        // Feature flags go on the Capabilities root, while profile and streaming
                        // limits go on the two child elements built alongside it.
                        capabilities.SetAttribute("SnapshotUri", "true");
                        capabilities.SetAttribute("Rotation", "false");
                        capabilities.SetAttribute("VideoSourceMode", "false");
                        capabilities.SetAttribute("OSD", "false");
                        capabilities.SetAttribute("EXICompression", "false");

                        // Clients reading this limit expect at most one media profile.
                        profileCapabilities.SetAttribute("MaximumNumberOfProfiles", "1");

                        // RTP multicast, RTP over TCP and RTP over RTSP/TCP are advertised;
                        // NoRTSPStreaming false means RTSP streaming is offered.
                        streamCapabilities.SetAttribute("RTPMulticast", "true");
                        streamCapabilities.SetAttribute("RTP_TCP", "true");
                        streamCapabilities.SetAttribute("RTP_RTSP_TCP", "true");
                        streamCapabilities.SetAttribute("NonAggregateControl", "false");
                        streamCapabilities.SetAttribute("NoRTSPStreaming", "false");

                        // The children are attached before the root joins the document. The result
                        // is one root with ProfileCapabilities first and StreamingCapabilities
                        // second.
                        capabilities.AppendChild(profileCapabilities);
                        capabilities.AppendChild(streamCapabilities);
                        doc.AppendChild(capabilities);

                        // DocumentElement is the Capabilities root just appended, which carries
                        // the whole subtree.
                        retVal.Capabilities = doc.DocumentElement;
                    }
                    break;
                case DeviceNamespace.CapabilityCategory.PTZ:
                    retVal.Namespace = "http://www.onvif.org/ver20/ptz/wsdl";
                    retVal.XAddr = PtzServiceAddress;
                    // PTZ and Imaging are advertised as version 2.0 under ver20 namespaces, unlike
                    // Media, Device and Events.
                    retVal.Version = new DeviceNamespace.OnvifVersion() { Major = 2, Minor = 0 };

                    if (includeCapability)
                    {
                        var doc = new System.Xml.XmlDocument();
                        var capabilities = doc.CreateElement("tptz", "Capabilities", retVal.Namespace);
                        capabilities.SetAttribute("EFlip", "false");
                        capabilities.SetAttribute("GetCompatibleConfigurations", "false");
                        capabilities.SetAttribute("MoveStatus", "false");
                        capabilities.SetAttribute("Reverse", "false");
                        // Of the PTZ flags, only StatusPosition is advertised as true.
                        capabilities.SetAttribute("StatusPosition", "true");
                        doc.AppendChild(capabilities);

                        retVal.Capabilities = doc.DocumentElement;
                    }
                    break;
                case DeviceNamespace.CapabilityCategory.Imaging:
                    retVal.Namespace = "http://www.onvif.org/ver20/imaging/wsdl";
                    retVal.XAddr = ImagingServiceAddress;
                    retVal.Version = new DeviceNamespace.OnvifVersion() { Major = 2, Minor = 0 };

                    if (includeCapability)
                    {
                        var doc = new System.Xml.XmlDocument();
                        var capabilities = doc.CreateElement("timg", "Capabilities", retVal.Namespace);
                        // Both imaging extras are reported as unsupported.
                        capabilities.SetAttribute("ImageStabilization", "false");
                        capabilities.SetAttribute("Presets", "false");
                        doc.AppendChild(capabilities);
                        retVal.Capabilities = doc.DocumentElement;
                    }
                    break;
                case DeviceNamespace.CapabilityCategory.Device:
                    retVal.Namespace = "http://www.onvif.org/ver10/device/wsdl";
                    // Uses DeviceServiceAddress, the same endpoint the DeviceIO and Analytics
                    // entries below point to.
                    retVal.XAddr = DeviceServiceAddress;
                    retVal.Version = new DeviceNamespace.OnvifVersion() { Major = 1, Minor = 0 };

                    if (includeCapability)
                    {
                        var doc = new System.Xml.XmlDocument();
                        var capabilities = doc.CreateElement("tds", "Capabilities", retVal.Namespace);

                        var network = doc.CreateElement("tds", "Network", retVal.Namespace);
                        var security = doc.CreateElement("tds", "Security", retVal.Namespace);
                        var system = doc.CreateElement("tds", "System", retVal.Namespace);
                        var misc = doc.CreateElement("tds", "Misc", retVal.Namespace);

                        // Every network feature, including HostnameFromDHCP, is reported as false
                        // in this XML form.
                        network.SetAttribute("IPFilter", "false");
                        network.SetAttribute("ZeroConfiguration", "false");
                        network.SetAttribute("IPVersion6", "false");
                        network.SetAttribute("DynDNS", "false");
                        network.SetAttribute("Dot11Configuration", "false");
                        network.SetAttribute("HostnameFromDHCP", "false");

                        // Attribute names such as "TLS1.0" and "X.509Token" contain dots, which
                        // XML names allow. All TLS versions are reported as false here.
                        security.SetAttribute("TLS1.0", "false");
                        security.SetAttribute("TLS1.1", "false");
                        security.SetAttribute("TLS1.2", "false");
                        security.SetAttribute("OnboardKeyGeneration", "false");
                        security.SetAttribute("AccessPolicyConfig", "false");
                        security.SetAttribute("DefaultAccessPolicy", "false");
                        security.SetAttribute("Dot1X", "false");
                        security.SetAttribute("RemoteUserHandling", "false");
                        security.SetAttribute("X.509Token", "false");
                        security.SetAttribute("SAMLToken", "false");
                        security.SetAttribute("KerberosToken", "false");
                        // Only UsernameToken and HttpDigest are true, matching the two values
                        // GetServiceCapabilities hard-codes.
                        security.SetAttribute("UsernameToken", "true");
                        security.SetAttribute("HttpDigest", "true");
                        security.SetAttribute("RELToken", "false");

                        // Resolve and Bye are advertised only while the device is discoverable, so
                        // these follow CurrentDiscoveryMode at the time of the call.
                        system.SetAttribute("DiscoveryResolve", CurrentDiscoveryMode == DeviceNamespace.DiscoveryMode.Discoverable ? "true" : "false");
                        // Both attributes use the same test, so they are always true together or
                        // false together.
                        system.SetAttribute("DiscoveryBye", CurrentDiscoveryMode == DeviceNamespace.DiscoveryMode.Discoverable ? "true" : "false");
                        // Remote discovery, backup, logging and every firmware or HTTP maintenance
                        // feature are reported as false.
                        system.SetAttribute("RemoteDiscovery", "false");
                        system.SetAttribute("SystemBackup", "false");
                        system.SetAttribute("SystemLogging", "false");
                        system.SetAttribute("FirmwareUpgrade", "false");
                        system.SetAttribute("HttpFirmwareUpgrade", "false");
                        system.SetAttribute("HttpSystemBackup", "false");
                        system.SetAttribute("HttpSystemLogging", "false");
                        system.SetAttribute("HttpSupportInformation", "false");

                        // An empty attribute value advertises no auxiliary commands.
                        misc.SetAttribute("AuxiliaryCommands", "");

                        // The four groups are appended in the order Network, Security, System,
                        // Misc under the single Capabilities root.
                        capabilities.AppendChild(network);
                        capabilities.AppendChild(security);
                        capabilities.AppendChild(system);
                        capabilities.AppendChild(misc);
                        doc.AppendChild(capabilities);

                        retVal.Capabilities = doc.DocumentElement;
                    }
                    break;
                case DeviceNamespace.CapabilityCategory.Events:
                    retVal.Namespace = "http://www.onvif.org/ver10/events/wsdl";
                    // EventServiceAddress is the XAddr clients use for subscriptions and pull
                    // points.
                    retVal.XAddr = EventServiceAddress;
                    retVal.Version = new DeviceNamespace.OnvifVersion() { Major = 1, Minor = 0 };

                    if (includeCapability)
                    {
                        var doc = new System.Xml.XmlDocument();
                        var capabilities = doc.CreateElement("tev", "Capabilities", retVal.Namespace);
                        // Subscription policy and pull-point delivery are advertised as supported;
                        // pausable subscription management is not.
                        capabilities.SetAttribute("WSSubscriptionPolicySupport", "true");
                        capabilities.SetAttribute("WSPullPointSupport", "true");
                        capabilities.SetAttribute("WSPausableSubscriptionManagerInterfaceSupport", "false");
                        doc.AppendChild(capabilities);

                        retVal.Capabilities = doc.DocumentElement;
                    }
                    break;
                case DeviceNamespace.CapabilityCategory.DeviceIO:
                    retVal.Namespace = "http://www.onvif.org/ver10/deviceIO/wsdl";
                    // DeviceIO has no separate address property here and points clients to the
                    // device service endpoint.
                    retVal.XAddr = DeviceServiceAddress;
                    retVal.Version = new DeviceNamespace.OnvifVersion() { Major = 1, Minor = 0 };

                    if (includeCapability)
                    {
                        var doc = new System.Xml.XmlDocument();
                        var capabilities = doc.CreateElement("tmd", "Capabilities", retVal.Namespace);
                        // The counts are written as strings: one video source, one video output,
                        // and zero for every other I/O kind.
                        capabilities.SetAttribute("VideoSources", "1");
                        capabilities.SetAttribute("VideoOutputs", "1");
                        capabilities.SetAttribute("AudioSources", "0");
                        capabilities.SetAttribute("AudioOutputs", "0");
                        capabilities.SetAttribute("RelayOutputs", "0");
                        capabilities.SetAttribute("SerialPorts", "0");
                        capabilities.SetAttribute("DigitalInputs", "0");
                        doc.AppendChild(capabilities);
                        retVal.Capabilities = doc.DocumentElement;
                    }
                    break;
                case DeviceNamespace.CapabilityCategory.Analytics:
                    retVal.Namespace = "http://www.onvif.org/ver20/analytics/wsdl";
                    // Analytics also points to the device service endpoint and is advertised as
                    // version 2.0.
                    retVal.XAddr = DeviceServiceAddress;
                    retVal.Version = new DeviceNamespace.OnvifVersion() { Major = 2, Minor = 0 };

                    if (includeCapability)
                    {
                        var doc = new System.Xml.XmlDocument();
                        var capabilities = doc.CreateElement("tan", "Capabilities", retVal.Namespace);
                        // Both analytics features are reported as unsupported.
                        capabilities.SetAttribute("RuleSupport", "false");
                        capabilities.SetAttribute("AnalyticsModuleSupport", "false");
                        doc.AppendChild(capabilities);
                        retVal.Capabilities = doc.DocumentElement;
                    }
                    break;
                default:
                    // An unknown category returns early with Namespace, XAddr, Version and
                    // Capabilities left unset.
                    return retVal;
            }
            return retVal;
        }

        [return: MessageParameter(Name = "StorageConfiguration")]
        public DeviceNamespace.StorageConfiguration GetStorageConfiguration(string Token)
        {
            // Rejected without looking up Token, so unknown and known tokens get the same fault.
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "StorageConfigurations")]
        public DeviceNamespace.GetStorageConfigurationsResponse GetStorageConfigurations(DeviceNamespace.GetStorageConfigurationsRequest request)
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "BackupFiles")]
        public DeviceNamespace.GetSystemBackupResponse GetSystemBackup(DeviceNamespace.GetSystemBackupRequest request)
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "SystemLog")]
        public DeviceNamespace.SystemLog GetSystemLog(DeviceNamespace.SystemLogType LogType)
        {
            // Every LogType value gets the same fault.
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "SupportInformation")]
        public DeviceNamespace.SupportInformation GetSystemSupportInformation()
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        public DeviceNamespace.GetSystemUrisResponse GetSystemUris(DeviceNamespace.GetSystemUrisRequest request)
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "ZeroConfiguration")]
        public DeviceNamespace.NetworkZeroConfiguration GetZeroConfiguration()
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        public DeviceNamespace.LoadCACertificatesResponse LoadCACertificates(DeviceNamespace.LoadCACertificatesRequest request)
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        public DeviceNamespace.LoadCertificatesResponse LoadCertificates(DeviceNamespace.LoadCertificatesRequest request)
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        public DeviceNamespace.LoadCertificateWithPrivateKeyResponse LoadCertificateWithPrivateKey(DeviceNamespace.LoadCertificateWithPrivateKeyRequest request)
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// IP address filtering is not offered, consistent with IPFilter being reported as false in
        /// the Device capabilities.
        /// </summary>
        public void RemoveIPAddressFilter(DeviceNamespace.IPAddressFilter IPAddressFilter)
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// System restore is rejected, consistent with SystemBackup being reported as false.
        /// </summary>
        public DeviceNamespace.RestoreSystemResponse RestoreSystem(DeviceNamespace.RestoreSystemRequest request)
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "Networks")]
        public DeviceNamespace.ScanAvailableDot11NetworksResponse ScanAvailableDot11Networks(DeviceNamespace.ScanAvailableDot11NetworksRequest request)
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "AuxiliaryCommandResponse")]
        public string SendAuxiliaryCommand(string AuxiliaryCommand)
        {
            // Rejected for any command string, matching the empty AuxiliaryCommands list
            // advertised in the capabilities.
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        public void SetAccessPolicy(DeviceNamespace.BinaryData PolicyFile)
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        public DeviceNamespace.SetCertificatesStatusResponse SetCertificatesStatus(DeviceNamespace.SetCertificatesStatusRequest request)
        {
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        public void SetClientCertificateMode(bool Enabled)
        {
            // The client-certificate mode cannot be set either way, including to false.
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        public DeviceNamespace.SetDNSResponse SetDNS(DeviceNamespace.SetDNSRequest request)
        {
            // DNS settings are not writable through this service, and nothing in the request is
            // inspected before the fault.
            throw new Exceptions.OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }
        #endregion
    }
}
