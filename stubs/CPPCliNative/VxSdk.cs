// Declarations of native types, not implementations: the native video SDK's records and
// interfaces (namespace VxSdk) that Module1 (CPPCli/src) points to. Unmanaged structs whose layout
// is native (Module1 reaches their fields by byte offset); VxResult.Value and VxLogLevel.Value are
// the SDK's result and log-level codes.
namespace VxSdk
{
    internal struct VxResult
    {
        internal enum Value { }
    }
    internal struct VxLogLevel
    {
        internal enum Value { }
    }
    internal struct IVxSystem { }
    internal struct VxCollectionFilter { }
    internal struct VxInternalEvent { }
    internal struct VxKvObject { }
    internal struct VxLoginInfo { }
    internal struct VxMonitorPosition { }
    internal struct VxNewBookmark { }
    internal struct VxNewClip { }
    internal struct VxNewDataObject { }
    internal struct VxNewDevice { }
    internal struct VxNewDeviceAssignment { }
    internal struct VxNewDrawing { }
    internal struct VxNewEvent { }
    internal struct VxNewExport { }
    internal struct VxNewExportClip { }
    internal struct VxNewMarker { }
    internal struct VxNewMonitor { }
    internal struct VxNewNotification { }
    internal struct VxNewPixelSearch { }
    internal struct VxNewPrivilege { }
    internal struct VxNewRule { }
    internal struct VxNewSchedule { }
    internal struct VxNewScheduleTrigger { }
    internal struct VxNewSituation { }
    internal struct VxNewTag { }
    internal struct VxNewTimeTable { }
    internal struct VxNewUser { }
    internal struct VxRect { }
    internal struct VxSdkEventSourceNotify { }
    internal struct VxSdkEventSvcNotify { }
    internal struct VxSdkFilePlaybackBase { }
    internal struct VxSdkFilePlaybackNotify { }
    internal struct VxSdkFileStreamingBase { }
    internal struct VxSdkFileStreamingNotify { }
    internal struct VxSdkTime { }
    internal struct VxString { }
    internal struct VxTimeRange { }
    internal struct Range_t { }
    internal struct Size_t { }
    internal struct TimeRange_t { }
    internal struct hq { }
    internal struct ih { }
    internal struct ii { }
    internal struct ja { }
    internal struct jx { }
    internal struct kf { }
    internal struct li { }
    internal struct lj { }
    internal struct lk { }
    internal struct ll { }
    internal struct lm { }
    internal struct ln { }
    internal struct lo { }
    internal struct lx { }
    internal struct ly { }
    internal struct lz { }
    internal struct ma { }
    internal struct mw { }
    internal struct mx { }
    internal struct oh { }
    internal struct oy { }
    internal struct oz { }
    internal struct ph { }
    internal struct pi { }
}
