/*
 * Serves the PTZ move, home and preset operations of the ONVIF service by turning each request's
 * profile token into a media PTZ configuration and driving its ptzControl. Each supported call
 * first finds the profile in _profileList and rejects it if its streamPrefix is empty. It then
 * takes the _mediaPtzConfigs entry whose token matches the profile's PTZConfiguration. Client
 * coordinates are mapped through Map onto the controller's Limits, while digital presets are
 * mapped from their stored ranges. The reserved onvif_home preset holds the home position:
 * SetHomePosition writes it, GotoHomePosition reads it and GetPresets hides it.
 */
using System;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using Onvif.Ptz;
using VxConnect.Config;

namespace Onvif
{
    public partial class OnvifService : Device.IDevice, Imaging.IImaging, Media.IMedia, IPTZ, Event.IEventService,
        Event.EventPortType, Event.NotificationProducer, Event.PullPointSubscription, Event.SubscriptionManager,
        Event.PullSubscriptionManager
    {
        #region Ptz methods

        /// <summary>
        /// Moves to an absolute position given in normalized client units; any axis left null in
        /// position or speed is passed to the controller as null.
        /// </summary>
        public void AbsoluteMove(string profileToken, PTZVector position, PTZSpeed speed)
        {
            // An unknown token, or a profile without a stream prefix, is rejected as an invalid
            // argument; the same two-step lookup opens each supported method below.
            var profile = _profileList.FirstOrDefault(prof => prof.token == profileToken);
            if (string.IsNullOrEmpty(profile?.streamPrefix))
                throw new Exceptions.OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name);

            // The profile holds only a reference; the controller lives on the matching
            // _mediaPtzConfigs entry, and a profile with no PTZ configuration gives a null token
            // and so no match.
            var ptzConfiguration = _mediaPtzConfigs.FirstOrDefault(cfg => cfg.token == profile.PTZConfiguration?.token);
            if (ptzConfiguration == null)
                throw new Exceptions.OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name);

            // The Limits read here give the raw controller ranges that each axis below is mapped
            // onto.
            var conData = ptzConfiguration.ptzControl.GetPtzControllerData();
            int? pan_val = null;
            int? tilt_val = null;
            int? zoom_val = null;
            int? pan_speed = null;
            int? tilt_speed = null;

            // Pan and tilt accept only -1..1; one value outside that range fails the whole call
            // before any move is sent.
            if (position?.PanTilt?.x != null)
            {
                if (position.PanTilt.x > 1 || position.PanTilt.x < -1)
                    throw new Exceptions.OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name, "InvalidPosition");

