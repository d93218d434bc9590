/*
 * Builds ONVIF PTZ configuration objects, one per stream, in either the PTZ service's or the Media
 * service's PTZConfiguration shape, chosen by the generic type argument. Each stream's URI path
 * and its owning system's credentials are used to open a PtzControl. The stream is skipped when no
 * system matches or that constructor throws. Both shapes are then filled by one shared block of
 * dynamic assignments with generic ranges, spaces and speeds, and cast back to T.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VxConnect.Config;
using VxConnect.Framework;
using Onvif.Device;
using System.ServiceModel;
using Onvif.Imaging;
using Onvif.Media;
using Onvif.Ptz;
using Onvif.Event;

namespace Onvif
{
    public partial class OnvifService : IDevice, IImaging, IMedia, IPTZ, IEventService, EventPortType, NotificationProducer, PullPointSubscription, SubscriptionManager, PullSubscriptionManager
    {

        /// <summary>
        /// T selects the shape: Ptz.PTZConfiguration takes the first branch, and any other T takes
        /// the Media branch. An empty dictionary yields an empty list.
        /// </summary>
        private List<T> BuildPtzConfigurations<T>(Dictionary<string, StreamInfo> streams)
        {
            var ptzConfigurations = new List<T>();

            foreach (var stream in streams)
            {
                var uriResult = new System.Uri(stream.Value.Uri);
                var prefixSegment = uriResult.Segments[1];
                var streamName = uriResult.Segments.Last();
                // The first known system whose Id equals the stream source's SystemId is used.
                var sys = VxConnect.Framework.Core.Instance.GetVxSystems(false).FirstOrDefault(vxSystem => vxSystem.Id == stream.Value.Source.SystemId);

                if (sys == null)
                    continue;

                PtzControl ptzControl;
                try
                {
                    // The matched system's username and password are passed along. A constructor
                    // failure drops only this stream, not the whole list.
                    ptzControl = new PtzControl($"{prefixSegment}{streamName}", sys.Username, sys.Password, false);
                }
                catch (Exception)
                {
                    continue;
                }

                // The two PTZConfiguration types share member names but no common type, so dynamic
                // lets the assignments below serve both. Members are bound at run time, so a name
                // missing from the chosen type throws there.
                dynamic ptzConfig;
                if (typeof(T) == typeof(Ptz.PTZConfiguration))
                {
                    ptzConfig = new Ptz.PTZConfiguration
                    {
                        PanTiltLimits = new Ptz.PanTiltLimits
                        {
                            Range = new Ptz.Space2DDescription
                            {
                                XRange = new Ptz.FloatRange(),
                                YRange = new Ptz.FloatRange()
                            }
                        },

                        ZoomLimits = new Ptz.ZoomLimits
                        {
                            Range = new Ptz.Space1DDescription
                            {
                                XRange = new Ptz.FloatRange()
                            }
                        },

                        DefaultPTZSpeed = new Ptz.PTZSpeed
                        {
                            PanTilt = new Ptz.Vector2D
                            {
                                space = "http://www.onvif.org/ver10/tptz/PanTiltSpaces/GenericSpeedSpace"
                            },
                            Zoom = new Ptz.Vector1D()
                        }
                    };
                }
                else
                {
                    ptzConfig = new Media.PTZConfiguration
                    {
                        PanTiltLimits = new Media.PanTiltLimits
                        {
                            Range = new Media.Space2DDescription
                            {
                                XRange = new Media.FloatRange(),
                                YRange = new Media.FloatRange()
                            }
                        },

                        ZoomLimits = new Media.ZoomLimits
                        {
                            Range = new Media.Space1DDescription
                            {
                                XRange = new Media.FloatRange()
                            }
                        },

                        DefaultPTZSpeed = new Media.PTZSpeed
                        {
                            PanTilt = new Media.Vector2D
                            {
                                space = "http://www.onvif.org/ver10/tptz/PanTiltSpaces/GenericSpeedSpace"
                            },
                            Zoom = new Media.Vector1D()
                        }
                    };
                }

                // Nested objects are created in the initializers above so that the nested
                // assignments that follow do not hit null.
                ptzConfig.ptzControl = ptzControl;
                // Node token, name and token all derive from the stream name, so two streams with
                // the same Name get identical tokens.
                ptzConfig.NodeToken = stream.Value.Name + "_ptz";
                ptzConfig.UseCount = 0;
                ptzConfig.Name = stream.Value.Name + "_ptz";
                ptzConfig.token = stream.Value.Name + "_ptz";
                ptzConfig.PanTiltLimits.Range.URI = "http://www.onvif.org/ver10/tptz/PanTiltSpaces/PositionGenericSpace";
                // Pan and tilt use the normalized range -1 to 1, while zoom below uses 0 to 1.
                ptzConfig.PanTiltLimits.Range.XRange.Min = -1F;
                ptzConfig.PanTiltLimits.Range.XRange.Max = 1F;
                ptzConfig.PanTiltLimits.Range.YRange.Min = -1F;
                ptzConfig.PanTiltLimits.Range.YRange.Max = 1F;

                ptzConfig.ZoomLimits.Range.URI = "http://www.onvif.org/ver10/tptz/ZoomSpaces/PositionGenericSpace";
                ptzConfig.ZoomLimits.Range.XRange.Min = 0F;
                ptzConfig.ZoomLimits.Range.XRange.Max = 1F;

                ptzConfig.DefaultAbsolutePantTiltPositionSpace = "http://www.onvif.org/ver10/tptz/PanTiltSpaces/PositionGenericSpace";
                ptzConfig.DefaultAbsoluteZoomPositionSpace = "http://www.onvif.org/ver10/tptz/ZoomSpaces/PositionGenericSpace";
                ptzConfig.DefaultRelativePanTiltTranslationSpace = "http://www.onvif.org/ver10/tptz/PanTiltSpaces/TranslationGenericSpace";
                ptzConfig.DefaultRelativeZoomTranslationSpace = "http://www.onvif.org/ver10/tptz/ZoomSpaces/TranslationGenericSpace";
                ptzConfig.DefaultContinuousPanTiltVelocitySpace = "http://www.onvif.org/ver10/tptz/PanTiltSpaces/VelocityGenericSpace";
                ptzConfig.DefaultContinuousZoomVelocitySpace = "http://www.onvif.org/ver10/tptz/ZoomSpaces/VelocityGenericSpace";
                ptzConfig.DefaultPTZSpeed.PanTilt.space = "http://www.onvif.org/ver10/tptz/PanTiltSpaces/GenericSpeedSpace";
                ptzConfig.DefaultPTZSpeed.PanTilt.x = 1F;
                ptzConfig.DefaultPTZSpeed.PanTilt.y = 1F;
                ptzConfig.DefaultPTZSpeed.Zoom.space = "http://www.onvif.org/ver10/tptz/ZoomSpaces/ZoomGenericSpeedSpace";
                ptzConfig.DefaultPTZSpeed.Zoom.x = 1F;
                // An xs:duration value meaning ten seconds.
                ptzConfig.DefaultPTZTimeout = "PT10S";

                // GetUnderlyingType returns null for these non-nullable types, so the cast target
                // is typeof(T) itself. ChangeType hands back the object as is when its type
                // already equals T.
                ptzConfigurations.Add((T)Convert.ChangeType(ptzConfig, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T)));
            }

            return ptzConfigurations;
        }
    }
}
