// ONVIF media service (trt) messages and the schema (tt) types it uses: only the members the service code uses.
namespace Onvif.Media
{
    using System.ServiceModel;
    using System.Xml.Serialization;
    using VxConnect.Config;
    using VxConnect.Framework;
    using N = Onvif.OnvifNamespaces;

    #region Schema types (tt)
    [XmlType(Namespace = N.Tt)]
    public class DeviceEntity
    {
        [XmlAttribute] public string token;
    }

    /// <summary>
    /// The XmlInclude list lets the serializer read and write VideoSourceConfiguration,
    /// VideoEncoderConfiguration and PTZConfiguration wherever a ConfigurationEntity is declared,
    /// marking each with its xsi:type. A derived class missing from this list is rejected by
    /// XmlSerializer when it is passed through a member typed as ConfigurationEntity.
    /// </summary>
    [XmlType(Namespace = N.Tt)]
    [XmlInclude(typeof(VideoSourceConfiguration))]
    [XmlInclude(typeof(VideoEncoderConfiguration))]
    [XmlInclude(typeof(PTZConfiguration))]
    public class ConfigurationEntity
    {
        /// <summary>
        /// Base members go out before the derived class's own elements, so Name and UseCount lead
        /// every configuration; token becomes an attribute on the same element, and an unset
        /// UseCount is written as 0.
        /// </summary>
        public string Name;
        public int UseCount;
        [XmlAttribute] public string token;
    }

    /// <summary>
    /// Each enum member name is written verbatim as the XML text, so renaming a member changes the
    /// wire value; with no explicit numbering, the first member (IPv4 here) is the value of any
    /// field left unset.
    /// </summary>
    [XmlType(Namespace = N.Tt)]
    public enum IPType { IPv4, IPv6 }

    /// <summary>
    /// An encoder configuration whose Encoding is never assigned is sent as JPEG, since JPEG is the
    /// first member.
    /// </summary>
    [XmlType(Namespace = N.Tt)]
    public enum VideoEncoding { JPEG, MPEG4, H264 }

    [XmlType(Namespace = N.Tt)]
    public enum Mpeg4Profile { SP, ASP }

    [XmlType(Namespace = N.Tt)]
    public enum H264Profile { Baseline, Main, Extended, High }

    [XmlType(Namespace = N.Tt)]
    public class Profile
    {
        public string Name;
        /// <summary>
        /// A null configuration is left out of the Profile element entirely, so a profile without
        /// PTZ simply has no PTZConfiguration child.
        /// </summary>
        public VideoSourceConfiguration VideoSourceConfiguration;
        public VideoEncoderConfiguration VideoEncoderConfiguration;
        public PTZConfiguration PTZConfiguration;
        [XmlAttribute] public string token;
        /// <summary>
        /// Written with @ because fixed is a C# keyword; the attribute name on the wire is still
        /// fixed.
        /// </summary>
        [XmlAttribute] public bool @fixed;
        [XmlIgnore] public bool fixedSpecified;
        // The account (stream prefix) the profile belongs to; not sent.
        [XmlIgnore] public string streamPrefix;
    }

    [XmlType(Namespace = N.Tt)]
    public class VideoSourceConfiguration : ConfigurationEntity
    {
        /// <summary>
        /// Names, by token, the VideoSource this configuration draws from.
        /// </summary>
        public string SourceToken;
        /// <summary>
        /// Written as four integer attributes, e.g. x=0, y=0, width=1920, height=1080 gives Bounds
        /// x="0" y="0" width="1920" height="1080"; a null Bounds is omitted.
        /// </summary>
        public IntRectangle Bounds;
    }

    [XmlType(Namespace = N.Tt)]
    public class IntRectangle
    {
        [XmlAttribute] public int x;
        [XmlAttribute] public int y;
        [XmlAttribute] public int width;
        [XmlAttribute] public int height;
    }

