// ONVIF event service (tev) and WS-BaseNotification (wsnt, wstop, wsa) messages and types: only the members the service code uses.
namespace Onvif.Event
{
    using System.Linq;
    using System.ServiceModel;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using N = Onvif.OnvifNamespaces;

    #region Event service types (tev)
    /// <summary>
    /// Each capability is an XML attribute paired with an XmlIgnore Specified flag. XmlSerializer
    /// writes the attribute only while its flag is true, and it sets the flag when a read request
    /// contains the attribute. A value left without its flag is therefore omitted rather than sent
    /// as false or 0.
    /// </summary>
    [XmlType(Namespace = N.Tev)]
    public class Capabilities
    {
        [XmlAttribute] public bool WSSubscriptionPolicySupport;
        [XmlIgnore] public bool WSSubscriptionPolicySupportSpecified;
        [XmlAttribute] public bool WSPullPointSupport;
        [XmlIgnore] public bool WSPullPointSupportSpecified;
        [XmlAttribute] public bool WSPausableSubscriptionManagerInterfaceSupport;
        [XmlIgnore] public bool WSPausableSubscriptionManagerInterfaceSupportSpecified;
        /// <summary>
        /// The counts are ints, so they are sent only when MaxNotificationProducersSpecified or
        /// MaxPullPointsSpecified is true; 0 with its flag set is written as 0.
        /// </summary>
        [XmlAttribute] public int MaxNotificationProducers;
        [XmlIgnore] public bool MaxNotificationProducersSpecified;
        [XmlAttribute] public int MaxPullPoints;
        [XmlIgnore] public bool MaxPullPointsSpecified;
        [XmlAttribute] public bool PersistentNotificationStorage;
        [XmlIgnore] public bool PersistentNotificationStorageSpecified;
    }
    #endregion

    #region WS-Addressing and WS-BaseNotification types
    /// <summary>
    /// WS-Addressing endpoint reference: the subscription or producer URI goes in Address, and a
    /// null member is left out of the XML.
    /// </summary>
    [XmlType(Namespace = N.Wsa)]
    public class EndpointReferenceType
    {
        public AttributedURIType Address;
        /// <summary>
        /// This type has no members, so a non-null value writes an empty ReferenceParameters
        /// element, and any parameters in incoming XML are not kept.
        /// </summary>
        public ReferenceParametersType ReferenceParameters;
    }

    [XmlType(Namespace = N.Wsa)]
    public class AttributedURIType
    {
        /// <summary>
        /// The URI is the element's text content, not a child element or attribute.
        /// </summary>
        [XmlText(DataType = "anyURI")] public string Value;
    }

    [XmlType(Namespace = N.Wsa)]
    public class ReferenceParametersType { }

    [XmlType(Namespace = N.Wsnt)]
    public class FilterType
    {
        /// <summary>
        /// Filter children stay as raw XmlElements, so each topic or content expression in a
        /// request arrives unparsed and the service code must read it itself.
        /// </summary>
        [XmlAnyElement] public XmlElement[] Any;
    }

    [XmlType(Namespace = N.Wsnt)]
    public class TopicExpressionType
    {
        /// <summary>
        /// With both XmlText and XmlAnyElement on the field, text content and child elements are
        /// collected in document order into this one array. A topic written as plain text therefore
        /// arrives as an XmlText node.
        /// </summary>
        [XmlText] [XmlAnyElement] public XmlNode[] Any;
        [XmlAttribute(DataType = "anyURI")] public string Dialect;
        // Declares the tns1 prefix the topic text uses.
        [XmlNamespaceDeclarations] public XmlSerializerNamespaces Xmlns = new XmlSerializerNamespaces(new[] { new XmlQualifiedName("tns1", "http://www.onvif.org/ver10/topics") });
    }

    /// <summary>
    /// One notification: the subscription and producer it belongs to, the topic it was raised on,
    /// and its payload. Null members are omitted.
    /// </summary>
    [XmlType(Namespace = N.Wsnt)]
    public class NotificationMessageHolderType
    {
        public EndpointReferenceType SubscriptionReference;
        public TopicExpressionType Topic;
        public EndpointReferenceType ProducerReference;
        public MessageType Message;
    }

    /// <summary>The wsnt:Message element; it holds the tt:Message.</summary>
    [XmlType(Namespace = N.Wsnt)]
    public class MessageType
    {
        /// <summary>
        /// Initialised so that a new MessageType always has a tt:Message ready to fill; setting it
        /// to null drops the element.
        /// </summary>
        [XmlElement("Message", Namespace = N.Tt)] public MessageData Message = new MessageData();
    }

