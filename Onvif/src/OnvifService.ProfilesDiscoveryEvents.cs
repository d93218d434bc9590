/*
 * Serves three ONVIF roles. It turns enabled streams that can be resolved into media profiles with
 * video source and encoder configurations. It runs WS-Discovery over UDP multicast, answering
 * probes and announcing Hello or Bye, and it handles event subscriptions for push and pull
 * clients. ListenForProbes must run first: it opens the shared _deviceListener socket, and
 * UdpReceiverCallback keeps the receive loop going by calling BeginReceive again after each
 * datagram, stopping when EndReceive throws. Replies and announcements go out from short-lived
 * sockets bound to the same local endpoint, which is why every discovery socket sets ReuseAddress
 * before Bind. Each subscription address ends with the subscriber's Id, and later subscription
 * calls find the subscriber again by comparing that last URI segment with
 * OnvifSubscriptionManager.Subscribers.
 */
using NLog;
using Onvif.Event;
using Onvif.Exceptions;
using Onvif.Media;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using System.Xml;
using VxConnect.Config;
using VxConnect.Framework;
using IPAddress = System.Net.IPAddress;

namespace Onvif
{
    public partial class OnvifService : Device.IDevice, Imaging.IImaging, IMedia, Ptz.IPTZ, IEventService, EventPortType, NotificationProducer, PullPointSubscription, SubscriptionManager, PullSubscriptionManager
    {
        /// <summary>
        /// Holds three topic templates for GetEventProperties: buffer begin, preset invoked and
        /// preset left. The text put in for {0} lands inside each root start tag. The prefixes
        /// tns1, wstop and tt are not declared in the templates, so that inserted text must make
        /// them resolvable, or LoadXml throws there.
        /// </summary>
        private static readonly List<string> TopicSetStrings = new List<string>()
        {
            "<tns1:EventBuffer {0}>" +
                "<Begin wstop:topic=\"true\">" +
                    "<tt:MessageDescription isProperty=\"false\"/>" +
                "</Begin>" +
            "</tns1:EventBuffer>",

            "<tns1:PTZController {0}>" +
                "<PTZPresets>" +
                    "<Invoked wstop:topic=\"true\">" +
                        "<tt:MessageDescription>" +
                            "<tt:Source>" +
                                "<tt:SimpleItemDescription Name=\"PTZConfigurationToken\" Type=\"tt:ReferenceToken\"/>" +
                            "</tt:Source>" +
                            "<tt:Data>" +
                                "<tt:SimpleItemDescription Name=\"PresetToken\" Type=\"tt:ReferenceToken\"/>" +
                                "<tt:SimpleItemDescription Name=\"PresetName\" Type=\"tt:Name\"/>" +
                            "</tt:Data>" +
                        "</tt:MessageDescription>" +
                    "</Invoked>" +
                "</PTZPresets>" +
            "</tns1:PTZController>",

            "<tns1:PTZController {0}>" +
                "<PTZPresets>" +
                    "<Left wstop:topic=\"true\">" +
                        "<tt:MessageDescription>" +
                            "<tt:Source>" +
                                "<tt:SimpleItemDescription Name=\"PTZConfigurationToken\" Type=\"tt:ReferenceToken\"/>" +
                            "</tt:Source>" +
                            "<tt:Data>" +
                                "<tt:SimpleItemDescription Name=\"PresetToken\" Type=\"tt:ReferenceToken\"/>" +
                                "<tt:SimpleItemDescription Name=\"PresetName\" Type=\"tt:Name\"/>" +
                            "</tt:Data>" +
                        "</tt:MessageDescription>" +
                    "</Left>" +
                "</PTZPresets>" +
            "</tns1:PTZController>",
        };

