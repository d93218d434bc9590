// ONVIF imaging service (timg) messages and the schema (tt) types it uses: only the members the service code uses.
namespace Onvif.Imaging
{
    using System.ServiceModel;
    using System.Xml.Serialization;
    using N = Onvif.OnvifNamespaces;

    #region Schema types (tt)
    /// <summary>
    /// XmlSerializer writes enum values by member name, so these go on the wire as AUTO, MANUAL,
    /// IDLE and so on. Renaming a member changes the XML.
    /// </summary>
    [XmlType(Namespace = N.Tt)]
    public enum ExposureMode { AUTO, MANUAL }

    [XmlType(Namespace = N.Tt)]
    public enum AutoFocusMode { AUTO, MANUAL }

    [XmlType(Namespace = N.Tt)]
    public enum MoveStatus { IDLE, MOVING, UNKNOWN }

    [XmlType(Namespace = N.Tt)]
    public class FloatRange
    {
        public float Min;
        public float Max;
    }

    [XmlType(Namespace = N.Tt)]
    public class ImagingSettings20
    {
        public Exposure20 Exposure;
        public FocusConfiguration20 Focus;
    }

    [XmlType(Namespace = N.Tt)]
    public class Exposure20
    {
        /// <summary>
        /// Mode has no Specified flag and is always written. Each iris value is written only while
        /// its Specified flag is true, so set the flag together with the value.
        /// </summary>
        public ExposureMode Mode;
        public float MinIris;
        [XmlIgnore] public bool MinIrisSpecified;
        public float MaxIris;
        [XmlIgnore] public bool MaxIrisSpecified;
        public float Iris;
        [XmlIgnore] public bool IrisSpecified;
    }

    [XmlType(Namespace = N.Tt)]
    public class FocusConfiguration20
    {
        /// <summary>
        /// AutoFocusMode is always written; DefaultSpeed is written only when DefaultSpeedSpecified
        /// is true.
        /// </summary>
        public AutoFocusMode AutoFocusMode;
        public float DefaultSpeed;
        [XmlIgnore] public bool DefaultSpeedSpecified;
    }

    [XmlType(Namespace = N.Tt)]
    public class ImagingOptions20
    {
        public ExposureOptions20 Exposure;
        public FocusOptions20 Focus;
    }

    [XmlType(Namespace = N.Tt)]
    public class ExposureOptions20
    {
        /// <summary>
        /// Each allowed mode is a repeated Mode element with no container; AutoFocusModes below
        /// works the same way.
        /// </summary>
        [XmlElement("Mode")] public ExposureMode[] Mode;
        public FloatRange Iris;
    }

    [XmlType(Namespace = N.Tt)]
    public class FocusOptions20
    {
        [XmlElement("AutoFocusModes")] public AutoFocusMode[] AutoFocusModes;
        public FloatRange DefaultSpeed;
    }

    [XmlType(Namespace = N.Tt)]
    public class FocusMove
    {
        public ContinuousFocus Continuous;
    }

    [XmlType(Namespace = N.Tt)]
    public class ContinuousFocus
    {
        /// <summary>
        /// Speed has no Specified flag, so it is always written, as 0 when unset.
        /// </summary>
        public float Speed;
    }

    [XmlType(Namespace = N.Tt)]
    public class MoveOptions20
    {
        public ContinuousFocusOptions Continuous;
    }

    [XmlType(Namespace = N.Tt)]
    public class ContinuousFocusOptions
    {
        public FloatRange Speed;
    }

    [XmlType(Namespace = N.Tt)]
    public class ImagingStatus20
    {
        /// <summary>
        /// The element is named FocusStatus20, after the field.
        /// </summary>
        public FocusStatus20 FocusStatus20;
    }

    [XmlType(Namespace = N.Tt)]
    public class FocusStatus20
    {
        public float Position;
        public MoveStatus MoveStatus;
    }

    /// <summary>
    /// No members, so GetCurrentPreset returns an empty Preset element.
    /// </summary>
    [XmlType(Namespace = N.Tt)]
    public class ImagingPreset { }
    #endregion

    #region Imaging service types (timg)
    [XmlType(Namespace = N.Timg)]
    public class Capabilities
    {
        /// <summary>
        /// Capabilities are attributes, each written only while its Specified flag is true.
        /// </summary>
        [XmlAttribute] public bool ImageStabilization;
        [XmlIgnore] public bool ImageStabilizationSpecified;
        [XmlAttribute] public bool Presets;
        [XmlIgnore] public bool PresetsSpecified;
    }
    #endregion

    #region Messages
    [MessageContract(WrapperName = "GetPresets", WrapperNamespace = N.Timg, IsWrapped = true)]
    public class GetPresetsRequest
    {
        /// <summary>
        /// The token is the only body element inside the timg:GetPresets wrapper.
        /// </summary>
        [MessageBodyMember(Namespace = N.Timg, Order = 0)] public string VideoSourceToken;
    }

    /// <summary>
    /// No members, so the reply is an empty GetPresetsResponse wrapper.
    /// </summary>
    [MessageContract(WrapperName = "GetPresetsResponse", WrapperNamespace = N.Timg, IsWrapped = true)]
    public class GetPresetsResponse { }
    #endregion
}
