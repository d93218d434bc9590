// ONVIF PTZ service contract (tptz, ver20), in the form of the generated device and media contracts.
namespace Onvif.Ptz
{
    using System.ServiceModel;
    using Onvif.Behaviors;

    /// <summary>
    /// XmlSerializerFormat swaps DataContractSerializer for XmlSerializer, so the message types are
    /// shaped by their Xml attributes. ConfigurationName "PTZ" is the name service configuration
    /// uses for this contract, and Namespace sets the namespace of operation wrappers and default
    /// actions. Across the operations, the security attribute's third argument is 3 for the two
    /// fault operations and GetServiceCapabilities. It is 2 for every other Get operation, and 1
    /// for the Set, Remove, Goto, Create, Modify, Operate and move operations, Stop and
    /// SendAuxiliaryCommand.
    /// </summary>
    [ServiceContract(Namespace = "http://www.onvif.org/ver20/ptz/wsdl", ConfigurationName = "PTZ")]
    [XmlSerializerFormat]
    [OnvifSecurityContractBehavior]
    public interface IPTZ
    {
        /// <summary>
        /// Action "*" makes this the catch-all operation: any incoming message whose action matches
        /// no other operation is dispatched here. A contract may hold only one such operation.
        /// </summary>
        [OperationContract(ReplyAction = "*", Action = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("UnauthorizedAccessFault", "http://www.onvif.org/ver20/ptz/wsdl", 3)]
        void UnauthorizedAccessFault();

        [OperationContract(ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("UnauthorizedAccessDigestFault", "http://www.onvif.org/ver20/ptz/wsdl", 3)]
        void UnauthorizedAccessDigestFault();

        /// <summary>
        /// The return attribute names the reply's child element Capabilities inside the
        /// GetServiceCapabilitiesResponse wrapper; the type resolves to Onvif.Ptz.Capabilities, not
        /// the trt one in Onvif.Media.
        /// </summary>
        [OperationContract(Action = "http://www.onvif.org/ver20/ptz/wsdl/GetServiceCapabilities", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("GetServiceCapabilities", "http://www.onvif.org/ver20/ptz/wsdl", 3)]
        [return: MessageParameter(Name = "Capabilities")]
        Capabilities GetServiceCapabilities();

        /// <summary>
        /// A message-contract operation: the request and response classes fix the wrapper names and
        /// child order, so the body is shaped by those classes rather than by WCF's parameter
        /// defaults.
        /// </summary>
        [OperationContract(Action = "http://www.onvif.org/ver20/ptz/wsdl/GetConfigurations", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("GetConfigurations", "http://www.onvif.org/ver20/ptz/wsdl", 2)]
        GetConfigurationsResponse GetConfigurations(GetConfigurationsRequest request);

        [OperationContract(Action = "http://www.onvif.org/ver20/ptz/wsdl/GetPresets", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("GetPresets", "http://www.onvif.org/ver20/ptz/wsdl", 2)]
        GetPresetsResponse GetPresets(GetPresetsRequest request);

        [OperationContract(Action = "http://www.onvif.org/ver20/ptz/wsdl/SetPreset", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("SetPreset", "http://www.onvif.org/ver20/ptz/wsdl", 1)]
        SetPresetResponse SetPreset(SetPresetRequest request);

        /// <summary>
        /// Plain parameters are wrapped by WCF in an element named after the operation, one child
        /// per parameter in signature order, e.g. RemovePreset containing ProfileToken then
        /// PresetToken. A void method replies with an empty RemovePresetResponse, and renaming a
        /// parameter renames its element on the wire.
        /// </summary>
        [OperationContract(Action = "http://www.onvif.org/ver20/ptz/wsdl/RemovePreset", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("RemovePreset", "http://www.onvif.org/ver20/ptz/wsdl", 1)]
        void RemovePreset(string ProfileToken, string PresetToken);

        /// <summary>
        /// When the request has no Speed element, the PTZSpeed parameter arrives null.
        /// </summary>
        [OperationContract(Action = "http://www.onvif.org/ver20/ptz/wsdl/GotoPreset", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("GotoPreset", "http://www.onvif.org/ver20/ptz/wsdl", 1)]
        void GotoPreset(string ProfileToken, string PresetToken, PTZSpeed Speed);

        [OperationContract(Action = "http://www.onvif.org/ver20/ptz/wsdl/GetStatus", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("GetStatus", "http://www.onvif.org/ver20/ptz/wsdl", 2)]
        [return: MessageParameter(Name = "PTZStatus")]
        PTZStatus GetStatus(string ProfileToken);

        /// <summary>
        /// PTZConfiguration resolves to Onvif.Ptz.PTZConfiguration, whose ptzControl is never
        /// filled from XML.
        /// </summary>
        [OperationContract(Action = "http://www.onvif.org/ver20/ptz/wsdl/GetConfiguration", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("GetConfiguration", "http://www.onvif.org/ver20/ptz/wsdl", 2)]
        [return: MessageParameter(Name = "PTZConfiguration")]
        PTZConfiguration GetConfiguration(string PTZConfigurationToken);

        [OperationContract(Action = "http://www.onvif.org/ver20/ptz/wsdl/GetNodes", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("GetNodes", "http://www.onvif.org/ver20/ptz/wsdl", 2)]
        GetNodesResponse GetNodes(GetNodesRequest request);

        [OperationContract(Action = "http://www.onvif.org/ver20/ptz/wsdl/GetNode", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("GetNode", "http://www.onvif.org/ver20/ptz/wsdl", 2)]
        [return: MessageParameter(Name = "PTZNode")]
        PTZNode GetNode(string NodeToken);

        /// <summary>
        /// The configuration is rebuilt from the request, so its ignored ptzControl field arrives
        /// null and has to be looked up again before use.
        /// </summary>
        [OperationContract(Action = "http://www.onvif.org/ver20/ptz/wsdl/SetConfiguration", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("SetConfiguration", "http://www.onvif.org/ver20/ptz/wsdl", 1)]
        void SetConfiguration(PTZConfiguration PTZConfiguration, bool ForcePersistence);

        [OperationContract(Action = "http://www.onvif.org/ver20/ptz/wsdl/GetConfigurationOptions", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("GetConfigurationOptions", "http://www.onvif.org/ver20/ptz/wsdl", 2)]
        [return: MessageParameter(Name = "PTZConfigurationOptions")]
        PTZConfigurationOptions GetConfigurationOptions(string ConfigurationToken);

        [OperationContract(Action = "http://www.onvif.org/ver20/ptz/wsdl/GotoHomePosition", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("GotoHomePosition", "http://www.onvif.org/ver20/ptz/wsdl", 1)]
        void GotoHomePosition(string ProfileToken, PTZSpeed Speed);

        [OperationContract(Action = "http://www.onvif.org/ver20/ptz/wsdl/SetHomePosition", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("SetHomePosition", "http://www.onvif.org/ver20/ptz/wsdl", 1)]
        void SetHomePosition(string ProfileToken);

        /// <summary>
        /// ContinuousMove goes through a message contract, which lets Timeout carry the duration
        /// data type on its own element.
        /// </summary>
        [OperationContract(Action = "http://www.onvif.org/ver20/ptz/wsdl/ContinuousMove", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("ContinuousMove", "http://www.onvif.org/ver20/ptz/wsdl", 1)]
        ContinuousMoveResponse ContinuousMove(ContinuousMoveRequest request);

        [OperationContract(Action = "http://www.onvif.org/ver20/ptz/wsdl/RelativeMove", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("RelativeMove", "http://www.onvif.org/ver20/ptz/wsdl", 1)]
        void RelativeMove(string ProfileToken, PTZVector Translation, PTZSpeed Speed);

        /// <summary>
        /// Both the request data and the reply are plain strings; the reply is named
        /// AuxiliaryResponse.
        /// </summary>
        [OperationContract(Action = "http://www.onvif.org/ver20/ptz/wsdl/SendAuxiliaryCommand", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("SendAuxiliaryCommand", "http://www.onvif.org/ver20/ptz/wsdl", 1)]
        [return: MessageParameter(Name = "AuxiliaryResponse")]
        string SendAuxiliaryCommand(string ProfileToken, string AuxiliaryData);

        [OperationContract(Action = "http://www.onvif.org/ver20/ptz/wsdl/AbsoluteMove", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("AbsoluteMove", "http://www.onvif.org/ver20/ptz/wsdl", 1)]
        void AbsoluteMove(string ProfileToken, PTZVector Position, PTZSpeed Speed);

        /// <summary>
        /// GeoLocation has no members, so none of the Target element's content is bound.
        /// </summary>
        [OperationContract(Action = "http://www.onvif.org/ver20/ptz/wsdl/GeoMove", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("GeoMove", "http://www.onvif.org/ver20/ptz/wsdl", 1)]
        void GeoMove(string ProfileToken, GeoLocation Target, PTZSpeed Speed, float AreaHeight, float AreaWidth);

        [OperationContract(Action = "http://www.onvif.org/ver20/ptz/wsdl/Stop", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("Stop", "http://www.onvif.org/ver20/ptz/wsdl", 1)]
        void Stop(string ProfileToken, bool PanTilt, bool Zoom);

        [OperationContract(Action = "http://www.onvif.org/ver20/ptz/wsdl/GetPresetTours", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("GetPresetTours", "http://www.onvif.org/ver20/ptz/wsdl", 2)]
        GetPresetToursResponse GetPresetTours(GetPresetToursRequest request);

        [OperationContract(Action = "http://www.onvif.org/ver20/ptz/wsdl/GetPresetTour", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("GetPresetTour", "http://www.onvif.org/ver20/ptz/wsdl", 2)]
        [return: MessageParameter(Name = "PresetTour")]
        PresetTour GetPresetTour(string ProfileToken, string PresetTourToken);

        [OperationContract(Action = "http://www.onvif.org/ver20/ptz/wsdl/GetPresetTourOptions", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("GetPresetTourOptions", "http://www.onvif.org/ver20/ptz/wsdl", 2)]
        [return: MessageParameter(Name = "Options")]
        PTZPresetTourOptions GetPresetTourOptions(string ProfileToken, string PresetTourToken);

        /// <summary>
        /// The returned token is written as a PresetTourToken element in the reply.
        /// </summary>
        [OperationContract(Action = "http://www.onvif.org/ver20/ptz/wsdl/CreatePresetTour", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("CreatePresetTour", "http://www.onvif.org/ver20/ptz/wsdl", 1)]
        [return: MessageParameter(Name = "PresetTourToken")]
        string CreatePresetTour(string ProfileToken);

        [OperationContract(Action = "http://www.onvif.org/ver20/ptz/wsdl/ModifyPresetTour", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("ModifyPresetTour", "http://www.onvif.org/ver20/ptz/wsdl", 1)]
        void ModifyPresetTour(string ProfileToken, PresetTour PresetTour);

        /// <summary>
        /// Operation is bound by member name: Start, Stop, Pause or Extended.
        /// </summary>
        [OperationContract(Action = "http://www.onvif.org/ver20/ptz/wsdl/OperatePresetTour", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("OperatePresetTour", "http://www.onvif.org/ver20/ptz/wsdl", 1)]
        void OperatePresetTour(string ProfileToken, string PresetTourToken, PTZPresetTourOperation Operation);

        [OperationContract(Action = "http://www.onvif.org/ver20/ptz/wsdl/RemovePresetTour", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("RemovePresetTour", "http://www.onvif.org/ver20/ptz/wsdl", 1)]
        void RemovePresetTour(string ProfileToken, string PresetTourToken);

        /// <summary>
        /// Both message types are memberless placeholders, so this operation exchanges no data.
        /// </summary>
        [OperationContract(Action = "http://www.onvif.org/ver20/ptz/wsdl/GetCompatibleConfigurations", ReplyAction = "*")]
        [XmlSerializerFormat]
        [OnvifSecurityOperationBehavoir("GetCompatibleConfigurations", "http://www.onvif.org/ver20/ptz/wsdl", 2)]
        GetCompatibleConfigurationsResponse GetCompatibleConfigurations(GetCompatibleConfigurationsRequest request);
    }
}
