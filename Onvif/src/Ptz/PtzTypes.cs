// ONVIF PTZ service (tptz) messages and the schema (tt) types it uses: only the members the service code uses.
namespace Onvif.Ptz
{
    using System.ServiceModel;
    using System.Xml.Serialization;
    using VxConnect.Framework;
    using N = Onvif.OnvifNamespaces;

    #region Schema types (tt)
    /// <summary>
    /// Member names are the wire text; an unset MoveStatus field reads IDLE, the first member.
    /// </summary>
    [XmlType(Namespace = N.Tt)]
    public enum MoveStatus { IDLE, MOVING, UNKNOWN }

    [XmlType(Namespace = N.Tt)]
    public enum EFlipMode { OFF, ON, Extended }

    [XmlType(Namespace = N.Tt)]
    public enum ReverseMode { OFF, ON, AUTO, Extended }

    [XmlType(Namespace = N.Tt)]
    public enum PTZPresetTourOperation { Start, Stop, Pause, Extended }

    /// <summary>
    /// Has the same tt name as Onvif.Media.DeviceEntity but is a separate C# type; PTZNode derives
    /// from this one.
    /// </summary>
    [XmlType(Namespace = N.Tt)]
    public class DeviceEntity
    {
        [XmlAttribute] public string token;
    }

    /// <summary>
    /// Only PTZConfiguration is registered as a derived type here, unlike the media-side base,
    /// which lists three.
    /// </summary>
    [XmlType(Namespace = N.Tt)]
    [XmlInclude(typeof(PTZConfiguration))]
    public class ConfigurationEntity
    {
        public string Name;
        public int UseCount;
        [XmlAttribute] public string token;
    }