    /// <summary>The tt:Message of a notification.</summary>
    [XmlType(AnonymousType = true, Namespace = N.Tt)]
    public class MessageData
    {
        /// <summary>
        /// Source and Data are separate containers of name/value SimpleItems, each written as its
        /// own element.
        /// </summary>
        [XmlElement("Source")] public Source SourceItems;
        [XmlElement("Data")] public Data DataItems;
        /// <summary>
        /// UtcTime has no Specified flag, so it is always written; an unset field goes out as
        /// DateTime.MinValue.
        /// </summary>
        [XmlAttribute] public System.DateTime UtcTime;
        [XmlAttribute] public string PropertyOperation;
    }

    [XmlType(Namespace = N.Tt)]
    public class Source
    {
        /// <summary>
        /// Items are repeated SimpleItem children with no extra wrapper. A non-null Source with a
        /// null array writes an empty Source element.
        /// </summary>
        [XmlElement("SimpleItem")] public SimpleItem[] Items;
    }

    [XmlType(Namespace = N.Tt)]
    public class Data
    {
        [XmlElement("SimpleItem")] public SimpleItem[] Items;
    }

    [XmlType(AnonymousType = true, Namespace = N.Tt)]
    public class SimpleItem
    {
        /// <summary>
        /// Both parts are attributes; a null Value drops that attribute from the item.
        /// </summary>
        [XmlAttribute] public string Name;
        [XmlAttribute] public string Value;
    }

    [XmlType(Namespace = N.Wstop)]
    public class TopicSetType : Onvif.Device.ExtensibleDocumented
    {
        /// <summary>
        /// The topic tree's top-level elements are held raw and written as is under wstop:TopicSet.
        /// </summary>
        [XmlAnyElement] public XmlElement[] Any;
    }

    [XmlType(AnonymousType = true, Namespace = N.Wsnt)]
    public class Notify
    {
        /// <summary>
        /// Each message becomes a repeated NotificationMessage element directly under Notify.
        /// </summary>
        [XmlElement("NotificationMessage")] public NotificationMessageHolderType[] NotificationMessage;
    }

    [XmlType(AnonymousType = true, Namespace = N.Wsnt)]
    public class Subscribe
    {
        public EndpointReferenceType ConsumerReference;
        public FilterType Filter;
        /// <summary>
        /// IsNullable makes a null value go out as an empty element marked xsi:nil instead of being
        /// omitted.
        /// </summary>
        [XmlElement(IsNullable = true)] public string InitialTerminationTime;
    }

    [XmlType(AnonymousType = true, Namespace = N.Wsnt)]
    public class SubscribeResponse
    {
        public EndpointReferenceType SubscriptionReference;
        public System.DateTime CurrentTime;
        /// <summary>
        /// CurrentTime and TerminationTime are written only when their Specified flags are set.
        /// </summary>
        [XmlIgnore] public bool CurrentTimeSpecified;
        public System.DateTime TerminationTime;
        [XmlIgnore] public bool TerminationTimeSpecified;
    }

    [XmlType(AnonymousType = true, Namespace = N.Wsnt)]
    public class Renew
    {
        /// <summary>
        /// Kept as text rather than DateTime, so either an absolute time or a duration such as
        /// PT60S can be read; the service code must parse it.
        /// </summary>
        public string TerminationTime;
    }

    [XmlType(AnonymousType = true, Namespace = N.Wsnt)]
    public class RenewResponse
    {
        /// <summary>
        /// TerminationTime has no Specified flag and is always written; CurrentTime is written only
        /// while CurrentTimeSpecified is true.
        /// </summary>
        public System.DateTime TerminationTime;
        public System.DateTime CurrentTime;
        [XmlIgnore] public bool CurrentTimeSpecified;
    }

    /// <summary>
    /// Unsubscribe and its response have no members; each is an empty element whose presence is the
    /// whole message.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = N.Wsnt)]
    public class Unsubscribe { }

    [XmlType(AnonymousType = true, Namespace = N.Wsnt)]
    public class UnsubscribeResponse { }
    #endregion

    #region Messages
    // Mono's XmlSerializer message formatter takes a body part's namespace from its XmlElement (else the wrapper's), so parts
    // outside the wrapper namespace name it there too.
    [MessageContract(WrapperName = "CreatePullPointSubscription", WrapperNamespace = N.Tev, IsWrapped = true)]
    public class CreatePullPointSubscriptionRequest
    {
        /// <summary>
        /// Order fixes the body sequence inside the tev wrapper: Filter first, then
        /// InitialTerminationTime.
        /// </summary>
        [MessageBodyMember(Namespace = N.Tev, Order = 0)] public FilterType Filter;
        [MessageBodyMember(Namespace = N.Tev, Order = 1)] [XmlElement(IsNullable = true)] public string InitialTerminationTime;
    }