        /// <summary>
        /// Produces one profile per enabled stream whose source, parent account and suitable data
        /// interface can all be found. Both the profile Name and token are the stream name, so
        /// clients address a profile by that name.
        /// </summary>
        private List<Profile> BuildProfileList(Dictionary<string, StreamInfo> streams)
        {
            var profileList = new List<Profile>();

            // Both counters start at 1 and grow only when a profile is added, so tokens stay
            // contiguous. For example, with three enabled streams where the second has no usable
            // interface, the first profile gets tokens "1" and the third gets "2".
            int sourceToken = 1;
            int encoderToken = 1;

            // Streams that are disabled, or that have no Source, never reach the lookups below, so
            // Source is non-null inside the loop.
            foreach (var stream in streams.Where(strm => strm.Value.Enabled && strm.Value.Source != null))
            {
                // A missing system makes source null through the ?. operator, so that stream is
                // skipped like one with an unknown data source.
                var system = Core.Instance.Systems.FirstOrDefault(sys => sys.Id == stream.Value.Source.SystemId);
                var source = system?.GetDataSourceById(stream.Value.Source.Id);
                if (source == null)
                    continue;
                
                var parentAccount = Core.Instance.GetAccount(stream.Value.ParentAccountId);
                if (parentAccount == null)
                    continue;

                // Takes the first interface that is HTTP and not multicast. Its resolution,
                // bitrate, framerate, encoding id and format feed both configurations built below.
                var dataInterface = source.DataInterfaces.FirstOrDefault(iface => !iface.SupportsMulticast && iface.Protocol == CPPCli.DataInterface.StreamProtocols.HTTP);
                if (dataInterface == null)
                    continue;

                var profile = new Profile()
                {
                    streamPrefix = parentAccount.StreamPrefix,
                    Name = stream.Value.Name,
                    token = stream.Value.Name,
                    fixedSpecified = true,
                    @fixed = true,
                    VideoSourceConfiguration = BuildVideoSourceConfiguration(sourceToken, encoderToken, dataInterface),
                    VideoEncoderConfiguration = BuildVideoEncoderConfiguration(encoderToken, stream.Value.Source.Name, dataInterface)
                };

                // Only PTZ sources look for a PTZ configuration, matched by the stream name plus
                // "_ptz". If none matches, PTZConfiguration stays null. A failure during the
                // lookup is logged, and the profile is still added.
                if (stream.Value.Source.IsPtz)
                {
                    try
                    {
                        var ptzConfig = _mediaPtzConfigs.FirstOrDefault(cfg => cfg.Name == stream.Value.Name + "_ptz");
                        profile.PTZConfiguration = ptzConfig;
                    }
                    catch (Exception ex)
                    {
                        Plugin.Log.Error(ex);
                    }
                }
                                
                // The counters advance after the configurations are built, so the current profile
                // used the values from before this step.
                sourceToken++;
                encoderToken++;

                profileList.Add(profile);
            }

            return profileList;
        }

        /// <summary>
        /// Because both counters move together, token and SourceToken carry the same number; the
        /// second profile gets "2" for both. Bounds cover the whole frame from the origin, using
        /// the interface's X and Y resolution.
        /// </summary>
        private VideoSourceConfiguration BuildVideoSourceConfiguration(int sourceToken, int encoderToken, CPPCli.DataInterface dataInterface)
        {
            //Render video source config
            var videoConfig = new VideoSourceConfiguration()
            {
                token = sourceToken.ToString(),
                Name = dataInterface.DataEncodingId,
                UseCount = 1,
                SourceToken = encoderToken.ToString(),
                Bounds = new IntRectangle()
                {
                    height = dataInterface.YResolution,
                    width = dataInterface.XResolution,
                    x = 0,
                    y = 0
                }
            };

            return videoConfig;
        }

        private VideoEncoderConfiguration BuildVideoEncoderConfiguration(int encoderToken, string sourceName, CPPCli.DataInterface dataInterface)
        {
            //Render video encoder config
            var encoderConfig = new VideoEncoderConfiguration()
            {
                token = encoderToken.ToString(),
                Name = sourceName,
                UseCount = 1,
                Resolution = new VideoResolution()
                {
                    Height = dataInterface.YResolution,
                    Width = dataInterface.XResolution
                },
                Quality = 50f,
                RateControl = new VideoRateControl()
                {
                    BitrateLimit = dataInterface.Bitrate,
                    EncodingInterval = 1,
                    FrameRateLimit = (int)dataInterface.Framerate
                },
                H264 = new H264Configuration()
                {
                    GovLength = 5,
                    H264Profile = H264Profile.Baseline
                },
                Multicast = new MulticastConfiguration()
                {
                    Address = new Media.IPAddress { IPv4Address = "0.0.0.0", Type = IPType.IPv4 },
                    Port = 0,
                    TTL = 0,
                    AutoStart = false
                },
                SessionTimeout = "PT60S"
            };

            // Any format other than MPEG4 or JPEG, including ones added later, is reported as
            // H264.
            switch (dataInterface.Format)
            {
                case CPPCli.DataInterface.StreamFormats.MPEG4:
                    encoderConfig.Encoding = VideoEncoding.MPEG4;
                    break;
                case CPPCli.DataInterface.StreamFormats.JPEG:
                    encoderConfig.Encoding = VideoEncoding.JPEG;
                    break;
                default:
                    encoderConfig.Encoding = VideoEncoding.H264;
                    break;
            }

            return encoderConfig;
        }

