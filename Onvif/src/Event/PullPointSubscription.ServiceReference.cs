// ONVIF event pull-point subscription and WS-BaseNotification subscription manager contracts.
namespace Onvif.Event
{
    using System.ServiceModel;
    using Onvif.Behaviors;

    /// <summary>
    /// Pull-point contract under the ONVIF events WSDL namespace. XmlSerializerFormat makes WCF use
    /// XmlSerializer for the message types, so their Xml attributes decide the wire format.
    /// </summary>
    [ServiceContract(Namespace = "http://www.onvif.org/ver10/events/wsdl", ConfigurationName = "PullPointSubscription")]
    [XmlSerializerFormat]
    [OnvifSecurityContractBehavior]
    public interface PullPointSubscription
    {
        /// <summary>
        /// WCF dispatches an incoming message to this method by matching its Action header to this
        /// URI, and it stamps replies with the ReplyAction URI.
        /// </summary>
        [OperationContract(Action = "http://www.onvif.org/ver10/events/wsdl/PullPointSubscription/PullMessagesRequest", ReplyAction = "http://www.onvif.org/ver10/events/wsdl/PullPointSubscription/PullMessagesResponse")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("PullMessages", "http://www.onvif.org/ver10/events/wsdl", 3)]
        PullMessagesResponse PullMessages(PullMessagesRequest request);

        [OperationContract(Action = "http://www.onvif.org/ver10/events/wsdl/PullPointSubscription/SeekRequest", ReplyAction = "http://www.onvif.org/ver10/events/wsdl/PullPointSubscription/SeekResponse")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("Seek", "http://www.onvif.org/ver10/events/wsdl", 3)]
        SeekResponse Seek(SeekRequest request);

        /// <summary>
        /// The operation has no parameters and no return value, so WCF still sends empty
        /// SetSynchronizationPoint and SetSynchronizationPointResponse wrapper elements.
        /// </summary>
        [OperationContract(Action = "http://www.onvif.org/ver10/events/wsdl/PullPointSubscription/SetSynchronizationPointRequest", ReplyAction = "http://www.onvif.org/ver10/events/wsdl/PullPointSubscription/SetSynchronizationPointResponse")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("SetSynchronizationPoint", "http://www.onvif.org/ver10/events/wsdl", 3)]
        void SetSynchronizationPoint();
    }

    /// <summary>
    /// WS-BaseNotification manager contract under the bw-2 namespace; its security attributes name
    /// b-2 instead.
    /// </summary>
    [ServiceContract(Namespace = "http://docs.oasis-open.org/wsn/bw-2", ConfigurationName = "SubscriptionManager")]
    [XmlSerializerFormat]
    [OnvifSecurityContractBehavior]
    public interface SubscriptionManager
    {
        /// <summary>
        /// The FaultContract lets Renew throw FaultException&lt;ResourceUnknownFaultType&gt;. That
        /// fault is sent as ResourceUnknownFault in the wsrf r-2 namespace, with the Renew request
        /// action URI as its action.
        /// </summary>
        [OperationContract(Action = "http://docs.oasis-open.org/wsn/bw-2/SubscriptionManager/RenewRequest", ReplyAction = "http://docs.oasis-open.org/wsn/bw-2/SubscriptionManager/RenewResponse")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("Renew", "http://docs.oasis-open.org/wsn/b-2", 3)]
        [FaultContract(typeof(ResourceUnknownFaultType), Action = "http://docs.oasis-open.org/wsn/bw-2/SubscriptionManager/RenewRequest", Name = "ResourceUnknownFault", Namespace = "http://docs.oasis-open.org/wsrf/r-2")]
        RenewResponse1 Renew(RenewRequest request);

        /// <summary>
        /// Unsubscribe declares the same fault, using its own request action URI as the fault
        /// action.
        /// </summary>
        [OperationContract(Action = "http://docs.oasis-open.org/wsn/bw-2/SubscriptionManager/UnsubscribeRequest", ReplyAction = "http://docs.oasis-open.org/wsn/bw-2/SubscriptionManager/UnsubscribeResponse")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("Unsubscribe", "http://docs.oasis-open.org/wsn/b-2", 3)]
        [FaultContract(typeof(ResourceUnknownFaultType), Action = "http://docs.oasis-open.org/wsn/bw-2/SubscriptionManager/UnsubscribeRequest", Name = "ResourceUnknownFault", Namespace = "http://docs.oasis-open.org/wsrf/r-2")]
        UnsubscribeResponse1 Unsubscribe(UnsubscribeRequest request);
    }

    /// <summary>
    /// What a pull-point subscription's address answers: the pull-point operations and its manager's Renew and Unsubscribe.
    /// </summary>
    [ServiceContract(Namespace = "http://www.onvif.org/ver10/events/wsdl", ConfigurationName = "PullSubscriptionManager")]
    [XmlSerializerFormat]
    [OnvifSecurityContractBehavior]
    public interface PullSubscriptionManager : PullPointSubscription, SubscriptionManager
    {
    }
}