    [MessageContract(WrapperName = "CreatePullPointSubscriptionResponse", WrapperNamespace = N.Tev, IsWrapped = true)]
    public class CreatePullPointSubscriptionResponse
    {
        /// <summary>
        /// SubscriptionReference stays in tev, the wrapper namespace, while the two times are in
        /// wsnt. Neither time has a Specified flag, so both are always written.
        /// </summary>
        [MessageBodyMember(Namespace = N.Tev, Order = 0)] public EndpointReferenceType SubscriptionReference;
        [MessageBodyMember(Namespace = N.Wsnt, Order = 1)] [XmlElement(Namespace = N.Wsnt)] public System.DateTime CurrentTime;
        [MessageBodyMember(Namespace = N.Wsnt, Order = 2)] [XmlElement(Namespace = N.Wsnt)] public System.DateTime TerminationTime;
    }

    [MessageContract(WrapperName = "GetEventProperties", WrapperNamespace = N.Tev, IsWrapped = true)]
    public class GetEventPropertiesRequest { }

    [MessageContract(WrapperName = "GetEventPropertiesResponse", WrapperNamespace = N.Tev, IsWrapped = true)]
    public class GetEventPropertiesResponse
    {
        /// <summary>
        /// Each string array writes one repeated element per item with no container; a null array
        /// writes none.
        /// </summary>
        [MessageBodyMember(Namespace = N.Tev, Order = 0)] [XmlElement("TopicNamespaceLocation", DataType = "anyURI")] public string[] TopicNamespaceLocation;
        /// <summary>
        /// FixedTopicSet is a plain bool, so it is always sent, as false when never set.
        /// </summary>
        [MessageBodyMember(Namespace = N.Wsnt, Order = 1)] [XmlElement(Namespace = N.Wsnt)] public bool FixedTopicSet;
        [MessageBodyMember(Namespace = N.Wstop, Order = 2)] [XmlElement(Namespace = N.Wstop)] public TopicSetType TopicSet;
        [MessageBodyMember(Namespace = N.Wsnt, Order = 3)] [XmlElement("TopicExpressionDialect", Namespace = N.Wsnt, DataType = "anyURI")] public string[] TopicExpressionDialect;
        [MessageBodyMember(Namespace = N.Tev, Order = 4)] [XmlElement("MessageContentFilterDialect", DataType = "anyURI")] public string[] MessageContentFilterDialect;
        [MessageBodyMember(Namespace = N.Tev, Order = 5)] [XmlElement("MessageContentSchemaLocation", DataType = "anyURI")] public string[] MessageContentSchemaLocation;
    }

    [MessageContract(WrapperName = "PullMessages", WrapperNamespace = N.Tev, IsWrapped = true)]
    public class PullMessagesRequest
    {
        /// <summary>
        /// Timeout is kept as xs:duration text, for example PT10S, not as a TimeSpan, so the
        /// service code must parse it.
        /// </summary>
        [MessageBodyMember(Namespace = N.Tev, Order = 0)] [XmlElement(DataType = "duration")] public string Timeout;
        [MessageBodyMember(Namespace = N.Tev, Order = 1)] public int MessageLimit;
    }

    [MessageContract(WrapperName = "PullMessagesResponse", WrapperNamespace = N.Tev, IsWrapped = true)]
    public class PullMessagesResponse
    {
        [MessageBodyMember(Namespace = N.Tev, Order = 0)] public System.DateTime CurrentTime;
        [MessageBodyMember(Namespace = N.Tev, Order = 1)] public System.DateTime TerminationTime;
        /// <summary>
        /// Notifications follow the two times as repeated wsnt:NotificationMessage elements; a null
        /// or empty array gives a reply that holds only the times.
        /// </summary>
        [MessageBodyMember(Namespace = N.Wsnt, Order = 2)] [XmlElement("NotificationMessage", Namespace = N.Wsnt)] public NotificationMessageHolderType[] NotificationMessage;
    }

    [MessageContract(WrapperName = "Seek", WrapperNamespace = N.Tev, IsWrapped = true)]
    public class SeekRequest
    {
        [MessageBodyMember(Namespace = N.Tev, Order = 0)] public System.DateTime UtcTime;
        [MessageBodyMember(Namespace = N.Tev, Order = 1)] public bool Reverse;
    }

    [MessageContract(WrapperName = "SeekResponse", WrapperNamespace = N.Tev, IsWrapped = true)]
    public class SeekResponse { }

    /// <summary>
    /// Unwrapped: the body's top element is the wsnt:Subscribe member itself, with no operation
    /// wrapper. The same holds for each unwrapped message below.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class SubscribeRequest
    {
        [MessageBodyMember(Namespace = N.Wsnt, Order = 0)] [XmlElement(Namespace = N.Wsnt)] public Subscribe Subscribe;
    }