        /// <summary>
        /// Listens on LocalIp at WsDiscoveryPort and joins the WS-Discovery multicast group on the
        /// local interface. Only the BeginReceive start is guarded. A bad address, or a failure
        /// while joining or binding, reaches the caller.
        /// </summary>
        public void ListenForProbes()
        {
            var localIpEndpoint = new IPEndPoint(IPAddress.Parse(Plugin.Instance.LocalIp), WsDiscoveryPort);
            _deviceListener = new UdpClient();
            // ReuseAddress has to be set before Bind, so that the reply and Hello/Bye sockets can
            // later bind the same local endpoint while this listener holds it.
            _deviceListener.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            _deviceListener.ExclusiveAddressUse = false;
            _deviceListener.JoinMulticastGroup(IPAddress.Parse("239.255.255.250"), IPAddress.Parse(Plugin.Instance.LocalIp));
            _deviceListener.Client.Bind(localIpEndpoint);

            try
            {
                _deviceListener.BeginReceive(UdpReceiverCallback, null);
            }
            catch (Exception ex)
            {
                Plugin.Log.Error(ex);
            }
        }

        /// <summary>
        /// Runs once per received datagram. It decides whether the datagram is a probe this device
        /// should answer, answers it, and then arms the next receive.
        /// </summary>
        private void UdpReceiverCallback(IAsyncResult res)
        {
            var senderEndpoint = new IPEndPoint(IPAddress.Any, WsDiscoveryPort);
            byte[] receivedBytes;
            try
            {
                // EndReceive fills senderEndpoint with the real source, replacing the placeholder
                // above. If it throws, for example after the listener is closed, the method
                // returns without a new BeginReceive, and listening ends.
                receivedBytes = _deviceListener.EndReceive(res, ref senderEndpoint);
            }
            catch (Exception ex)
            {
                Plugin.Log.Trace("UdpReceiverCallback Stopping due to exception:" + ex.Message);
                return;
            }

            //Simple Scope Matching    
            var localEndpoint = new IPEndPoint(IPAddress.Parse(Plugin.Instance.LocalIp),WsDiscoveryPort);

            // only the device's own announcements (sent from its discovery port) are skipped, so a client on this host is answered
            if (!Equals(senderEndpoint, localEndpoint))
            {
                Plugin.Log.Debug("Probe received from {0}", senderEndpoint.Address);

                // Decodes as ASCII, so any non-ASCII byte becomes '?' before XML parsing.
                var receivedMessage = Encoding.ASCII.GetString(receivedBytes, 0, receivedBytes.Length);

                // With XmlResolver null, no external DTD or entity is fetched while the datagram
                // is parsed.
                var doc = new XmlDocument { XmlResolver = null };
                try
                {
                    doc.LoadXml(receivedMessage);
                }
                catch (XmlException ex)
                {
                    // a datagram that is no XML is no probe: wait for the next one
                    Plugin.Log.Debug("Datagram from {0} ignored: {1}", senderEndpoint.Address, ex.Message);
                    _deviceListener.BeginReceive(UdpReceiverCallback, null);
                    return;
                }
                // Matches on local-name() so that the element is found whatever namespace prefix
                // the sender used. If there are several, SelectSingleNode returns the first in
                // document order.
                var scopes = doc.SelectSingleNode("//*[local-name()='Scopes']");
                // Plain substring matching on the whole Scopes text: a configured scope "abc" also
                // matches a probe scope "abcd". A missing Scopes element makes both checks false.
                var scopeMatch = FixedScopes.Any(scope => scopes != null && scopes.InnerText.Contains(scope)) ||
                                 Plugin.Instance.ConfigurableScopes.Any(scope => scopes != null && scopes.InnerText.Contains(scope));

                var types = doc.SelectSingleNode("//*[local-name()='Types']");
                
                if (types != null)
                {
                    // A Types value naming NetworkVideoTransmitter or Device forces a match
                    // whatever the scopes say. Because this is also a substring test, "tds:Device"
                    // and "tdn:NetworkVideoTransmitter" both qualify.
                    if (types.InnerText.Contains("NetworkVideoTransmitter") || types.InnerText.Contains("Device"))
                    {
                        scopeMatch = true;
                    }
                }

                //A probe with empty Types and Scopes matches any device.
                if (types != null && types.InnerText == "" && scopes != null && scopes.InnerText == "")
                {
                    scopeMatch = true;
                }

                // A match is answered only if the probe carries a non-empty MessageID, because
                // that value becomes RelatesTo in the reply.
                var uuid = doc.SelectSingleNode("//*[local-name()='MessageID']");

                if (!string.IsNullOrEmpty(uuid?.InnerText) && scopeMatch)
                {
                    string outString = CreateResponseMessage(uuid.InnerText);

                    // The reply socket binds the listener's local endpoint, which needs the
                    // ReuseAddress set on both sockets. That way the ProbeMatches leaves from
                    // WsDiscoveryPort and goes unicast to the probe's source address and port.
                    using (var client = new UdpClient())
                    {
                        client.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                        client.ExclusiveAddressUse = false;
                        client.Client.Bind(localEndpoint);
                        client.Connect(senderEndpoint.Address, senderEndpoint.Port);
                        client.Send(Encoding.UTF8.GetBytes(outString), Encoding.UTF8.GetByteCount(outString));
                    }

                    Plugin.Log.Debug("Probe received from {0}", senderEndpoint.Address);
                    // Raised after the send, so a response carries the count from before this
                    // increment as its MessageNumber.
                    _messageCount++;
                }
            }

            // Re-armed after every datagram that reaches this point, including ones skipped as the
            // device's own or not matched.
            _deviceListener.BeginReceive(UdpReceiverCallback, null);
        }

