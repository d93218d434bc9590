namespace Onvif.Media {
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DeviceEntity))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ConfigurationEntity))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.onvif.org/ver10/media/wsdl", ConfigurationName="Media")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    [Onvif.Behaviors.OnvifSecurityContractBehavior()]
    public interface IMedia {
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("UnauthorizedAccessFault", "http://www.onvif.org/ver10/media/wsdl", 3)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*", Action="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Service")]
        void UnauthorizedAccessFault();
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("UnauthorizedAccessDigestFault", "http://www.onvif.org/ver10/media/wsdl", 3)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Service")]
        void UnauthorizedAccessDigestFault();
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetServiceCapabilities", "http://www.onvif.org/ver10/media/wsdl", 3)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Capabilities")]
        Capabilities GetServiceCapabilities();
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetVideoSources", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="VideoSources")]
        GetVideoSourcesResponse GetVideoSources(GetVideoSourcesRequest request);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetAudioSources", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="AudioSources")]
        GetAudioSourcesResponse GetAudioSources(GetAudioSourcesRequest request);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetAudioOutputs", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="AudioOutputs")]
        GetAudioOutputsResponse GetAudioOutputs(GetAudioOutputsRequest request);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("CreateProfile", "http://www.onvif.org/ver10/media/wsdl", 1)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Profile")]
        Profile CreateProfile(string Name, string Token);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetProfile", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Profile")]
        Profile GetProfile(string ProfileToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetProfiles", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Profiles")]
        GetProfilesResponse GetProfiles(GetProfilesRequest request);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("AddVideoEncoderConfiguration", "http://www.onvif.org/ver10/media/wsdl", 1)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void AddVideoEncoderConfiguration(string ProfileToken, string ConfigurationToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("RemoveVideoEncoderConfiguration", "http://www.onvif.org/ver10/media/wsdl", 1)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void RemoveVideoEncoderConfiguration(string ProfileToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("AddVideoSourceConfiguration", "http://www.onvif.org/ver10/media/wsdl", 1)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void AddVideoSourceConfiguration(string ProfileToken, string ConfigurationToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("RemoveVideoSourceConfiguration", "http://www.onvif.org/ver10/media/wsdl", 1)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void RemoveVideoSourceConfiguration(string ProfileToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("AddAudioEncoderConfiguration", "http://www.onvif.org/ver10/media/wsdl", 1)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void AddAudioEncoderConfiguration(string ProfileToken, string ConfigurationToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("RemoveAudioEncoderConfiguration", "http://www.onvif.org/ver10/media/wsdl", 1)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void RemoveAudioEncoderConfiguration(string ProfileToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("AddAudioSourceConfiguration", "http://www.onvif.org/ver10/media/wsdl", 1)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void AddAudioSourceConfiguration(string ProfileToken, string ConfigurationToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("RemoveAudioSourceConfiguration", "http://www.onvif.org/ver10/media/wsdl", 1)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void RemoveAudioSourceConfiguration(string ProfileToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("AddPTZConfiguration", "http://www.onvif.org/ver10/media/wsdl", 1)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void AddPTZConfiguration(string ProfileToken, string ConfigurationToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("RemovePTZConfiguration", "http://www.onvif.org/ver10/media/wsdl", 1)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void RemovePTZConfiguration(string ProfileToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("AddVideoAnalyticsConfiguration", "http://www.onvif.org/ver10/media/wsdl", 1)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void AddVideoAnalyticsConfiguration(string ProfileToken, string ConfigurationToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("RemoveVideoAnalyticsConfiguration", "http://www.onvif.org/ver10/media/wsdl", 1)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void RemoveVideoAnalyticsConfiguration(string ProfileToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("AddMetadataConfiguration", "http://www.onvif.org/ver10/media/wsdl", 1)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void AddMetadataConfiguration(string ProfileToken, string ConfigurationToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("RemoveMetadataConfiguration", "http://www.onvif.org/ver10/media/wsdl", 1)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void RemoveMetadataConfiguration(string ProfileToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("AddAudioOutputConfiguration", "http://www.onvif.org/ver10/media/wsdl", 1)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void AddAudioOutputConfiguration(string ProfileToken, string ConfigurationToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("RemoveAudioOutputConfiguration", "http://www.onvif.org/ver10/media/wsdl", 1)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void RemoveAudioOutputConfiguration(string ProfileToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("AddAudioDecoderConfiguration", "http://www.onvif.org/ver10/media/wsdl", 1)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void AddAudioDecoderConfiguration(string ProfileToken, string ConfigurationToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("RemoveAudioDecoderConfiguration", "http://www.onvif.org/ver10/media/wsdl", 1)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void RemoveAudioDecoderConfiguration(string ProfileToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("DeleteProfile", "http://www.onvif.org/ver10/media/wsdl", 1)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void DeleteProfile(string ProfileToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetVideoSourceConfigurations", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configurations")]
        GetVideoSourceConfigurationsResponse GetVideoSourceConfigurations(GetVideoSourceConfigurationsRequest request);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetVideoEncoderConfigurations", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configurations")]
        GetVideoEncoderConfigurationsResponse GetVideoEncoderConfigurations(GetVideoEncoderConfigurationsRequest request);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetAudioSourceConfigurations", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configurations")]
        GetAudioSourceConfigurationsResponse GetAudioSourceConfigurations(GetAudioSourceConfigurationsRequest request);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetAudioEncoderConfigurations", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configurations")]
        GetAudioEncoderConfigurationsResponse GetAudioEncoderConfigurations(GetAudioEncoderConfigurationsRequest request);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetVideoAnalyticsConfigurations", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configurations")]
        GetVideoAnalyticsConfigurationsResponse GetVideoAnalyticsConfigurations(GetVideoAnalyticsConfigurationsRequest request);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetMetadataConfigurations", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configurations")]
        GetMetadataConfigurationsResponse GetMetadataConfigurations(GetMetadataConfigurationsRequest request);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetAudioOutputConfigurations", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configurations")]
        GetAudioOutputConfigurationsResponse GetAudioOutputConfigurations(GetAudioOutputConfigurationsRequest request);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetAudioDecoderConfigurations", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configurations")]
        GetAudioDecoderConfigurationsResponse GetAudioDecoderConfigurations(GetAudioDecoderConfigurationsRequest request);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetVideoSourceConfiguration", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configuration")]
        VideoSourceConfiguration GetVideoSourceConfiguration(string ConfigurationToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetVideoEncoderConfiguration", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configuration")]
        VideoEncoderConfiguration GetVideoEncoderConfiguration(string ConfigurationToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetAudioSourceConfiguration", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configuration")]
        AudioSourceConfiguration GetAudioSourceConfiguration(string ConfigurationToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetAudioEncoderConfiguration", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configuration")]
        AudioEncoderConfiguration GetAudioEncoderConfiguration(string ConfigurationToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetVideoAnalyticsConfiguration", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configuration")]
        VideoAnalyticsConfiguration GetVideoAnalyticsConfiguration(string ConfigurationToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetMetadataConfiguration", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configuration")]
        MetadataConfiguration GetMetadataConfiguration(string ConfigurationToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetAudioOutputConfiguration", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configuration")]
        AudioOutputConfiguration GetAudioOutputConfiguration(string ConfigurationToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetAudioDecoderConfiguration", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configuration")]
        AudioDecoderConfiguration GetAudioDecoderConfiguration(string ConfigurationToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetCompatibleVideoEncoderConfigurations", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configurations")]
        GetCompatibleVideoEncoderConfigurationsResponse GetCompatibleVideoEncoderConfigurations(GetCompatibleVideoEncoderConfigurationsRequest request);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetCompatibleVideoSourceConfigurations", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configurations")]
        GetCompatibleVideoSourceConfigurationsResponse GetCompatibleVideoSourceConfigurations(GetCompatibleVideoSourceConfigurationsRequest request);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetCompatibleAudioEncoderConfigurations", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configurations")]
        GetCompatibleAudioEncoderConfigurationsResponse GetCompatibleAudioEncoderConfigurations(GetCompatibleAudioEncoderConfigurationsRequest request);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetCompatibleAudioSourceConfigurations", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configurations")]
        GetCompatibleAudioSourceConfigurationsResponse GetCompatibleAudioSourceConfigurations(GetCompatibleAudioSourceConfigurationsRequest request);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetCompatibleVideoAnalyticsConfigurations", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configurations")]
        GetCompatibleVideoAnalyticsConfigurationsResponse GetCompatibleVideoAnalyticsConfigurations(GetCompatibleVideoAnalyticsConfigurationsRequest request);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetCompatibleMetadataConfigurations", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configurations")]
        GetCompatibleMetadataConfigurationsResponse GetCompatibleMetadataConfigurations(GetCompatibleMetadataConfigurationsRequest request);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetCompatibleAudioOutputConfigurations", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configurations")]
        GetCompatibleAudioOutputConfigurationsResponse GetCompatibleAudioOutputConfigurations(GetCompatibleAudioOutputConfigurationsRequest request);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetCompatibleAudioDecoderConfigurations", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configurations")]
        GetCompatibleAudioDecoderConfigurationsResponse GetCompatibleAudioDecoderConfigurations(GetCompatibleAudioDecoderConfigurationsRequest request);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetVideoSourceConfiguration", "http://www.onvif.org/ver10/media/wsdl", 1)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void SetVideoSourceConfiguration(VideoSourceConfiguration Configuration, bool ForcePersistence);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetVideoEncoderConfiguration", "http://www.onvif.org/ver10/media/wsdl", 1)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void SetVideoEncoderConfiguration(VideoEncoderConfiguration Configuration, bool ForcePersistence);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetAudioSourceConfiguration", "http://www.onvif.org/ver10/media/wsdl", 1)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void SetAudioSourceConfiguration(AudioSourceConfiguration Configuration, bool ForcePersistence);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetAudioEncoderConfiguration", "http://www.onvif.org/ver10/media/wsdl", 1)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void SetAudioEncoderConfiguration(AudioEncoderConfiguration Configuration, bool ForcePersistence);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetVideoAnalyticsConfiguration", "http://www.onvif.org/ver10/media/wsdl", 1)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void SetVideoAnalyticsConfiguration(VideoAnalyticsConfiguration Configuration, bool ForcePersistence);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetMetadataConfiguration", "http://www.onvif.org/ver10/media/wsdl", 1)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void SetMetadataConfiguration(MetadataConfiguration Configuration, bool ForcePersistence);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetAudioOutputConfiguration", "http://www.onvif.org/ver10/media/wsdl", 1)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void SetAudioOutputConfiguration(AudioOutputConfiguration Configuration, bool ForcePersistence);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetAudioDecoderConfiguration", "http://www.onvif.org/ver10/media/wsdl", 1)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void SetAudioDecoderConfiguration(AudioDecoderConfiguration Configuration, bool ForcePersistence);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetVideoSourceConfigurationOptions", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Options")]
        VideoSourceConfigurationOptions GetVideoSourceConfigurationOptions(string ConfigurationToken, string ProfileToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetVideoEncoderConfigurationOptions", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Options")]
        VideoEncoderConfigurationOptions GetVideoEncoderConfigurationOptions(string ConfigurationToken, string ProfileToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetAudioSourceConfigurationOptions", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Options")]
        AudioSourceConfigurationOptions GetAudioSourceConfigurationOptions(string ConfigurationToken, string ProfileToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetAudioEncoderConfigurationOptions", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Options")]
        AudioEncoderConfigurationOptions GetAudioEncoderConfigurationOptions(string ConfigurationToken, string ProfileToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetMetadataConfigurationOptions", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Options")]
        MetadataConfigurationOptions GetMetadataConfigurationOptions(string ConfigurationToken, string ProfileToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetAudioOutputConfigurationOptions", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Options")]
        AudioOutputConfigurationOptions GetAudioOutputConfigurationOptions(string ConfigurationToken, string ProfileToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetAudioDecoderConfigurationOptions", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Options")]
        AudioDecoderConfigurationOptions GetAudioDecoderConfigurationOptions(string ConfigurationToken, string ProfileToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetGuaranteedNumberOfVideoEncoderInstances", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        GetGuaranteedNumberOfVideoEncoderInstancesResponse GetGuaranteedNumberOfVideoEncoderInstances(GetGuaranteedNumberOfVideoEncoderInstancesRequest request);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetStreamUri", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="MediaUri")]
        MediaUri GetStreamUri(StreamSetup StreamSetup, string ProfileToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("StartMulticastStreaming", "http://www.onvif.org/ver10/media/wsdl", 1)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void StartMulticastStreaming(string ProfileToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("StopMulticastStreaming", "http://www.onvif.org/ver10/media/wsdl", 1)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void StopMulticastStreaming(string ProfileToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetSynchronizationPoint", "http://www.onvif.org/ver10/media/wsdl", 1)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        void SetSynchronizationPoint(string ProfileToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetSnapshotUri", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="MediaUri")]
        MediaUri GetSnapshotUri(string ProfileToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetVideoSourceModes", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="VideoSourceModes")]
        GetVideoSourceModesResponse GetVideoSourceModes(GetVideoSourceModesRequest request);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetVideoSourceMode", "http://www.onvif.org/ver10/media/wsdl", 1)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Reboot")]
        bool SetVideoSourceMode(string VideoSourceToken, string VideoSourceModeToken);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetOSDs", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="OSDs")]
        GetOSDsResponse GetOSDs(GetOSDsRequest request);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetOSD", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        GetOSDResponse GetOSD(GetOSDRequest request);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("GetOSDOptions", "http://www.onvif.org/ver10/media/wsdl", 2)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        GetOSDOptionsResponse GetOSDOptions(GetOSDOptionsRequest request);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("SetOSD", "http://www.onvif.org/ver10/media/wsdl", 1)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        SetOSDResponse SetOSD(SetOSDRequest request);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("CreateOSD", "http://www.onvif.org/ver10/media/wsdl", 1)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        CreateOSDResponse CreateOSD(CreateOSDRequest request);
        
        [Onvif.Behaviors.OnvifSecurityOperationBehavoir("DeleteOSD", "http://www.onvif.org/ver10/media/wsdl", 1)]
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeviceEntity))]
        DeleteOSDResponse DeleteOSD(DeleteOSDRequest request);
    }
}