    [XmlType(Namespace = N.Tt)]
    public class VideoEncoderConfiguration : ConfigurationEntity
    {
        public VideoEncoding Encoding;
        public VideoResolution Resolution;
        public float Quality;
        public VideoRateControl RateControl;
        /// <summary>
        /// MPEG4 and H264 are independent members and null ones are omitted, so a JPEG
        /// configuration can leave both null and send neither element.
        /// </summary>
        public Mpeg4Configuration MPEG4;
        public H264Configuration H264;
        public MulticastConfiguration Multicast;
        /// <summary>
        /// Held as text in xs:duration form, e.g. PT60S for sixty seconds; the string is passed
        /// through rather than built from a TimeSpan.
        /// </summary>
        [XmlElement(DataType = "duration")] public string SessionTimeout;
    }

    [XmlType(Namespace = N.Tt)]
    public class VideoResolution
    {
        public int Width;
        public int Height;
    }

    [XmlType(Namespace = N.Tt)]
    public class VideoRateControl
    {
        public int FrameRateLimit;
        public int EncodingInterval;
        public int BitrateLimit;
    }

    [XmlType(Namespace = N.Tt)]
    public class Mpeg4Configuration
    {
        public int GovLength;
        public Mpeg4Profile Mpeg4Profile;
    }

    [XmlType(Namespace = N.Tt)]
    public class H264Configuration
    {
        public int GovLength;
        public H264Profile H264Profile;
    }

    [XmlType(Namespace = N.Tt)]
    public class MulticastConfiguration
    {
        /// <summary>
        /// Address is a nested IPAddress, not System.Net.IPAddress; the name resolves to the class
        /// declared in this namespace.
        /// </summary>
        public IPAddress Address;
        public int Port;
        public int TTL;
        public bool AutoStart;
    }

    [XmlType(Namespace = N.Tt)]
    public class IPAddress
    {
        /// <summary>
        /// Always written; left unset it reads IPv4. Only the address field matching Type is meant
        /// to be filled, and the other stays null and is omitted.
        /// </summary>
        public IPType Type;
        [XmlElement(DataType = "token")] public string IPv4Address;
        [XmlElement(DataType = "token")] public string IPv6Address;
    }

    /// <summary>
    /// Maps to the same tt type name and has the same serialized members as
    /// Onvif.Ptz.PTZConfiguration, so both produce the same XML; the two ignored fields below exist
    /// only on this one.
    /// </summary>
    [XmlType(Namespace = N.Tt)]
    public class PTZConfiguration : ConfigurationEntity
    {
        public string NodeToken;
        [XmlElement(DataType = "anyURI")] public string DefaultAbsolutePantTiltPositionSpace;
        [XmlElement(DataType = "anyURI")] public string DefaultAbsoluteZoomPositionSpace;
        [XmlElement(DataType = "anyURI")] public string DefaultRelativePanTiltTranslationSpace;
        [XmlElement(DataType = "anyURI")] public string DefaultRelativeZoomTranslationSpace;
        [XmlElement(DataType = "anyURI")] public string DefaultContinuousPanTiltVelocitySpace;
        [XmlElement(DataType = "anyURI")] public string DefaultContinuousZoomVelocitySpace;
        public PTZSpeed DefaultPTZSpeed;
        [XmlElement(DataType = "duration")] public string DefaultPTZTimeout;
        public PanTiltLimits PanTiltLimits;
        public ZoomLimits ZoomLimits;
        // The camera's PTZ control and the last preset moved to; not sent.
        [XmlIgnore] public PtzControl ptzControl;
        [XmlIgnore] public PtzPreset presetLocation;
    }

    [XmlType(Namespace = N.Tt)]
    public class PTZSpeed
    {
        /// <summary>
        /// Either part may be null and is then omitted, e.g. a speed with only PanTilt set carries
        /// no Zoom element.
        /// </summary>
        public Vector2D PanTilt;
        public Vector1D Zoom;
    }