        /// <summary>
        /// Multicasts a Hello by default, or a Bye when isHello is false, from LocalIp at
        /// WsDiscoveryPort to the group on the same port. Any error is logged, not thrown, so
        /// callers get no signal of failure.
        /// </summary>
        public static void SendHelloByeMessage(bool isHello = true)
        {
            var localIpEndpoint = new IPEndPoint(IPAddress.Parse(Plugin.Instance.LocalIp), WsDiscoveryPort);
            try
            {
                string outString = CreateHelloByeMessage(isHello);

                using (var client = new UdpClient())
                {
                    client.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                    client.ExclusiveAddressUse = false;
                    client.Client.Bind(localIpEndpoint);
                    client.Connect(IPAddress.Parse("239.255.255.250"), WsDiscoveryPort);
                    client.Send(Encoding.UTF8.GetBytes(outString), Encoding.UTF8.GetByteCount(outString));
                }

                Plugin.Log.Debug(isHello ? "Hello sent" : "Bye sent");
            }
            catch (Exception ex)
            {
                Plugin.Log.Error(ex);
            }
        }

        /// <summary>
        /// Builds the ProbeMatches envelope as text. Each reply gets a new MessageID, and RelatesTo
        /// repeats the probe's MessageID so the client can pair them. The endpoint address uses
        /// EndpointUuid, the same one sent in Hello and Bye. The configurable scopes follow the
        /// fixed ones, separated by spaces; with none configured, a trailing space is left before
        /// the closing tag.
        /// </summary>
        private string CreateResponseMessage(string relUuid)
        {
            var message = new StringBuilder();
            
            message.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n");
            message.Append(
                "<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://www.w3.org/2003/05/soap-envelope\"\n");
            message.Append(" xmlns:wsa=\"http://schemas.xmlsoap.org/ws/2004/08/addressing\"\n");
            message.Append(" xmlns:d=\"http://schemas.xmlsoap.org/ws/2005/04/discovery\"\n");
            message.Append(" xmlns:tds=\"http://www.onvif.org/ver10/device/wsdl\"\n");
            message.Append(" xmlns:tdn=\"http://www.onvif.org/ver10/network/wsdl\">\n");
            message.Append("<SOAP-ENV:Header>\n");
            message.Append($"<wsa:MessageID>{Guid.NewGuid()}</wsa:MessageID>\n");
            message.Append($"<wsa:RelatesTo>{relUuid}</wsa:RelatesTo>\n");
            message.Append("<wsa:To SOAP-ENV:mustUnderstand=\"true\">http://schemas.xmlsoap.org/ws/2004/08/addressing/role/anonymous</wsa:To>\n");
            message.Append("<wsa:Action SOAP-ENV:mustUnderstand=\"true\">http://schemas.xmlsoap.org/ws/2005/04/discovery/ProbeMatches</wsa:Action>\n");
            message.Append("<d:AppSequence SOAP-ENV:mustUnderstand=\"true\" MessageNumber=\"" + _messageCount + "\" InstanceId=\"1287607812\"></d:AppSequence>\n");
            message.Append("</SOAP-ENV:Header>\n");
            message.Append("<SOAP-ENV:Body>\n");
            message.Append("<d:ProbeMatches>\n");
            message.Append("<d:ProbeMatch>\n");
            message.Append("<wsa:EndpointReference>\n");
            message.Append($"<wsa:Address>urn:uuid:{Plugin.Instance.EndpointUuid}</wsa:Address>\n");
            message.Append("</wsa:EndpointReference>\n");
            message.Append("<d:Types>tdn:NetworkVideoTransmitter tds:Device</d:Types>\n");
            message.Append($"<d:Scopes>onvif://www.onvif.org/Profile/S onvif://www.onvif.org/Profile/Streaming onvif://www.onvif.org/type/video_encoder onvif://www.onvif.org/type/basic onvif://www.onvif.org/type/ptz onvif://www.onvif.org/hardware/VxConnect {string.Join(" ", Plugin.Instance.ConfigurableScopes.ToArray())}</d:Scopes>\n");
            message.Append($"<d:XAddrs>{Plugin.Instance.DeviceAddress}</d:XAddrs>\n");
            message.Append("<d:MetadataVersion>1</d:MetadataVersion>\n");
            message.Append("</d:ProbeMatch>\n");
            message.Append("</d:ProbeMatches>\n");
            message.Append("</SOAP-ENV:Body>\n");
            message.Append("</SOAP-ENV:Envelope>");

            return message.ToString();
        }