                // A pan maximum of 0 is taken as unset and replaced by 35999 before mapping.
                var max = conData.Limits.Pan.Max == 0 ? 35999 : conData.Limits.Pan.Max;
                var tmp = Map(-1, 1, conData.Limits.Pan.Min, max, position.PanTilt.x);
                // Convert.ToInt32 rounds to the nearest integer, halves to the even neighbour,
                // rather than truncating.
                pan_val = Convert.ToInt32(tmp);
            }

            if (position?.PanTilt?.y != null)
            {
                if (position.PanTilt.y > 1 || position.PanTilt.y < -1)
                    throw new Exceptions.OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name, "InvalidPosition");

                var tmp = Map(-1, 1, conData.Limits.Tilt.Min, conData.Limits.Tilt.Max, position.PanTilt.y);
                tilt_val = Convert.ToInt32(tmp);
            }

            // Zoom is one-sided: only 0..1 is valid, mapped onto the zoom limits.
            if (position?.Zoom?.x != null)
            {
                if (position.Zoom.x > 1 || position.Zoom.x < 0)
                    throw new Exceptions.OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name, "InvalidPosition");

                var tmp = Map(0, 1, conData.Limits.Zoom.Min, conData.Limits.Zoom.Max, position.Zoom.x);
                zoom_val = Convert.ToInt32(tmp);
            }

            // Speeds must lie in 0..1 and are then rounded, so only 0 or 1 reaches the controller:
            // 0.4 and 0.5 give 0, while 0.6 and 1 give 1.
            if (speed?.PanTilt?.x != null)
            {
                if (speed.PanTilt.x > 1 || speed.PanTilt.x < 0)
                    throw new Exceptions.OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name, "InvalidSpeed");

                pan_speed = Convert.ToInt32(speed.PanTilt.x);
            }

            if (speed?.PanTilt?.y != null)
            {
                if (speed.PanTilt.y > 1 || speed.PanTilt.y < 0)
                    throw new Exceptions.OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name, "InvalidSpeed");

                tilt_speed = Convert.ToInt32(speed.PanTilt.y);
            }

            // The trailing 1 is passed unchanged by every move call in this file.
            ptzConfiguration.ptzControl.AbsoluteMove(pan_val, tilt_val, zoom_val, pan_speed, tilt_speed, 1);
            // The move is reported as Left with no preset, as RelativeMove and GotoHomePosition
            // also do; only GotoPreset reports a preset.
            AddPresetEvent("Left", profile.PTZConfiguration, null);
        }

        /// <summary>
        /// Preset tour creation is refused with an action-not-supported fault; GeoMove,
        /// GetCompatibleConfigurations and the other tour-editing calls below answer the same way.
        /// </summary>
        [return: MessageParameter(Name = "PresetTourToken")]
        public string CreatePresetTour(string profileToken)
        {
            throw new Exceptions.OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        public void GeoMove(string profileToken, GeoLocation target, PTZSpeed speed, float areaHeight, float areaWidth)
        {
            throw new Exceptions.OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "PTZConfiguration")]
        public GetCompatibleConfigurationsResponse GetCompatibleConfigurations(GetCompatibleConfigurationsRequest request)
        {
            throw new Exceptions.OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Lists the controller's digital presets as ONVIF presets whose token is the controller's
        /// preset index, the same index that GotoPreset and RemovePreset parse back.
        /// </summary>
        [return: MessageParameter(Name = "Preset")]
        public GetPresetsResponse GetPresets(GetPresetsRequest request)
        {
            var response = new GetPresetsResponse();
            var profile = _profileList.FirstOrDefault(prof => prof.token == request.ProfileToken);
            if (string.IsNullOrEmpty(profile?.streamPrefix))
                throw new Exceptions.OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name);

            var ptzConfiguration = _mediaPtzConfigs.FirstOrDefault(cfg => cfg.token == profile.PTZConfiguration?.token);
            if (ptzConfiguration == null)
                throw new Exceptions.OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name);

            var presets = ptzConfiguration.ptzControl.GetPresets();
            // The array is sized to every controller preset; the slots of those skipped below are
            // dropped before it is returned.
            response.Preset = new PTZPreset[presets.Count];
            for (var index = 0; index < presets.Count; index++)
            {
                // Non-digital presets and the reserved home preset are left out, and their slots
                // stay null.
                if (!presets[index].IsDigital || presets[index].Name == "onvif_home")
                    continue;

                // The token is the decimal string of Index, so index 7 gives "7".
                var p = new PTZPreset { Name = presets[index].Name, token = presets[index].Index.ToString() };
                // Digital presets hold pan -180..180, tilt 0..180 and zoom 0..100, as GotoPreset reads
                // them; each is mapped into the client's -1..1 (zoom 0..1).
                var panResult = Map(-180, 180, -1, 1, presets[index].X);
                var tiltResult = Map(0, 180, -1, 1, presets[index].Y);
                var zoomResult = Map(0, 100, 0, 1, presets[index].Z);
                p.PTZPosition = new PTZVector
                {
                    PanTilt = new Vector2D { x = panResult, y = tiltResult },
                    Zoom = new Vector1D { x = zoomResult }
                };

                // Storing at index keeps each preset in the order it had in the controller list.
                response.Preset[index] = p;
            }

            // Dropping the null slots leaves an empty array, not null, when there is no digital
            // preset.
            response.Preset = response.Preset.Where(preset => preset != null).ToArray();
            return response;
        }

        /// <summary>
        /// Looks up one preset tour, modelled by the controller's patterns; a pattern's Name serves
        /// as both its name and its token.
        /// </summary>
        [return: MessageParameter(Name = "PresetTour")]
        public PresetTour GetPresetTour(string profileToken, string presetTourToken)
        {
            var response = new PresetTour();
            var profile = _profileList.FirstOrDefault(prof => prof.token == profileToken);
            if (string.IsNullOrEmpty(profile?.streamPrefix))
                throw new Exceptions.OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name);

            var ptzConfiguration = _mediaPtzConfigs.FirstOrDefault(cfg => cfg.token == profile.PTZConfiguration?.token);
            if (ptzConfiguration == null)
                throw new Exceptions.OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name);

            // A token matching no pattern name is an invalid argument; only Name and token are
            // filled in, so no steps or status are returned.
            var ptzPattern = ptzConfiguration.ptzControl.GetPatterns().FirstOrDefault(item => item.Name == presetTourToken);
            if (ptzPattern != null)
            {
                response.Name = ptzPattern.Name;
                response.token = ptzPattern.Name;
            }
            else
                throw new Exceptions.OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name);

            return response;
        }

        [return: MessageParameter(Name = "Options")]
        public PTZPresetTourOptions GetPresetTourOptions(string profileToken, string presetTourToken)
        {
            throw new Exceptions.OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "PresetTour")]
        public GetPresetToursResponse GetPresetTours(GetPresetToursRequest request)
        {
            var response = new GetPresetToursResponse();
            var profile = _profileList.FirstOrDefault(prof => prof.token == request.ProfileToken);
            if (string.IsNullOrEmpty(profile?.streamPrefix))
                throw new Exceptions.OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name);

            var ptzConfiguration = _mediaPtzConfigs.FirstOrDefault(cfg => cfg.token == profile.PTZConfiguration?.token);
            if (ptzConfiguration == null)
                throw new Exceptions.OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name);

            // Each controller pattern becomes one tour, in controller order and unfiltered; none
            // is hidden the way the home preset is.
            var patterns = ptzConfiguration.ptzControl.GetPatterns();
            response.PresetTour = new PresetTour[patterns.Count];
            for (var index = 0; index < patterns.Count; index++)
            {
                var p = new PresetTour { Name = patterns[index].Name, token = patterns[index].Name };
                response.PresetTour[index] = p;
            }

            return response;
        }

        /// <summary>
        /// Sends the camera to the position stored in the onvif_home preset, or to the minimum of
        /// each axis when there is no digital home preset.
        /// </summary>
        public void GotoHomePosition(string profileToken, PTZSpeed speed)
        {
            var profile = _profileList.FirstOrDefault(prof => prof.token == profileToken);
            if (string.IsNullOrEmpty(profile?.streamPrefix))
                throw new Exceptions.OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name);

            var ptzConfiguration = _mediaPtzConfigs.FirstOrDefault(cfg => cfg.token == profile.PTZConfiguration?.token);
            if (ptzConfiguration == null)
                throw new Exceptions.OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name);

            int? pan_speed = null;
            int? tilt_speed = null;
            // Speed is checked before any controller data is read, so an out-of-range speed fails
            // even when no home has been set.
            if (speed?.PanTilt?.x != null)
            {
                if (speed.PanTilt.x > 1 || speed.PanTilt.x < 0)
                    throw new Exceptions.OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name, "InvalidSpeed");

                pan_speed = Convert.ToInt32(speed.PanTilt.x);
            }

            if (speed?.PanTilt?.y != null)
            {
                if (speed.PanTilt.y > 1 || speed.PanTilt.y < 0)
                    throw new Exceptions.OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name, "InvalidSpeed");

                tilt_speed = Convert.ToInt32(speed.PanTilt.y);
            }

            var controllerData = ptzConfiguration.ptzControl.GetPtzControllerData();
            // The home preset is found by name only; a non-digital entry with that name falls
            // through to the minimum-limit move.
            var preset = ptzConfiguration.ptzControl.GetPresets().FirstOrDefault(item => item.Name == "onvif_home");
            if (preset != null && preset.IsDigital)
            {
                // Here an unset pan maximum becomes 36000, as in GotoPreset, whereas AbsoluteMove
                // and RelativeMove use 35999.
                var maxPan = controllerData.Limits.Pan.Max == 0 ? 36000 : controllerData.Limits.Pan.Max;
                // Unlike GetPresets, which maps stored values toward the client, this maps them
                // straight onto the controller limits.
                var panResult = Map(-180, 180, controllerData.Limits.Pan.Min, maxPan, preset.X);
                var tiltResult = Map(0, 180, controllerData.Limits.Tilt.Min, controllerData.Limits.Tilt.Max, preset.Y);
                var zoomResult = Map(0, 100, controllerData.Limits.Zoom.Min, controllerData.Limits.Zoom.Max, preset.Z);
                // The casts truncate toward zero rather than round as Convert.ToInt32 does in
                // AbsoluteMove: a mapped 12.9 becomes 12.
                ptzConfiguration.ptzControl.AbsoluteMove((int)panResult, (int)tiltResult, (int)zoomResult, pan_speed, tilt_speed, 1);
            }
            else
            {
                // Without a usable home, the minimum of the pan, tilt and zoom limits is the
                // target.
                ptzConfiguration.ptzControl.AbsoluteMove(controllerData.Limits.Pan.Min, controllerData.Limits.Tilt.Min,
                    controllerData.Limits.Zoom.Min, pan_speed, tilt_speed, 1);
            }

            // The event is reported as Left with no preset, even when the home preset drove the
            // move.
            AddPresetEvent("Left", profile.PTZConfiguration, null);
        }

        /// <summary>
        /// Moves to a digital preset named by the index token that GetPresets hands out, then
        /// raises an Invoked event that carries that preset.
        /// </summary>
        public void GotoPreset(string profileToken, string presetToken, PTZSpeed speed)
        {
            var profile = _profileList.FirstOrDefault(prof => prof.token == profileToken);
            if (string.IsNullOrEmpty(profile?.streamPrefix))
                throw new Exceptions.OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name);

            var ptzConfiguration = _mediaPtzConfigs.FirstOrDefault(cfg => cfg.token == profile.PTZConfiguration?.token);
            if (ptzConfiguration == null)
                throw new Exceptions.OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name);

            // A token that is not an integer is an invalid argument, as in RemovePreset.
            if (!int.TryParse(presetToken, out var presetIndex))
                throw new Exceptions.OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name);

            // A token that parses but matches no index, or one that names a non-digital preset,
            // ends in the invalid-argument throw after the else.
            var preset = ptzConfiguration.ptzControl.GetPresets().FirstOrDefault(item => item.Index == presetIndex);
            if (preset != null && preset.IsDigital)
            {
                var controllerData = ptzConfiguration.ptzControl.GetPtzControllerData();
                var maxPan = controllerData.Limits.Pan.Max == 0 ? 36000 : controllerData.Limits.Pan.Max;
                var panResult = Map(-180, 180, controllerData.Limits.Pan.Min, maxPan, preset.X);
                var tiltResult = Map(0, 180, controllerData.Limits.Tilt.Min, controllerData.Limits.Tilt.Max, preset.Y);
                var zoomResult = Map(0, 100, controllerData.Limits.Zoom.Min, controllerData.Limits.Zoom.Max, preset.Z);
                int? pan_speed = null;
                int? tilt_speed = null;
                // Speed is checked only once the preset is known to be digital, so a missing
                // preset gives the generic invalid argument rather than InvalidSpeed.
                if (speed?.PanTilt?.x != null)
                {
                    if (speed.PanTilt.x > 1 || speed.PanTilt.x < 0)
                        throw new Exceptions.OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name, "InvalidSpeed");

                    pan_speed = Convert.ToInt32(speed.PanTilt.x);
                }

                if (speed?.PanTilt?.y != null)
                {
                    if (speed.PanTilt.y > 1 || speed.PanTilt.y < 0)
                        throw new Exceptions.OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name, "InvalidSpeed");

                    tilt_speed = Convert.ToInt32(speed.PanTilt.y);
                }

                // The casts truncate the mapped positions, as in GotoHomePosition.
                ptzConfiguration.ptzControl.AbsoluteMove((int)panResult, (int)tiltResult, (int)zoomResult, pan_speed, tilt_speed, 1);
                // The event is Invoked and carries the preset object, unlike the Left events of
                // plain moves.
                AddPresetEvent("Invoked", profile.PTZConfiguration, preset);
            }
            else
                throw new Exceptions.OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name);
        }

        public void ModifyPresetTour(string profileToken, PresetTour presetTour)
        {
            throw new Exceptions.OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        public void OperatePresetTour(string profileToken, string presetTourToken, PTZPresetTourOperation operation)
        {
            throw new Exceptions.OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Moves by an offset: each nonzero component is mapped from 0..1 onto its axis limits, and
        /// the results go to the controller's RelativeMove.
        /// </summary>
        public void RelativeMove(string profileToken, PTZVector translation, PTZSpeed speed)
        {
            var profile = _profileList.FirstOrDefault(prof => prof.token == profileToken);
            if (string.IsNullOrEmpty(profile?.streamPrefix))
                throw new Exceptions.OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name);

            var ptzConfiguration = _mediaPtzConfigs.FirstOrDefault(cfg => cfg.token == profile.PTZConfiguration?.token);
            if (ptzConfiguration == null)
                throw new Exceptions.OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name);

            var conData = ptzConfiguration.ptzControl.GetPtzControllerData();
            int? pan_val = null;
            int? tilt_val = null;
            int? zoom_val = null;
            int? pan_speed = null;
            int? tilt_speed = null;

            // Zero components are skipped, so their value stays null; pan passes its signed value
            // straight into Map, while tilt and zoom below map the magnitude and then restore the
            // sign.
            if (translation?.PanTilt?.x != null && Math.Abs(translation.PanTilt.x) > 0)
            {
                var max = conData.Limits.Pan.Max == 0 ? 35999 : conData.Limits.Pan.Max;
                var tmp = Map(0, 1, conData.Limits.Pan.Min, max, translation.PanTilt.x);
                pan_val = Convert.ToInt32(tmp);
            }

            if (translation?.PanTilt?.y != null && Math.Abs(translation.PanTilt.y) > 0)
            {
                // Tilt maps the magnitude through 0..1 onto the tilt range, then reapplies the sign
                // on the next line. A translation of 0.25 therefore keeps the sign of y.
                var tmp = Map(0, 1, conData.Limits.Tilt.Min, conData.Limits.Tilt.Max, Math.Abs(translation.PanTilt.y));
                tmp = Math.Abs(tmp) * Math.Sign(translation.PanTilt.y);
                tilt_val = Convert.ToInt32(tmp);
            }

            // Zoom uses the same magnitude-then-sign scheme as tilt, so a negative zoom
            // translation gives a negative controller value.
            if (translation?.Zoom?.x != null && Math.Abs(translation.Zoom.x) > 0)
            {
                var tmp = Map(0, 1, conData.Limits.Zoom.Min, conData.Limits.Zoom.Max, Math.Abs(translation.Zoom.x));
                tmp = Math.Abs(tmp) * Math.Sign(translation.Zoom.x);
                zoom_val = Convert.ToInt32(tmp);
            }

            // Speeds here are converted without a range check; Convert.ToInt32 rounds halves to
            // even, so 0.5 gives 0 and 1.5 gives 2.
            if (speed?.PanTilt?.x != null)
            {
                pan_speed = Convert.ToInt32(speed.PanTilt.x);
            }

            if (speed?.PanTilt?.y != null)
            {
                tilt_speed = Convert.ToInt32(speed.PanTilt.y);
            }

            ptzConfiguration.ptzControl.RelativeMove(pan_val, tilt_val, zoom_val, pan_speed, tilt_speed, 1);
            AddPresetEvent("Left", profile.PTZConfiguration, null);
        }

        /// <summary>
        /// Deletes a preset by its index token, after confirming that the controller has a preset
        /// with that index.
        /// </summary>
        public void RemovePreset(string profileToken, string presetToken)
        {
            var profile = _profileList.FirstOrDefault(prof => prof.token == profileToken);
            if (string.IsNullOrEmpty(profile?.streamPrefix))
                throw new Exceptions.OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name);

            var ptzConfiguration = _mediaPtzConfigs.FirstOrDefault(cfg => cfg.token == profile.PTZConfiguration?.token);
            if (ptzConfiguration == null)
                throw new Exceptions.OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name);

            // A non-integer token fails here, before the controller is asked.
            if (!int.TryParse(presetToken, out var presetIndex))
                throw new Exceptions.OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name);

            // Any controller preset with that index qualifies, digital or not; an unknown index is
            // an invalid argument rather than a silent no-op.
            if (ptzConfiguration.ptzControl.GetPresets().Any(preset => preset.Index == presetIndex))
                ptzConfiguration.ptzControl.DeletePreset(presetIndex);
            else
                throw new Exceptions.OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name);
        }

        public void RemovePresetTour(string profileToken, string presetTourToken)
        {
            throw new Exceptions.OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "AuxiliaryResponse")]
        public string SendAuxiliaryCommand(string profileToken, string auxiliaryData)
        {
            throw new Exceptions.OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Rewrites the reserved onvif_home preset that GotoHomePosition reads and GetPresets
        /// hides.
        /// </summary>
        public void SetHomePosition(string profileToken)
        {
            var profile = _profileList.FirstOrDefault(prof => prof.token == profileToken);
            if (string.IsNullOrEmpty(profile?.streamPrefix))
                throw new Exceptions.OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name);

            var ptzConfiguration = _mediaPtzConfigs.FirstOrDefault(cfg => cfg.token == profile.PTZConfiguration?.token);
            if (ptzConfiguration == null)
                throw new Exceptions.OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name);

            // Any existing entry with that name is deleted by name first, whether or not it was
            // digital, and then a new digital preset is added under the same name.
            if (ptzConfiguration.ptzControl.GetPresets().Any(preset => preset.Name.ToString() == "onvif_home"))
                ptzConfiguration.ptzControl.DeletePreset("onvif_home");

            ptzConfiguration.ptzControl.AddDigitalPreset("onvif_home", null);
        }

        #endregion
    }
}