    [XmlType(Namespace = N.Tt)]
    public class Vector2D
    {
        /// <summary>
        /// x and y are always written, even when 0; space appears only when non-null.
        /// </summary>
        [XmlAttribute] public float x;
        [XmlAttribute] public float y;
        [XmlAttribute(DataType = "anyURI")] public string space;
    }

    [XmlType(Namespace = N.Tt)]
    public class Vector1D
    {
        [XmlAttribute] public float x;
        [XmlAttribute(DataType = "anyURI")] public string space;
    }

    [XmlType(Namespace = N.Tt)]
    public class PanTiltLimits
    {
        public Space2DDescription Range;
    }

    [XmlType(Namespace = N.Tt)]
    public class ZoomLimits
    {
        public Space1DDescription Range;
    }

    [XmlType(Namespace = N.Tt)]
    public class Space2DDescription
    {
        [XmlElement(DataType = "anyURI")] public string URI;
        public FloatRange XRange;
        public FloatRange YRange;
    }

    [XmlType(Namespace = N.Tt)]
    public class Space1DDescription
    {
        [XmlElement(DataType = "anyURI")] public string URI;
        public FloatRange XRange;
    }

    [XmlType(Namespace = N.Tt)]
    public class FloatRange
    {
        /// <summary>
        /// Two plain floats with no check that Min is not greater than Max.
        /// </summary>
        public float Min;
        public float Max;
    }

    [XmlType(Namespace = N.Tt)]
    public class IntRange
    {
        public int Min;
        public int Max;
    }

    [XmlType(Namespace = N.Tt)]
    public class VideoSource : DeviceEntity
    {
        /// <summary>
        /// Framerate and Resolution follow the token attribute inherited from DeviceEntity.
        /// </summary>
        public float Framerate;
        public VideoResolution Resolution;
    }

    [XmlType(Namespace = N.Tt)]
    public class MediaUri
    {
        [XmlElement(DataType = "anyURI")] public string Uri;
        public bool InvalidAfterConnect;
        public bool InvalidAfterReboot;
        /// <summary>
        /// Preset to PT0S, a zero-length xs:duration, so a MediaUri built without setting Timeout
        /// still sends a well-formed duration.
        /// </summary>
        [XmlElement(DataType = "duration")] public string Timeout = "PT0S";
    }

    /// <summary>
    /// Has no members, so any settings a caller places inside StreamSetup are not bound to anything
    /// here.
    /// </summary>
    [XmlType(Namespace = N.Tt)]
    public class StreamSetup { }

    [XmlType(Namespace = N.Tt)]
    public class VideoEncoderConfigurationOptions
    {
        /// <summary>
        /// Null sub-options are omitted; setting only QualityRange and H264 yields an options
        /// element with just those two children.
        /// </summary>
        public IntRange QualityRange;
        public JpegOptions JPEG;
        public Mpeg4Options MPEG4;
        public H264Options H264;
    }

    [XmlType(Namespace = N.Tt)]
    public class JpegOptions
    {
        /// <summary>
        /// XmlElement on the array writes each resolution as its own ResolutionsAvailable element
        /// directly inside the parent, with no wrapper; a null or empty array writes none.
        /// </summary>
        [XmlElement("ResolutionsAvailable")] public VideoResolution[] ResolutionsAvailable;
        public IntRange FrameRateRange;
        public IntRange EncodingIntervalRange;
    }

    [XmlType(Namespace = N.Tt)]
    public class Mpeg4Options
    {
        [XmlElement("ResolutionsAvailable")] public VideoResolution[] ResolutionsAvailable;
        public IntRange GovLengthRange;
        public IntRange FrameRateRange;
        public IntRange EncodingIntervalRange;
        /// <summary>
        /// Flattened the same way: one Mpeg4ProfilesSupported element per listed profile.
        /// </summary>
        [XmlElement("Mpeg4ProfilesSupported")] public Mpeg4Profile[] Mpeg4ProfilesSupported;
    }