        /// <summary>
        /// Shares the header layout with the probe reply but has no RelatesTo, and its
        /// MessageNumber is always "1". The operation name sets both the Action suffix and the body
        /// element, d:Hello or d:Bye. A Bye carries only the endpoint reference. Types, Scopes,
        /// XAddrs and MetadataVersion go only into a Hello.
        /// </summary>
        private static string CreateHelloByeMessage(bool isHello)
        {
            string operation = isHello ? "Hello" : "Bye";
            var message = new StringBuilder();
            message.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n");
            message.Append(
                "<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://www.w3.org/2003/05/soap-envelope\"\n");
            message.Append(" xmlns:wsa=\"http://schemas.xmlsoap.org/ws/2004/08/addressing\"\n");
            message.Append(" xmlns:d=\"http://schemas.xmlsoap.org/ws/2005/04/discovery\"\n");
            message.Append(" xmlns:tds=\"http://www.onvif.org/ver10/device/wsdl\"\n");
            message.Append(" xmlns:tdn=\"http://www.onvif.org/ver10/network/wsdl\">\n");
            message.Append("<SOAP-ENV:Header>\n");
            message.Append($"<wsa:MessageID>{Guid.NewGuid()}</wsa:MessageID>\n");
            message.Append("<wsa:To SOAP-ENV:mustUnderstand=\"true\">http://schemas.xmlsoap.org/ws/2004/08/addressing/role/anonymous</wsa:To>\n");
            message.Append($"<wsa:Action SOAP-ENV:mustUnderstand=\"true\">http://schemas.xmlsoap.org/ws/2005/04/discovery/{operation}</wsa:Action>\n");
            message.Append("<d:AppSequence SOAP-ENV:mustUnderstand=\"true\" MessageNumber=\"1\" InstanceId=\"1287607812\"></d:AppSequence>\n");
            message.Append("</SOAP-ENV:Header>\n");
            message.Append("<SOAP-ENV:Body>\n");
            message.Append($"<d:{operation}>\n");
            message.Append("<wsa:EndpointReference>\n");
            message.Append($"<wsa:Address>urn:uuid:{Plugin.Instance.EndpointUuid}</wsa:Address>\n");
            message.Append("</wsa:EndpointReference>\n");
            if (isHello)
            {
                message.Append("<d:Types>tdn:NetworkVideoTransmitter tds:Device</d:Types>\n");
                message.Append($"<d:Scopes>onvif://www.onvif.org/Profile/S onvif://www.onvif.org/Profile/Streaming onvif://www.onvif.org/type/video_encoder onvif://www.onvif.org/type/basic onvif://www.onvif.org/type/ptz onvif://www.onvif.org/hardware/VxConnect {string.Join(" ", Plugin.Instance.ConfigurableScopes.ToArray())}</d:Scopes>\n");
                message.Append($"<d:XAddrs>{Plugin.Instance.DeviceAddress}</d:XAddrs>\n");
                message.Append("<d:MetadataVersion>1</d:MetadataVersion>\n");
            }
            message.Append($"</d:{operation}>\n");
            message.Append("</SOAP-ENV:Body>\n");
            message.Append("</SOAP-ENV:Envelope>");

            return message.ToString();
        }

