// ONVIF imaging service contract (timg, ver20), in the form of the generated device and media contracts.
namespace Onvif.Imaging
{
    using System.ServiceModel;
    using Onvif.Behaviors;

    /// <summary>
    /// The contract name is IImaging, because ServiceContract sets only ConfigurationName; that
    /// name goes into any default action URI.
    /// </summary>
    [ServiceContract(Namespace = "http://www.onvif.org/ver20/imaging/wsdl", ConfigurationName = "ImagingPort")]
    [XmlSerializerFormat]
    [OnvifSecurityContractBehavior]
    public interface IImaging
    {
        /// <summary>
        /// Action "*" makes this operation the endpoint's catch-all: a message whose Action header
        /// matches no other operation is dispatched here. ReplyAction "*", here and below, tells
        /// WCF not to add a reply action.
        /// </summary>
        [OperationContract(ReplyAction = "*", Action = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("UnauthorizedAccessFault", "http://www.onvif.org/ver20/imaging/wsdl", 3)]
        void UnauthorizedAccessFault();

        /// <summary>
        /// No Action is given, so WCF builds the default one: the contract namespace followed by
        /// /IImaging/UnauthorizedAccessDigestFault.
        /// </summary>
        [OperationContract(ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("UnauthorizedAccessDigestFault", "http://www.onvif.org/ver20/imaging/wsdl", 3)]
        void UnauthorizedAccessDigestFault();

        /// <summary>
        /// MessageParameter names the reply's body element Capabilities instead of WCF's default
        /// GetServiceCapabilitiesResult. The type is this namespace's imaging Capabilities, not the
        /// event one.
        /// </summary>
        [OperationContract(Action = "http://www.onvif.org/ver20/imaging/wsdl/GetServiceCapabilities", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("GetServiceCapabilities", "http://www.onvif.org/ver20/imaging/wsdl", 3)]
        [return: MessageParameter(Name = "Capabilities")]
        Capabilities GetServiceCapabilities();

        /// <summary>
        /// Parameters become body elements named exactly as spelled, so VideoSourceToken keeps its
        /// capital V to match the timg request element.
        /// </summary>
        [OperationContract(Action = "http://www.onvif.org/ver20/imaging/wsdl/GetImagingSettings", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("GetImagingSettings", "http://www.onvif.org/ver20/imaging/wsdl", 2)]
        [return: MessageParameter(Name = "ImagingSettings")]
        ImagingSettings20 GetImagingSettings(string VideoSourceToken);

        /// <summary>
        /// The parameters are read from the VideoSourceToken, ImagingSettings and ForcePersistence
        /// body elements, in that order.
        /// </summary>
        [OperationContract(Action = "http://www.onvif.org/ver20/imaging/wsdl/SetImagingSettings", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("SetImagingSettings", "http://www.onvif.org/ver20/imaging/wsdl", 1)]
        void SetImagingSettings(string VideoSourceToken, ImagingSettings20 ImagingSettings, bool ForcePersistence);

        [OperationContract(Action = "http://www.onvif.org/ver20/imaging/wsdl/GetOptions", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("GetOptions", "http://www.onvif.org/ver20/imaging/wsdl", 2)]
        [return: MessageParameter(Name = "ImagingOptions")]
        ImagingOptions20 GetOptions(string VideoSourceToken);

        [OperationContract(Action = "http://www.onvif.org/ver20/imaging/wsdl/Move", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("Move", "http://www.onvif.org/ver20/imaging/wsdl", 1)]
        void Move(string VideoSourceToken, FocusMove Focus);

        [OperationContract(Action = "http://www.onvif.org/ver20/imaging/wsdl/GetMoveOptions", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("GetMoveOptions", "http://www.onvif.org/ver20/imaging/wsdl", 2)]
        [return: MessageParameter(Name = "MoveOptions")]
        MoveOptions20 GetMoveOptions(string VideoSourceToken);

        /// <summary>
        /// The method and security names are Stop, but the action ends in FocusStop, so clients
        /// must send the FocusStop action to reach this method.
        /// </summary>
        [OperationContract(Action = "http://www.onvif.org/ver20/imaging/wsdl/FocusStop", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("Stop", "http://www.onvif.org/ver20/imaging/wsdl", 1)]
        void Stop(string VideoSourceToken);

        [OperationContract(Action = "http://www.onvif.org/ver20/imaging/wsdl/GetStatus", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("GetStatus", "http://www.onvif.org/ver20/imaging/wsdl", 2)]
        [return: MessageParameter(Name = "Status")]
        ImagingStatus20 GetStatus(string VideoSourceToken);

        /// <summary>
        /// GetPresets takes and returns message contracts instead of plain parameters, so the
        /// GetPresets and GetPresetsResponse wrappers come from those types.
        /// </summary>
        [OperationContract(Action = "http://www.onvif.org/ver20/imaging/wsdl/GetPresets", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("GetPresets", "http://www.onvif.org/ver20/imaging/wsdl", 2)]
        GetPresetsResponse GetPresets(GetPresetsRequest request);

        [OperationContract(Action = "http://www.onvif.org/ver20/imaging/wsdl/GetCurrentPreset", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("GetCurrentPreset", "http://www.onvif.org/ver20/imaging/wsdl", 2)]
        [return: MessageParameter(Name = "Preset")]
        ImagingPreset GetCurrentPreset(string VideoSourceToken);

        /// <summary>
        /// Takes two tokens and returns nothing, so the reply is an empty wrapper element.
        /// </summary>
        [OperationContract(Action = "http://www.onvif.org/ver20/imaging/wsdl/SetCurrentPreset", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("SetCurrentPreset", "http://www.onvif.org/ver20/imaging/wsdl", 1)]
        void SetCurrentPreset(string VideoSourceToken, string PresetToken);
    }
}