    [MessageContract(IsWrapped = false)]
    public class SubscribeResponse1
    {
        [MessageBodyMember(Namespace = N.Wsnt, Order = 0)] [XmlElement(Namespace = N.Wsnt)] public SubscribeResponse SubscribeResponse;
    }

    [MessageContract(IsWrapped = false)]
    public class RenewRequest
    {
        [MessageBodyMember(Namespace = N.Wsnt, Order = 0)] [XmlElement(Namespace = N.Wsnt)] public Renew Renew;
    }

    [MessageContract(IsWrapped = false)]
    public class RenewResponse1
    {
        [MessageBodyMember(Namespace = N.Wsnt, Order = 0)] [XmlElement(Namespace = N.Wsnt)] public RenewResponse RenewResponse;
    }

    [MessageContract(IsWrapped = false)]
    public class UnsubscribeRequest
    {
        [MessageBodyMember(Namespace = N.Wsnt, Order = 0)] [XmlElement(Namespace = N.Wsnt)] public Unsubscribe Unsubscribe;
    }

    [MessageContract(IsWrapped = false)]
    public class UnsubscribeResponse1
    {
        [MessageBodyMember(Namespace = N.Wsnt, Order = 0)] [XmlElement(Namespace = N.Wsnt)] public UnsubscribeResponse UnsubscribeResponse;
    }

    [MessageContract(IsWrapped = false)]
    public class Notify1
    {
        [MessageBodyMember(Namespace = N.Wsnt, Order = 0)] [XmlElement(Namespace = N.Wsnt)] public Notify Notify;
    }
    #endregion

    #region Faults
    /// <summary>wsrf-r:ResourceUnknownFault; its detail is written as the nodes it holds.</summary>
    [XmlRoot("ResourceUnknownFault", Namespace = N.Wsrf)]
    public class ResourceUnknownFaultType : IXmlSerializable
    {
        /// <summary>
        /// Child nodes of the fault detail, without the ResourceUnknownFault element itself.
        /// </summary>
        public XmlNode[] Nodes;

        /// <summary>
        /// No schema is supplied; returning null is the usual IXmlSerializable answer.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            var doc = new XmlDocument();
            // ReadNode reads the element the reader is on, with its whole subtree, and moves the
            // reader past it. The cast requires the reader to be on an element.
            var root = (XmlElement)doc.ReadNode(reader);
            // Only the children are kept, copied into an array, so WriteXml can write them back
            // inside the element that XmlSerializer writes from XmlRoot.
            Nodes = root.ChildNodes.Cast<XmlNode>().ToArray();
        }

        public void WriteXml(XmlWriter writer)
        {
            // A null Nodes writes an empty ResourceUnknownFault element.
            if (Nodes == null) return;
            foreach (var node in Nodes)
            {
                // WriteTo writes each node with its subtree, so reading and then writing
                // reproduces the original children.
                node.WriteTo(writer);
            }
        }
    }

    /// <summary>
    /// These fault types have no members, so an instance of any of them carries no detail data.
    /// </summary>
    public class InvalidFilterFaultType { }
    public class InvalidMessageContentExpressionFaultType { }
    public class InvalidProducerPropertiesExpressionFaultType { }
    public class InvalidTopicExpressionFaultType { }
    public class MultipleTopicsSpecifiedFaultType { }
    public class NoCurrentMessageOnTopicFaultType { }
    public class NotifyMessageNotSupportedFaultType { }
    public class PauseFailedFaultType { }
    public class ResumeFailedFaultType { }
    public class SubscribeCreationFailedFaultType { }
    public class TopicExpressionDialectUnknownFaultType { }
    public class TopicNotSupportedFaultType { }
    public class UnableToCreatePullPointFaultType { }
    public class UnableToDestroyPullPointFaultType { }
    public class UnableToDestroySubscriptionFaultType { }
    public class UnableToGetMessagesFaultType { }
    public class UnacceptableInitialTerminationTimeFaultType { }
    public class UnacceptableTerminationTimeFaultType { }
    public class UnrecognizedPolicyRequestFaultType { }
    public class UnsupportedPolicyRequestFaultType { }
    #endregion

    #region Types of the operations the service does not support
    /// <summary>
    /// Message types without members; an instance holds no request or reply data.
    /// </summary>
    public class CreatePullPointRequest { }
    public class CreatePullPointResponse1 { }
    public class DestroyPullPointRequest { }
    public class DestroyPullPointResponse1 { }
    public class GetCurrentMessageRequest { }
    public class GetCurrentMessageResponse1 { }
    public class GetMessagesRequest { }
    public class GetMessagesResponse1 { }
    public class PauseSubscriptionRequest { }
    public class PauseSubscriptionResponse1 { }
    public class ResumeSubscriptionRequest { }
    public class ResumeSubscriptionResponse1 { }
    #endregion
}