        /// <summary>
        /// Creates a push subscription whose lifetime comes from InitialTerminationTime. The Id
        /// placed at the end of the returned address is what Unsubscribe, Renew, PullMessages and
        /// Seek compare with the last segment of the request address.
        /// </summary>
        public SubscribeResponse1 Subscribe(SubscribeRequest request)
        {

            var ts = TimeSpan.FromMinutes(5);
            if (!string.IsNullOrEmpty(request.Subscribe.InitialTerminationTime))
            {
                try
                {
                    // First read as an xs:duration, so "PT10M" gives 10 minutes. If that fails,
                    // the value is read as an absolute UTC time minus now: 12:30Z when it is
                    // 12:00Z gives 30 minutes. If both fail, the 5-minute default stays.
                    ts = XmlConvert.ToTimeSpan(request.Subscribe.InitialTerminationTime);
                }
                catch (Exception)
                {
                    try
                    {
                        ts =
                            XmlConvert.ToDateTime(request.Subscribe.InitialTerminationTime, XmlDateTimeSerializationMode.Utc)
                                .Subtract(DateTime.UtcNow);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // Zero or negative lifetimes are refused, such as a past end time, "PT0S" or a
            // negative duration.
            if (ts.Ticks < 1)
            {
                throw new FaultException(
                    new FaultReason("Receiver"),
                    new FaultCode("UnableToCreatePullPointFault", @"http://docs.oasis-open.org/wsn/b-2"),
                    MethodBase.GetCurrentMethod().Name);
            }

            var newSubscription = new OnvifSubscriber(request.Subscribe.Filter, ts, request.Subscribe.ConsumerReference);

            var response = new SubscribeResponse1
            {
                SubscribeResponse = new SubscribeResponse
                {
                    CurrentTimeSpecified = true,
                    TerminationTime = newSubscription.TimeoutUtc,
                    CurrentTime = newSubscription.LastPullTimeUtc,
                    TerminationTimeSpecified = true,
                    SubscriptionReference = new EndpointReferenceType
                    {
                        Address = new AttributedURIType
                        {
                            Value = EventServiceAddress + "/" + newSubscription.Id
                        },
                        ReferenceParameters = new ReferenceParametersType()
                    }
                }
            };

            return response;
        }

        /// <summary>
        /// Prefers the transport Via address and falls back to the To header. The last path segment
        /// must equal the subscriber Id exactly as a string; for ".../events/abc" that is "abc". An
        /// unknown Id gives a ResourceUnknown fault.
        /// </summary>
        public UnsubscribeResponse1 Unsubscribe(UnsubscribeRequest request)
        {
            var uri = OperationContext.Current.IncomingMessageProperties.Via ?? OperationContext.Current.IncomingMessageHeaders.To;

            var guid = uri.Segments.Last();
            var sub = OnvifSubscriptionManager.Subscribers.Find(x => x.Id.ToString() == guid);

            if (sub == null)
            {
                throw new FaultException<ResourceUnknownFaultType>(new ResourceUnknownFaultType());
            }

            _subscriptionManager.RemoveSubscription(sub);

            return new UnsubscribeResponse1
            {
                UnsubscribeResponse = new UnsubscribeResponse()
            };
        }


        /// <summary>
        /// Reads no value from the request and just calls Renew on the subscriber found by address.
        /// The reported TerminationTime is the subscriber's timeout after that renewal.
        /// </summary>
        public RenewResponse1 Renew(RenewRequest request)
        {
            var response = new RenewResponse1();
            var uri = OperationContext.Current.IncomingMessageProperties.Via ?? OperationContext.Current.IncomingMessageHeaders.To;

            var guid = uri.Segments.Last();
            var sub = OnvifSubscriptionManager.Subscribers.Find(x => x.Id.ToString() == guid);
            if (sub == null)
            {
                // The ResourceUnknown fault here carries a wsrf-bf2 Timestamp element holding the
                // current UTC time in the sortable "s" format, which has no zone suffix.
                var type = new ResourceUnknownFaultType();
                var xmlDoc = new XmlDocument();
                var node = xmlDoc.CreateElement("wsrf-bf2", "Timestamp",
                    "http://docs.oasis-open.org/wsrf/bf-2");
                node.InnerXml = DateTime.UtcNow.ToString("s");
                xmlDoc.AppendChild(node);

                type.Nodes = new XmlNode[1];
                type.Nodes[0] = xmlDoc.DocumentElement;

                throw new FaultException<ResourceUnknownFaultType>(type);
            }

            sub.Renew();
            response.RenewResponse = new RenewResponse();

            response.RenewResponse.CurrentTime = DateTime.UtcNow;
            response.RenewResponse.CurrentTimeSpecified = true;
            response.RenewResponse.TerminationTime = sub.TimeoutUtc;

            return response;
        }

        /// <summary>
        /// The pull point limit is checked before anything else, so a full manager refuses even a
        /// valid request. The lifetime is then parsed exactly as in Subscribe.
        /// </summary>
        public CreatePullPointSubscriptionResponse CreatePullPointSubscription(
            CreatePullPointSubscriptionRequest request)
        {
            if (_subscriptionManager.CurrentPullPoints >= _subscriptionManager.MaxPullPoints)
            {
                throw new FaultException(
                    new FaultReason("Receiver"),
                    new FaultCode("UnableToCreatePullPointFault", @"http://docs.oasis-open.org/wsn/b-2"),
                    MethodBase.GetCurrentMethod().Name);
            }

            var ts = TimeSpan.FromMinutes(5);
            if (!string.IsNullOrEmpty(request.InitialTerminationTime))
            {
                try
                {
                    ts = XmlConvert.ToTimeSpan(request.InitialTerminationTime);
                }
                catch (Exception)
                {
                    try
                    {
                        ts =
                            XmlConvert.ToDateTime(request.InitialTerminationTime, XmlDateTimeSerializationMode.Utc)
                                .Subtract(DateTime.UtcNow);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            if (ts.Ticks < 1)
            {
                throw new FaultException(
                    new FaultReason("Receiver"),
                    new FaultCode("UnableToCreatePullPointFault", @"http://docs.oasis-open.org/wsn/b-2"),
                    MethodBase.GetCurrentMethod().Name);
            }

            // A null consumer reference gives a pull subscriber rather than a push one.
            var newSubscription = new OnvifSubscriber(request.Filter, ts, null);

            var response = new CreatePullPointSubscriptionResponse()
            {
                SubscriptionReference = new EndpointReferenceType()
                {
                    Address = new AttributedURIType()
                    {
                        Value = EventServiceAddress + "/" + newSubscription.Id
                    }
                },

                TerminationTime = newSubscription.TimeoutUtc,
                CurrentTime = newSubscription.LastPullTimeUtc
            };

            // Called after the response is built, so the buffer event is added only once creation
            // has succeeded.
            newSubscription.AddBufferEvent();

            return response;

        }

        /// <summary>
        /// Each pull renews the subscription first, so a client that keeps pulling keeps it alive.
        /// An unknown address here gives an invalid-argument error rather than ResourceUnknown.
        /// </summary>
        public PullMessagesResponse PullMessages(PullMessagesRequest request)
        {
            #region guid from address
            var uri = OperationContext.Current.IncomingMessageProperties.Via ?? OperationContext.Current.IncomingMessageHeaders.To;

            var guid = uri.Segments.Last();
            var sub = OnvifSubscriptionManager.Subscribers.Find(x => x.Id.ToString() == guid);
            if (sub == null)
            {
                throw new OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name);
            }
            sub.Renew();
            #endregion


            var response = new PullMessagesResponse();
            response.CurrentTime = DateTime.UtcNow;
            response.TerminationTime = sub.TimeoutUtc;

            // With no stored events, or none returned, NotificationMessage stays null, and the
            // response carries only the times.
            if (sub.EventStorage.Count <= 0)
            {
                return response;
            }

            // MessageLimit from the request is passed on to GetEvents, so the number of messages
            // copied below is whatever GetEvents returns.
            List<NotificationMessageHolderType> events = _subscriptionManager.GetEvents(sub, request.MessageLimit, false);
            

            if (events.Count <= 0)
            {
                return response;
            }

            response.NotificationMessage = new NotificationMessageHolderType[events.Count];
            for (int i = 0; i < events.Count; i++)
            {
                response.NotificationMessage[i] = events[i];
            }

            return response;
        }

        /// <summary>
        /// Reports an open topic set, one filter dialect, two topic expression dialects and the
        /// schema and topic namespace locations. The topic set itself is built from
        /// TopicSetStrings.
        /// </summary>
        public GetEventPropertiesResponse GetEventProperties(GetEventPropertiesRequest request)
        {
            var response = new GetEventPropertiesResponse()
            {
                FixedTopicSet = false,
                MessageContentFilterDialect = new[]
                {
                    @"http://www.onvif.org/ver10/tev/messageContentFilter/ItemFilter",
                },

                MessageContentSchemaLocation = new[]
                {
                    "http://www.onvif.org/onvif/ver10/schema/onvif.xsd"
                },

                TopicExpressionDialect = new[]
                {
                    "http://docs.oasis-open.org/wsn/t-1/TopicExpression/Concrete",
                    "http://www.onvif.org/ver10/tev/topicExpression/ConcreteSet"
                },

                TopicNamespaceLocation = new[]
                {
                    "http://www.onvif.org/onvif/ver10/topics/topicns.xml"
                },

                TopicSet = new TopicSetType()
                {
                    Any = new XmlElement[TopicSetStrings.Count]
                }
            };

            for (var i = 0; i < TopicSetStrings.Count; i++)
            {
                // Each template gets its own document after DefaultNs is put in for {0}. A
                // template that does not parse throws XmlException out of this call.
                var nsDoc = new XmlDocument();
                nsDoc.LoadXml(string.Format(TopicSetStrings[i], DefaultNs));
                response.TopicSet.Any[i] = nsDoc.DocumentElement;
            }

            return response;
        }

        /// <summary>
        /// Synchronization points are not supported; this always throws with the method name.
        /// </summary>
        public void SetSynchronizationPoint()
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Current-message requests are refused in the same way.
        /// </summary>
        public GetCurrentMessageResponse1 GetCurrentMessage(GetCurrentMessageRequest request)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Moves the subscription's pull position to the requested UTC time and stores the
        /// reverse-order flag. A seek to before BufferStartUtc adds a buffer event, as
        /// CreatePullPointSubscription does for a new pull point.
        /// </summary>
        public SeekResponse Seek(SeekRequest request)
        {
            var uri = OperationContext.Current.IncomingMessageProperties.Via ?? OperationContext.Current.IncomingMessageHeaders.To;

            var guid = uri.Segments.Last();
            var sub = OnvifSubscriptionManager.Subscribers.Find(x => x.Id.ToString() == guid);
            if (sub == null)
            {
                throw new OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name);
            }

            sub.LastPullTimeUtc = request.UtcTime;
            sub.UseReverseOrder = request.Reverse;
            if (request.UtcTime < sub.BufferStartUtc)
            {
                sub.AddBufferEvent();
            }

            return new SeekResponse();
        }

        /// <summary>
        /// Each value has its Specified flag set to true, so all of them are written into the
        /// response. The MaxPullPoints of 20 shown here is a constant. CreatePullPointSubscription
        /// enforces _subscriptionManager.MaxPullPoints instead.
        /// </summary>
        Event.Capabilities EventPortType.GetServiceCapabilities()
        {
            return new Event.Capabilities()
            {
                MaxNotificationProducers = 20,
                MaxPullPoints = 20,
                PersistentNotificationStorage = true,
                WSPausableSubscriptionManagerInterfaceSupport = false,
                WSPullPointSupport = true,
                WSSubscriptionPolicySupport = true,
                MaxNotificationProducersSpecified = true,
                MaxPullPointsSpecified = true,
                PersistentNotificationStorageSpecified = true,
                WSPausableSubscriptionManagerInterfaceSupportSpecified = true,
                WSPullPointSupportSpecified = true,
                WSSubscriptionPolicySupportSpecified = true,
            };
        }
    }
}