    [XmlType(Namespace = N.Tt)]
    public class H264Options
    {
        [XmlElement("ResolutionsAvailable")] public VideoResolution[] ResolutionsAvailable;
        public IntRange GovLengthRange;
        public IntRange FrameRateRange;
        public IntRange EncodingIntervalRange;
        [XmlElement("H264ProfilesSupported")] public H264Profile[] H264ProfilesSupported;
    }

    [XmlType(Namespace = N.Tt)]
    public class VideoSourceConfigurationOptions
    {
        public IntRectangleRange BoundsRange;
        /// <summary>
        /// One VideoSourceTokensAvailable element per token, directly inside the options element.
        /// </summary>
        [XmlElement("VideoSourceTokensAvailable")] public string[] VideoSourceTokensAvailable;
    }

    [XmlType(Namespace = N.Tt)]
    public class IntRectangleRange
    {
        public IntRange XRange;
        public IntRange YRange;
        public IntRange WidthRange;
        public IntRange HeightRange;
    }
    #endregion

    #region Media service types (trt)
    /// <summary>
    /// Kept apart from Onvif.Ptz.Capabilities by namespace; this one is written in the trt
    /// namespace.
    /// </summary>
    [XmlType(Namespace = N.Trt)]
    public class Capabilities
    {
        public ProfileCapabilities ProfileCapabilities;
        public StreamingCapabilities StreamingCapabilities;
    }

    [XmlType(Namespace = N.Trt)]
    public class ProfileCapabilities
    {
        [XmlAttribute] public int MaximumNumberOfProfiles;
        /// <summary>
        /// MaximumNumberOfProfiles is written only when this flag is true; setting the count to 5
        /// without the flag sends no attribute.
        /// </summary>
        [XmlIgnore] public bool MaximumNumberOfProfilesSpecified;
    }

    [XmlType(Namespace = N.Trt)]
    public class StreamingCapabilities
    {
        /// <summary>
        /// Each of the three booleans is written only when its matching Specified flag is true;
        /// otherwise the attribute is absent rather than false.
        /// </summary>
        [XmlAttribute] public bool RTPMulticast;
        [XmlIgnore] public bool RTPMulticastSpecified;
        [XmlAttribute] public bool RTP_TCP;
        [XmlIgnore] public bool RTP_TCPSpecified;
        [XmlAttribute] public bool RTP_RTSP_TCP;
        [XmlIgnore] public bool RTP_RTSP_TCPSpecified;
    }
    #endregion

    #region Messages
    /// <summary>
    /// With IsWrapped, the body is a single GetProfiles element in the trt namespace; having no
    /// members, the request carries nothing inside it.
    /// </summary>
    [MessageContract(WrapperName = "GetProfiles", WrapperNamespace = N.Trt, IsWrapped = true)]
    public class GetProfilesRequest { }

    [MessageContract(WrapperName = "GetProfilesResponse", WrapperNamespace = N.Trt, IsWrapped = true)]
    public class GetProfilesResponse
    {
        /// <summary>
        /// Each profile becomes a sibling Profiles element inside the wrapper; a null array sends
        /// an empty GetProfilesResponse.
        /// </summary>
        [MessageBodyMember(Namespace = N.Trt, Order = 0)] [XmlElement("Profiles")] public Profile[] Profiles;
    }

    [MessageContract(WrapperName = "GetVideoSources", WrapperNamespace = N.Trt, IsWrapped = true)]
    public class GetVideoSourcesRequest { }

    [MessageContract(WrapperName = "GetVideoSourcesResponse", WrapperNamespace = N.Trt, IsWrapped = true)]
    public class GetVideoSourcesResponse
    {
        [MessageBodyMember(Namespace = N.Trt, Order = 0)] [XmlElement("VideoSources")] public VideoSource[] VideoSources;
    }

    [MessageContract(WrapperName = "GetVideoSourceConfigurations", WrapperNamespace = N.Trt, IsWrapped = true)]
    public class GetVideoSourceConfigurationsRequest { }