    /// <summary>
    /// Matches the media-side PTZConfiguration member for member on the wire but has no
    /// presetLocation field.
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
        // The camera's PTZ control; not sent.
        [XmlIgnore] public PtzControl ptzControl;
    }

    [XmlType(Namespace = N.Tt)]
    public class PTZSpeed
    {
        public Vector2D PanTilt;
        public Vector1D Zoom;
    }

    /// <summary>
    /// Same shape as PTZSpeed, used for positions and translations: AbsoluteMove, RelativeMove,
    /// PTZStatus and PTZPreset take it.
    /// </summary>
    [XmlType(Namespace = N.Tt)]
    public class PTZVector
    {
        public Vector2D PanTilt;
        public Vector1D Zoom;
    }

    [XmlType(Namespace = N.Tt)]
    public class Vector2D
    {
        /// <summary>
        /// Serialized as attributes; x and y are always written, and space only when non-null.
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
        public float Min;
        public float Max;
    }

    [XmlType(Namespace = N.Tt)]
    public class DurationRange
    {
        /// <summary>
        /// Both bounds are xs:duration text, e.g. Min PT1S and Max PT60S.
        /// </summary>
        [XmlElement(DataType = "duration")] public string Min;
        [XmlElement(DataType = "duration")] public string Max;
    }

    [XmlType(Namespace = N.Tt)]
    public class PTZNode : DeviceEntity
    {
        public string Name;
        public PTZSpaces SupportedPTZSpaces;
        public int MaximumNumberOfPresets;
        public bool HomeSupported;
        /// <summary>
        /// Written only when FixedHomePositionSpecified is true; otherwise the node omits the
        /// attribute.
        /// </summary>
        [XmlAttribute] public bool FixedHomePosition;
        [XmlIgnore] public bool FixedHomePositionSpecified;
    }

    [XmlType(Namespace = N.Tt)]
    public class PTZSpaces
    {
        /// <summary>
        /// Each array is flattened into repeated elements of its own name; a null array means that
        /// kind of space is not listed.
        /// </summary>
        [XmlElement("AbsolutePanTiltPositionSpace")] public Space2DDescription[] AbsolutePanTiltPositionSpace;
        [XmlElement("AbsoluteZoomPositionSpace")] public Space1DDescription[] AbsoluteZoomPositionSpace;
        [XmlElement("RelativePanTiltTranslationSpace")] public Space2DDescription[] RelativePanTiltTranslationSpace;
        [XmlElement("RelativeZoomTranslationSpace")] public Space1DDescription[] RelativeZoomTranslationSpace;
        [XmlElement("ContinuousPanTiltVelocitySpace")] public Space2DDescription[] ContinuousPanTiltVelocitySpace;
        [XmlElement("ContinuousZoomVelocitySpace")] public Space1DDescription[] ContinuousZoomVelocitySpace;
        [XmlElement("PanTiltSpeedSpace")] public Space1DDescription[] PanTiltSpeedSpace;
        [XmlElement("ZoomSpeedSpace")] public Space1DDescription[] ZoomSpeedSpace;
    }

    [XmlType(Namespace = N.Tt)]
    public class PTZConfigurationOptions
    {
        public PTZSpaces Spaces;
        public DurationRange PTZTimeout;
        public PTControlDirectionOptions PTControlDirection;
    }

    [XmlType(Namespace = N.Tt)]
    public class PTControlDirectionOptions
    {
        public EFlipOptions EFlip;
        public ReverseOptions Reverse;
    }

    [XmlType(Namespace = N.Tt)]
    public class EFlipOptions
    {
        /// <summary>
        /// One Mode element per supported mode, with no wrapper around them.
        /// </summary>
        [XmlElement("Mode")] public EFlipMode[] Mode;
    }

    [XmlType(Namespace = N.Tt)]
    public class ReverseOptions
    {
        [XmlElement("Mode")] public ReverseMode[] Mode;
    }

    [XmlType(Namespace = N.Tt)]
    public class PTZStatus
    {
        public PTZVector Position;
        public PTZMoveStatus MoveStatus;
        /// <summary>
        /// Always written as an xs:dateTime; if left unset it goes out as DateTime.MinValue.
        /// </summary>
        public System.DateTime UtcTime;
    }

    [XmlType(Namespace = N.Tt)]
    public class PTZMoveStatus
    {
        public MoveStatus PanTilt;
        /// <summary>
        /// When a Specified flag is false, its element is left out; without the flag, an unset
        /// PanTilt or Zoom would be sent as IDLE.
        /// </summary>
        [XmlIgnore] public bool PanTiltSpecified;
        public MoveStatus Zoom;
        [XmlIgnore] public bool ZoomSpecified;
    }

    [XmlType(Namespace = N.Tt)]
    public class PTZPreset
    {
        public string Name;
        public PTZVector PTZPosition;
        /// <summary>
        /// The token is an attribute, and a null PTZPosition is omitted from the preset.
        /// </summary>
        [XmlAttribute] public string token;
    }

    [XmlType(Namespace = N.Tt)]
    public class PresetTour
    {
        public string Name;
        [XmlAttribute] public string token;
    }
    #endregion

    #region PTZ service types (tptz)
    /// <summary>
    /// Written in the tptz namespace. Each of the five booleans is written only when its Specified
    /// flag is true, so setting MoveStatus to true without MoveStatusSpecified sends nothing.
    /// </summary>
    [XmlType(Namespace = N.Tptz)]
    public class Capabilities
    {
        [XmlAttribute] public bool EFlip;
        [XmlIgnore] public bool EFlipSpecified;
        [XmlAttribute] public bool Reverse;
        [XmlIgnore] public bool ReverseSpecified;
        [XmlAttribute] public bool GetCompatibleConfigurations;
        [XmlIgnore] public bool GetCompatibleConfigurationsSpecified;
        [XmlAttribute] public bool MoveStatus;
        [XmlIgnore] public bool MoveStatusSpecified;
        [XmlAttribute] public bool StatusPosition;
        [XmlIgnore] public bool StatusPositionSpecified;
    }
    #endregion

    #region Messages
    [MessageContract(WrapperName = "GetNodes", WrapperNamespace = N.Tptz, IsWrapped = true)]
    public class GetNodesRequest { }

    [MessageContract(WrapperName = "GetNodesResponse", WrapperNamespace = N.Tptz, IsWrapped = true)]
    public class GetNodesResponse
    {
        /// <summary>
        /// Each node becomes a sibling PTZNode element inside the GetNodesResponse wrapper; a null
        /// array leaves the wrapper empty.
        /// </summary>
        [MessageBodyMember(Namespace = N.Tptz, Order = 0)] [XmlElement("PTZNode")] public PTZNode[] PTZNode;
    }

    [MessageContract(WrapperName = "GetConfigurations", WrapperNamespace = N.Tptz, IsWrapped = true)]
    public class GetConfigurationsRequest { }

    [MessageContract(WrapperName = "GetConfigurationsResponse", WrapperNamespace = N.Tptz, IsWrapped = true)]
    public class GetConfigurationsResponse
    {
        /// <summary>
        /// Flattened in the same way, one PTZConfiguration element per configuration.
        /// </summary>
        [MessageBodyMember(Namespace = N.Tptz, Order = 0)] [XmlElement("PTZConfiguration")] public PTZConfiguration[] PTZConfiguration;
    }

    [MessageContract(WrapperName = "GetPresets", WrapperNamespace = N.Tptz, IsWrapped = true)]
    public class GetPresetsRequest
    {
        [MessageBodyMember(Namespace = N.Tptz, Order = 0)] public string ProfileToken;
    }

    [MessageContract(WrapperName = "GetPresetsResponse", WrapperNamespace = N.Tptz, IsWrapped = true)]
    public class GetPresetsResponse
    {
        /// <summary>
        /// Presets are written as repeated Preset elements; an empty or null array sends a bare
        /// response.
        /// </summary>
        [MessageBodyMember(Namespace = N.Tptz, Order = 0)] [XmlElement("Preset")] public PTZPreset[] Preset;
    }

    [MessageContract(WrapperName = "SetPreset", WrapperNamespace = N.Tptz, IsWrapped = true)]
    public class SetPresetRequest
    {
        [MessageBodyMember(Namespace = N.Tptz, Order = 0)] public string ProfileToken;
        [MessageBodyMember(Namespace = N.Tptz, Order = 1)] public string PresetName;
        /// <summary>
        /// PresetToken comes after PresetName; when the request omits it, the field stays null.
        /// </summary>
        [MessageBodyMember(Namespace = N.Tptz, Order = 2)] public string PresetToken;
    }

    [MessageContract(WrapperName = "SetPresetResponse", WrapperNamespace = N.Tptz, IsWrapped = true)]
    public class SetPresetResponse
    {
        [MessageBodyMember(Namespace = N.Tptz, Order = 0)] public string PresetToken;
    }

    [MessageContract(WrapperName = "ContinuousMove", WrapperNamespace = N.Tptz, IsWrapped = true)]
    public class ContinuousMoveRequest
    {
        [MessageBodyMember(Namespace = N.Tptz, Order = 0)] public string ProfileToken;
        [MessageBodyMember(Namespace = N.Tptz, Order = 1)] public PTZSpeed Velocity;
        /// <summary>
        /// The timeout is kept as xs:duration text, not converted to a TimeSpan.
        /// </summary>
        [MessageBodyMember(Namespace = N.Tptz, Order = 2)] [XmlElement(DataType = "duration")] public string Timeout;
    }

    /// <summary>
    /// Memberless, so a successful ContinuousMove replies with an empty wrapper.
    /// </summary>
    [MessageContract(WrapperName = "ContinuousMoveResponse", WrapperNamespace = N.Tptz, IsWrapped = true)]
    public class ContinuousMoveResponse { }

    [MessageContract(WrapperName = "GetPresetTours", WrapperNamespace = N.Tptz, IsWrapped = true)]
    public class GetPresetToursRequest
    {
        [MessageBodyMember(Namespace = N.Tptz, Order = 0)] public string ProfileToken;
    }

    [MessageContract(WrapperName = "GetPresetToursResponse", WrapperNamespace = N.Tptz, IsWrapped = true)]
    public class GetPresetToursResponse
    {
        /// <summary>
        /// Each tour is written as its own PresetTour element with its token attribute and Name.
        /// </summary>
        [MessageBodyMember(Namespace = N.Tptz, Order = 0)] [XmlElement("PresetTour")] public PresetTour[] PresetTour;
    }
    #endregion

    #region Types of the operations the service does not support
    public class GeoLocation { }
    public class PTZPresetTourOptions { }
    public class GetCompatibleConfigurationsRequest { }
    public class GetCompatibleConfigurationsResponse { }
    #endregion
}