    [MessageContract(WrapperName = "GetVideoSourceConfigurationsResponse", WrapperNamespace = N.Trt, IsWrapped = true)]
    public class GetVideoSourceConfigurationsResponse
    {
        [MessageBodyMember(Namespace = N.Trt, Order = 0)] [XmlElement("Configurations")] public VideoSourceConfiguration[] Configurations;
    }

    [MessageContract(WrapperName = "GetVideoEncoderConfigurations", WrapperNamespace = N.Trt, IsWrapped = true)]
    public class GetVideoEncoderConfigurationsRequest { }

    [MessageContract(WrapperName = "GetVideoEncoderConfigurationsResponse", WrapperNamespace = N.Trt, IsWrapped = true)]
    public class GetVideoEncoderConfigurationsResponse
    {
        [MessageBodyMember(Namespace = N.Trt, Order = 0)] [XmlElement("Configurations")] public VideoEncoderConfiguration[] Configurations;
    }

    [MessageContract(WrapperName = "GetCompatibleVideoSourceConfigurations", WrapperNamespace = N.Trt, IsWrapped = true)]
    public class GetCompatibleVideoSourceConfigurationsRequest
    {
        /// <summary>
        /// The single body member is a ProfileToken child of the wrapper, in the trt namespace.
        /// </summary>
        [MessageBodyMember(Namespace = N.Trt, Order = 0)] public string ProfileToken;
    }

    [MessageContract(WrapperName = "GetCompatibleVideoSourceConfigurationsResponse", WrapperNamespace = N.Trt, IsWrapped = true)]
    public class GetCompatibleVideoSourceConfigurationsResponse
    {
        [MessageBodyMember(Namespace = N.Trt, Order = 0)] [XmlElement("Configurations")] public VideoSourceConfiguration[] Configurations;
    }

    [MessageContract(WrapperName = "GetCompatibleVideoEncoderConfigurations", WrapperNamespace = N.Trt, IsWrapped = true)]
    public class GetCompatibleVideoEncoderConfigurationsRequest
    {
        [MessageBodyMember(Namespace = N.Trt, Order = 0)] public string ProfileToken;
    }

    [MessageContract(WrapperName = "GetCompatibleVideoEncoderConfigurationsResponse", WrapperNamespace = N.Trt, IsWrapped = true)]
    public class GetCompatibleVideoEncoderConfigurationsResponse
    {
        [MessageBodyMember(Namespace = N.Trt, Order = 0)] [XmlElement("Configurations")] public VideoEncoderConfiguration[] Configurations;
    }

    [MessageContract(WrapperName = "GetGuaranteedNumberOfVideoEncoderInstances", WrapperNamespace = N.Trt, IsWrapped = true)]
    public class GetGuaranteedNumberOfVideoEncoderInstancesRequest
    {
        [MessageBodyMember(Namespace = N.Trt, Order = 0)] public string ConfigurationToken;
    }

    [MessageContract(WrapperName = "GetGuaranteedNumberOfVideoEncoderInstancesResponse", WrapperNamespace = N.Trt, IsWrapped = true)]
    public class GetGuaranteedNumberOfVideoEncoderInstancesResponse
    {
        /// <summary>
        /// The Order values fix the sequence as TotalNumber, JPEG, H264, MPEG4.
        /// </summary>
        [MessageBodyMember(Namespace = N.Trt, Order = 0)] public int TotalNumber;
        [MessageBodyMember(Namespace = N.Trt, Order = 1)] public int JPEG;
        [MessageBodyMember(Namespace = N.Trt, Order = 2)] public int H264;
        [MessageBodyMember(Namespace = N.Trt, Order = 3)] public int MPEG4;

        /// <summary>
        /// Declared so the type still has a parameterless constructor, which C# stops generating
        /// once another constructor exists.
        /// </summary>
        public GetGuaranteedNumberOfVideoEncoderInstancesResponse() { }

        /// <summary>
        /// Copies the four counts as given, e.g. (4, 2, 2, 0) sets TotalNumber 4, JPEG 2, H264 2
        /// and MPEG4 0; no relation between the counts is checked.
        /// </summary>
        public GetGuaranteedNumberOfVideoEncoderInstancesResponse(int TotalNumber, int JPEG, int H264, int MPEG4)
        {
            this.TotalNumber = TotalNumber;
            this.JPEG = JPEG;
            this.H264 = H264;
            this.MPEG4 = MPEG4;
        }
    }

    [MessageContract(WrapperName = "GetMetadataConfigurations", WrapperNamespace = N.Trt, IsWrapped = true)]
    public class GetMetadataConfigurationsRequest { }

    /// <summary>
    /// Has no body members, so the reply is an empty GetMetadataConfigurationsResponse wrapper
    /// listing no configurations.
    /// </summary>
    [MessageContract(WrapperName = "GetMetadataConfigurationsResponse", WrapperNamespace = N.Trt, IsWrapped = true)]
    public class GetMetadataConfigurationsResponse { }
    #endregion

    #region Types of the operations the service does not support
    /// <summary>
    /// These bare classes have no members and no serialization attributes; they carry no data.
    /// </summary>
    public class AudioDecoderConfiguration { }
    public class AudioDecoderConfigurationOptions { }
    public class AudioEncoderConfiguration { }
    public class AudioEncoderConfigurationOptions { }
    public class AudioOutputConfiguration { }
    public class AudioOutputConfigurationOptions { }
    public class AudioSourceConfiguration { }
    public class AudioSourceConfigurationOptions { }
    public class MetadataConfiguration { }
    public class MetadataConfigurationOptions { }
    public class VideoAnalyticsConfiguration { }
    public class CreateOSDRequest { }
    public class CreateOSDResponse { }
    public class DeleteOSDRequest { }
    public class DeleteOSDResponse { }
    public class GetAudioDecoderConfigurationsRequest { }
    public class GetAudioDecoderConfigurationsResponse { }
    public class GetAudioEncoderConfigurationsRequest { }
    public class GetAudioEncoderConfigurationsResponse { }
    public class GetAudioOutputConfigurationsRequest { }
    public class GetAudioOutputConfigurationsResponse { }
    public class GetAudioOutputsRequest { }
    public class GetAudioOutputsResponse { }
    public class GetAudioSourceConfigurationsRequest { }
    public class GetAudioSourceConfigurationsResponse { }
    public class GetAudioSourcesRequest { }
    public class GetAudioSourcesResponse { }
    public class GetCompatibleAudioDecoderConfigurationsRequest { }
    public class GetCompatibleAudioDecoderConfigurationsResponse { }
    public class GetCompatibleAudioEncoderConfigurationsRequest { }
    public class GetCompatibleAudioEncoderConfigurationsResponse { }
    public class GetCompatibleAudioOutputConfigurationsRequest { }
    public class GetCompatibleAudioOutputConfigurationsResponse { }
    public class GetCompatibleAudioSourceConfigurationsRequest { }
    public class GetCompatibleAudioSourceConfigurationsResponse { }
    public class GetCompatibleMetadataConfigurationsRequest { }
    public class GetCompatibleMetadataConfigurationsResponse { }
    public class GetCompatibleVideoAnalyticsConfigurationsRequest { }
    public class GetCompatibleVideoAnalyticsConfigurationsResponse { }
    public class GetOSDOptionsRequest { }
    public class GetOSDOptionsResponse { }
    public class GetOSDRequest { }
    public class GetOSDResponse { }
    public class GetOSDsRequest { }
    public class GetOSDsResponse { }
    public class GetVideoAnalyticsConfigurationsRequest { }
    public class GetVideoAnalyticsConfigurationsResponse { }
    public class GetVideoSourceModesRequest { }
    public class GetVideoSourceModesResponse { }
    public class SetOSDRequest { }
    public class SetOSDResponse { }
    #endregion
}
