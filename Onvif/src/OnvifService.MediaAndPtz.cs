/*
 * Serves the media and PTZ (pan/tilt/zoom) parts of an ONVIF device service over WCF. Most media
 * operations throw an ONVIF not-supported error, and the media capabilities reply is fixed. The
 * PTZ operations resolve a profile from _profileList and accept it only if its streamPrefix
 * matches the caller's account from GetAccountFromContext, compared case-insensitively. They then
 * find the matching entry in _mediaPtzConfigs and drive or read its ptzControl. Node and
 * configuration descriptions advertise ONVIF generic spaces: pan/tilt in -1..1, zoom position in
 * 0..1, and speeds in 0..1. GetStatus converts raw controller positions into those same ranges
 * with Map.
 */
using System;
using System.Linq;
using System.ServiceModel;
using Onvif.Ptz;
using NLog;
using VxConnect.Config;
using VxConnect.Framework;
using System.Reflection;
using Onvif.Exceptions;

namespace Onvif
{
    public partial class OnvifService : Onvif.Media.IMedia, Onvif.Ptz.IPTZ
    {
        /// <inheritdoc />
        [return: MessageParameter(Name = "Configuration")]
        public Media.VideoAnalyticsConfiguration GetVideoAnalyticsConfiguration(string configurationToken)
        {
            // MethodInfo.GetCurrentMethod().Name passes the operation's own name into the fault,
            // so each stub below can use the same line unchanged.
            throw new OnvifActionNotSupportedException(MethodInfo.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "Configurations")]
        public Media.GetVideoAnalyticsConfigurationsResponse GetVideoAnalyticsConfigurations(
            Media.GetVideoAnalyticsConfigurationsRequest request)
        {
            throw new OnvifActionNotSupportedException(MethodInfo.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "VideoSourceModes")]
        public Media.GetVideoSourceModesResponse GetVideoSourceModes(Media.GetVideoSourceModesRequest request)
        {
            throw new OnvifActionNotSupportedException(MethodInfo.GetCurrentMethod().Name);
        }

        public void RemoveAudioDecoderConfiguration(string profileToken)
        {
            throw new OnvifActionNotSupportedException(MethodInfo.GetCurrentMethod().Name);
        }

        public void RemoveAudioEncoderConfiguration(string profileToken)
        {
            throw new OnvifActionNotSupportedException(MethodInfo.GetCurrentMethod().Name);
        }

        public void RemoveAudioOutputConfiguration(string profileToken)
        {
            throw new OnvifActionNotSupportedException(MethodInfo.GetCurrentMethod().Name);
        }

        public void RemoveAudioSourceConfiguration(string profileToken)
        {
            throw new OnvifActionNotSupportedException(MethodInfo.GetCurrentMethod().Name);
        }

        public void RemoveVideoAnalyticsConfiguration(string profileToken)
        {
            throw new OnvifActionNotSupportedException(MethodInfo.GetCurrentMethod().Name);
        }

        public void SetAudioDecoderConfiguration(Media.AudioDecoderConfiguration configuration, bool forcePersistence)
        {
            throw new OnvifActionNotSupportedException(MethodInfo.GetCurrentMethod().Name);
        }

        public void SetAudioEncoderConfiguration(Media.AudioEncoderConfiguration configuration, bool forcePersistence)
        {
            throw new OnvifActionNotSupportedException(MethodInfo.GetCurrentMethod().Name);
        }

        public void SetAudioOutputConfiguration(Media.AudioOutputConfiguration configuration, bool forcePersistence)
        {
            throw new OnvifActionNotSupportedException(MethodInfo.GetCurrentMethod().Name);
        }

        public void SetAudioSourceConfiguration(Media.AudioSourceConfiguration configuration, bool forcePersistence)
        {
            throw new OnvifActionNotSupportedException(MethodInfo.GetCurrentMethod().Name);
        }

        public Media.SetOSDResponse SetOSD(Media.SetOSDRequest request)
        {
            throw new OnvifActionNotSupportedException(MethodInfo.GetCurrentMethod().Name);
        }

        public void SetVideoAnalyticsConfiguration(Media.VideoAnalyticsConfiguration configuration, bool forcePersistence)
        {
            throw new OnvifActionNotSupportedException(MethodInfo.GetCurrentMethod().Name);
        }

        [return: System.ServiceModel.MessageParameter(Name = "Reboot")]
        public bool SetVideoSourceMode(string videoSourceToken, string videoSourceModeToken)
        {
            throw new OnvifActionNotSupportedException(MethodInfo.GetCurrentMethod().Name);
        }

        public void StartMulticastStreaming(string profileToken)
        {
            throw new OnvifActionNotSupportedException(MethodInfo.GetCurrentMethod().Name);
        }

        public void StopMulticastStreaming(string profileToken)
        {
            throw new OnvifActionNotSupportedException(MethodInfo.GetCurrentMethod().Name);
        }
        /// <summary>
        /// Explicit interface implementation, so it is reached only through the IMedia contract.
        /// The class also implements IPTZ, which is not handled in this partial file.
        /// </summary>
        Media.Capabilities Media.IMedia.GetServiceCapabilities()
        {
            Media.Capabilities response = new Media.Capabilities();

            response.ProfileCapabilities = new Media.ProfileCapabilities();
            // Advertises a single media profile per device, even though the PTZ methods below
            // search _profileList and may hold several entries filtered by account.
            response.ProfileCapabilities.MaximumNumberOfProfiles = 1;
            // The *Specified flags follow the XmlSerializer pattern: without them set to true, the
            // optional elements would be left out of the SOAP reply even though their values are
            // assigned.
            response.ProfileCapabilities.MaximumNumberOfProfilesSpecified = true;

            response.StreamingCapabilities = new Media.StreamingCapabilities();
            // All three transports (multicast, RTP over TCP and RTP over RTSP over TCP) are
            // reported as available. Both the flag and its Specified companion must be true for
            // each one to appear.
            response.StreamingCapabilities.RTPMulticastSpecified = true;
            response.StreamingCapabilities.RTP_TCPSpecified = true;
            response.StreamingCapabilities.RTP_RTSP_TCPSpecified = true;
            response.StreamingCapabilities.RTPMulticast = true;
            response.StreamingCapabilities.RTP_TCP = true;
            response.StreamingCapabilities.RTP_RTSP_TCP = true;

            return response;
        }

        public void AddPTZConfiguration(string profileToken, string configurationToken)
        {
            throw new OnvifActionNotSupportedException(MethodInfo.GetCurrentMethod().Name);
        }

        public void RemovePTZConfiguration(string profileToken)
        {
            throw new OnvifActionNotSupportedException(MethodInfo.GetCurrentMethod().Name);
        }


        [return: MessageParameter(Name = "PTZNode")]
        public Ptz.PTZNode GetNode(string nodeToken)
        {
            // The caller's account name is the key that decides which profiles this request may
            // see.
            string accountName = GetAccountFromContext();

            // Only the first profile whose PTZ configuration carries this node token is
            // considered. A profile without a PTZ configuration gives null here and never matches
            // a non-null token.
            Media.Profile profile = _profileList.FirstOrDefault(profiles => profiles.PTZConfiguration?.NodeToken == nodeToken);

            // Rejects the request when no profile matched, when its streamPrefix is null or empty,
            // or when it belongs to another account. All three cases raise the same NoEntity
            // fault.
            if (string.IsNullOrEmpty(profile?.streamPrefix) || !string.Equals(profile.streamPrefix, accountName,
                   StringComparison.CurrentCultureIgnoreCase))
            {
                throw new OnvifInvalidArgValException(MethodInfo.GetCurrentMethod().Name, "NoEntity");
            }

            // The node reuses the PTZ configuration's name and token. It reports a home position
            // that clients may move (FixedHomePosition false, with its Specified flag set so it is
            // serialized).
            Ptz.PTZNode node = new Ptz.PTZNode()
            {
                Name = profile.PTZConfiguration.Name,
                token = profile.PTZConfiguration.token,
                HomeSupported = true,
                FixedHomePosition = false,
                FixedHomePositionSpecified = true
            };

            // Each space array holds exactly one description, so clients are offered only the
            // generic space for every movement type.
            node.SupportedPTZSpaces = new PTZSpaces()
            {
                AbsolutePanTiltPositionSpace = new Space2DDescription[1],
                AbsoluteZoomPositionSpace = new Space1DDescription[1],
                ContinuousPanTiltVelocitySpace = new Space2DDescription[1],
                ContinuousZoomVelocitySpace = new Space1DDescription[1],
                RelativePanTiltTranslationSpace = new Space2DDescription[1],
                RelativeZoomTranslationSpace = new Space1DDescription[1],
                PanTiltSpeedSpace = new Space1DDescription[1],
                ZoomSpeedSpace = new Space1DDescription[1]

            };
            // Absolute pan and tilt are normalized to -1..1 on both axes. These are the same
            // ranges GetStatus maps controller positions into.
            node.SupportedPTZSpaces.AbsolutePanTiltPositionSpace[0] = new Space2DDescription()
            {
                URI = "http://www.onvif.org/ver10/tptz/PanTiltSpaces/PositionGenericSpace",
                XRange = new FloatRange() {Min = -1.0f, Max = 1.0f},
                YRange = new FloatRange() {Min = -1.0f, Max = 1.0f}
            };

            // Absolute zoom runs 0..1, so wide end to tele end, with no negative values.
            node.SupportedPTZSpaces.AbsoluteZoomPositionSpace[0] = new Space1DDescription()
            {
                URI = "http://www.onvif.org/ver10/tptz/ZoomSpaces/PositionGenericSpace",
                XRange = new FloatRange() {Min = 0.0f, Max = 1.0f}
            };

            node.SupportedPTZSpaces.ContinuousPanTiltVelocitySpace[0] = new Space2DDescription()
            {
                URI = "http://www.onvif.org/ver10/tptz/PanTiltSpaces/VelocityGenericSpace",
                XRange = new FloatRange() {Min = -1.0f, Max = 1.0f},
                YRange = new FloatRange() {Min = -1.0f, Max = 1.0f}
            };

            // Continuous zoom velocity is signed (-1..1), but ContinuousMove uses only its sign.
            node.SupportedPTZSpaces.ContinuousZoomVelocitySpace[0] = new Space1DDescription()
            {
                URI = "http://www.onvif.org/ver10/tptz/ZoomSpaces/VelocityGenericSpace",
                XRange = new FloatRange() {Min = -1.0f, Max = 1.0f}
            };

            node.SupportedPTZSpaces.RelativePanTiltTranslationSpace[0] = new Space2DDescription()
            {
                URI = "http://www.onvif.org/ver10/tptz/PanTiltSpaces/TranslationGenericSpace",
                XRange = new FloatRange() {Min = -1.0f, Max = 1.0f},
                YRange = new FloatRange() {Min = -1.0f, Max = 1.0f}
            };

            node.SupportedPTZSpaces.RelativeZoomTranslationSpace[0] = new Space1DDescription()
            {
                URI = "http://www.onvif.org/ver10/tptz/ZoomSpaces/TranslationGenericSpace",
                XRange = new FloatRange() {Min = -1.0f, Max = 1.0f}
            };

            // Speed spaces are unsigned (0..1), unlike the velocity spaces above.
            node.SupportedPTZSpaces.PanTiltSpeedSpace[0] = new Space1DDescription()
            {
                URI = "http://www.onvif.org/ver10/tptz/PanTiltSpaces/GenericSpeedSpace",
                XRange = new FloatRange() {Min = 0.0f, Max = 1.0f}
            };

            node.SupportedPTZSpaces.ZoomSpeedSpace[0] = new Space1DDescription()
            {
                URI = "http://www.onvif.org/ver10/tptz/ZoomSpaces/ZoomGenericSpeedSpace",
                XRange = new FloatRange() {Min = 0.0f, Max = 1.0f}
            };


            return node;

        }

        [return: MessageParameter(Name = "PTZNode")]
        public GetNodesResponse GetNodes(GetNodesRequest request)
        {
            // GetNodes returns only nodes whose profile belongs to the calling account.
            string accountName = GetAccountFromContext();

            // The array is sized to the full profile count. Slots for skipped profiles stay null
            // and are removed before returning.
            GetNodesResponse response = new GetNodesResponse()
            {
                PTZNode = new Ptz.PTZNode[_profileList.Count]
            };

            for (int idx = 0; idx < _profileList.Count; idx++)
            {
                if (_profileList[idx].PTZConfiguration != null && string.Equals(_profileList[idx].streamPrefix, accountName, StringComparison.CurrentCultureIgnoreCase))
                {
                    // Delegates to GetNode, which looks the profile up again by node token and
                    // repeats the account check before building the description.
                    Ptz.PTZNode node = GetNode(_profileList[idx].PTZConfiguration.NodeToken);
                    response.PTZNode[idx] = node;
                }
            }

            // Compacts the array. With 3 profiles where only index 1 matches, [null, node, null]
            // becomes a one-element array. If none match, the result is empty rather than null.
            response.PTZNode = response.PTZNode.Where(node => node != null).ToArray();
            return response;
        }

        [return: MessageParameter(Name = "PTZConfiguration")]
        public Ptz.PTZConfiguration GetConfiguration(string ptzConfigurationToken)
        {
            // Searches _ptzConfigs, the PTZ-side configurations, not the _mediaPtzConfigs list
            // used by the movement methods. No account check is made here.
            Ptz.PTZConfiguration cfg = _ptzConfigs.FirstOrDefault(c => c.token == ptzConfigurationToken);

            if (cfg == null)
            {
                // An unknown or null token yields an invalid-argument fault instead of a null
                // reply.
                throw new OnvifInvalidArgValException(MethodInfo.GetCurrentMethod().Name);
            }

            return cfg;
        }

        [return: MessageParameter(Name = "PTZConfigurationOptions")]
        public PTZConfigurationOptions GetConfigurationOptions(string configurationToken)
        {
            // The token is validated against _mediaPtzConfigs, but the options returned below do
            // not depend on which configuration matched.
            if (_mediaPtzConfigs.FirstOrDefault(cfg => cfg.token == configurationToken) == null)
            {
                throw new OnvifInvalidArgValException(MethodInfo.GetCurrentMethod().Name);
            }

            // Min and Max are both ten seconds, so the timeout is advertised as fixed.
            PTZConfigurationOptions options = new PTZConfigurationOptions()
            {
                PTZTimeout = new DurationRange()
                {
                    Min = "PT10S",
                    Max = "PT10S"
                }
            };

            // Each mode array has one slot, filled with OFF below, so clients see E-flip and
            // reverse as unavailable.
            options.PTControlDirection = new PTControlDirectionOptions()
            {
                EFlip = new EFlipOptions() { Mode = new EFlipMode[1] },
                Reverse = new ReverseOptions() {Mode = new ReverseMode[1]}
            };
            
            // These spaces repeat those advertised by GetNode. A change to one set of ranges
            // should be made in both places, and in GetStatus's Map targets.
            options.Spaces = new PTZSpaces()
            {
                AbsolutePanTiltPositionSpace = new Space2DDescription[1],
                AbsoluteZoomPositionSpace = new Space1DDescription[1],
                ContinuousPanTiltVelocitySpace = new Space2DDescription[1],
                ContinuousZoomVelocitySpace = new Space1DDescription[1],
                RelativePanTiltTranslationSpace = new Space2DDescription[1],
                RelativeZoomTranslationSpace = new Space1DDescription[1],
                PanTiltSpeedSpace = new Space1DDescription[1],
                ZoomSpeedSpace = new Space1DDescription[1]
            };

            options.PTControlDirection.EFlip.Mode[0] = EFlipMode.OFF;
            options.PTControlDirection.Reverse.Mode[0] = ReverseMode.OFF;

            options.Spaces.AbsolutePanTiltPositionSpace[0] = new Space2DDescription()
            {
                URI = "http://www.onvif.org/ver10/tptz/PanTiltSpaces/PositionGenericSpace",
                XRange = new FloatRange() { Min = -1.0f, Max = 1.0f },
                YRange = new FloatRange() { Min = -1.0f, Max = 1.0f }
            };

            options.Spaces.AbsoluteZoomPositionSpace[0] = new Space1DDescription()
            {
                URI = "http://www.onvif.org/ver10/tptz/ZoomSpaces/PositionGenericSpace",
                XRange = new FloatRange() { Min = 0.0f, Max = 1.0f }
            };

            options.Spaces.ContinuousPanTiltVelocitySpace[0] = new Space2DDescription()
            {
                URI = "http://www.onvif.org/ver10/tptz/PanTiltSpaces/VelocityGenericSpace",
                XRange = new FloatRange() { Min = -1.0f, Max = 1.0f },
                YRange = new FloatRange() { Min = -1.0f, Max = 1.0f }
            };

            options.Spaces.ContinuousZoomVelocitySpace[0] = new Space1DDescription()
            {
                URI = "http://www.onvif.org/ver10/tptz/ZoomSpaces/VelocityGenericSpace",
                XRange = new FloatRange() { Min = -1.0f, Max = 1.0f }
            };

            options.Spaces.RelativePanTiltTranslationSpace[0] = new Space2DDescription()
            {
                URI = "http://www.onvif.org/ver10/tptz/PanTiltSpaces/TranslationGenericSpace",
                XRange = new FloatRange() { Min = -1.0f, Max = 1.0f },
                YRange = new FloatRange() { Min = -1.0f, Max = 1.0f }
            };

            options.Spaces.RelativeZoomTranslationSpace[0] = new Space1DDescription()
            {
                URI = "http://www.onvif.org/ver10/tptz/ZoomSpaces/TranslationGenericSpace",
                XRange = new FloatRange() { Min = -1.0f, Max = 1.0f }
            };

            options.Spaces.PanTiltSpeedSpace[0] = new Space1DDescription()
            {
                URI = "http://www.onvif.org/ver10/tptz/PanTiltSpaces/GenericSpeedSpace",
                XRange = new FloatRange() { Min = 0.0f, Max = 1.0f }
            };

            options.Spaces.ZoomSpeedSpace[0] = new Space1DDescription()
            {
                URI = "http://www.onvif.org/ver10/tptz/ZoomSpaces/ZoomGenericSpeedSpace",
                XRange = new FloatRange() { Min = 0.0f, Max = 1.0f }
            };

            return options;
        }
        
        [return: MessageParameter(Name = "PTZConfiguration")]
        public Ptz.GetConfigurationsResponse GetConfigurations(Ptz.GetConfigurationsRequest request)
        {
            // Mirrors GetNodes: one slot per profile, filled only for the calling account's
            // profiles that have a PTZ configuration, then compacted.
            var accountName = GetAccountFromContext();

            GetConfigurationsResponse response = new GetConfigurationsResponse()
            {
                PTZConfiguration = new Ptz.PTZConfiguration[_profileList.Count]
            };

            for (int idx = 0; idx < _profileList.Count; idx++)
            {
                if (_profileList[idx].PTZConfiguration != null && string.Equals(_profileList[idx].streamPrefix, accountName, StringComparison.CurrentCultureIgnoreCase))
                {
                    // Looks the token up in _ptzConfigs through GetConfiguration. A profile whose
                    // token is missing there makes the whole call fail with an invalid-argument
                    // fault.
                    Ptz.PTZConfiguration cfg = GetConfiguration(_profileList[idx].PTZConfiguration.token);
                    response.PTZConfiguration[idx] = cfg;
                }
            }

            // Removes the null slots left for skipped profiles, giving an empty array when the
            // caller owns no PTZ profile.
            response.PTZConfiguration = response.PTZConfiguration.Where(cfg => cfg != null).ToArray();
            return response;
        }

        public void SetConfiguration(Ptz.PTZConfiguration ptzConfiguration, bool forcePersistence)
        {
            // Only checks that the token names an entry in _mediaPtzConfigs; none of the other
            // values in the argument are read here. An unknown token gives the NoConfig fault.
            if (_mediaPtzConfigs.FirstOrDefault(cfg => cfg.token == ptzConfiguration.token) == null)
            {
                throw new OnvifInvalidArgValException(MethodInfo.GetCurrentMethod().Name, "NoConfig");
            }
        }

        public ContinuousMoveResponse ContinuousMove(ContinuousMoveRequest request)
        {
            ContinuousMoveResponse response = new ContinuousMoveResponse();

            string accountName = GetAccountFromContext();

            // Profiles are matched by profile token here, unlike GetNode, which matches by node
            // token.
            Media.Profile reqProfile = _profileList.FirstOrDefault(prof => prof.token == request.ProfileToken);

            // Same ownership rule as GetNode: a missing profile, an empty prefix or another
            // account's profile is rejected.
            if (string.IsNullOrEmpty(reqProfile?.streamPrefix) || !string.Equals(reqProfile.streamPrefix, accountName,
                   StringComparison.CurrentCultureIgnoreCase))
            {
                throw new OnvifInvalidArgValException(MethodInfo.GetCurrentMethod().Name);
            }

            // Links the profile to its controller through the PTZ configuration token. A profile
            // with no PTZ configuration compares null and finds no entry.
            Media.PTZConfiguration ptzConfig = _mediaPtzConfigs.FirstOrDefault(cfg => cfg.token == reqProfile.PTZConfiguration?.token);

            if (ptzConfig == null)
            {
                throw new OnvifInvalidArgValException(MethodInfo.GetCurrentMethod().Name);
            }
            
            // A null modifier leaves that axis out of the move, so a request carrying only
            // pan/tilt does not touch zoom.
            float? panModifier = null;
            float? tiltModifier = null;
            float? zoomModifier = null;

            if (request?.Velocity?.PanTilt?.x != null)
            {
                panModifier = request.Velocity.PanTilt.x;
            }
            if (request?.Velocity?.PanTilt?.y != null)
            {
                tiltModifier = request.Velocity.PanTilt.y;
            }
            if (request?.Velocity?.Zoom?.x != null)
            {
                // Zoom velocity is reduced to its sign. For example, 0.3 becomes 1, -0.8 becomes
                // -1 and 0 becomes 0, so zoom always runs at one fixed rate in the chosen
                // direction.
                zoomModifier = Math.Sign(request.Velocity.Zoom.x);
            }

            // Pan and tilt velocities are passed through unscaled, with 1.0f as the final
            // argument.
            ptzConfig.ptzControl.ContinuousMove(panModifier, tiltModifier, zoomModifier, 1.0f);
            
            // Raises an event for the profile's PTZ configuration after the move has been sent to
            // the controller.
            AddPresetEvent("Left", reqProfile.PTZConfiguration, null);

            return response;
        }

        public void Stop(string profileToken, bool panTilt, bool zoom)
        {
            string accountName = GetAccountFromContext();

            Media.Profile reqProfile = _profileList.FirstOrDefault(prof => prof.token == profileToken);

            if (string.IsNullOrEmpty(reqProfile?.streamPrefix) || !string.Equals(reqProfile.streamPrefix, accountName,
                   StringComparison.CurrentCultureIgnoreCase))
            {
                throw new OnvifInvalidArgValException(MethodInfo.GetCurrentMethod().Name);
            }

            Media.PTZConfiguration ptzConfig = _mediaPtzConfigs.FirstOrDefault(cfg => cfg.token == reqProfile.PTZConfiguration?.token);

            if (ptzConfig == null)
            {
                throw new OnvifInvalidArgValException(MethodInfo.GetCurrentMethod().Name);
            }

            // Stop reuses ContinuousMove with zero velocities rather than calling a separate stop
            // command.
            int? panModifier = null;
            int? tiltModifier = null;
            int? zoomModifier = null;

            // Use 0 value speeds for the pantilt or zoom values, depending on what the client specified.
            if (panTilt)
            {
                panModifier = 0;
                // Pan and tilt are always stopped together, because the ONVIF PanTilt flag covers
                // both axes.
                tiltModifier = 0;
            }
            if (zoom)
            {
                zoomModifier = 0;
            }

            // Axes left null keep moving. For example, Stop(token, false, true) halts only zoom.
            // Unlike ContinuousMove, the final argument here is 100.0f.
            ptzConfig.ptzControl.ContinuousMove(panModifier, tiltModifier, zoomModifier, 100.0f);
        }

        [return: MessageParameter(Name = "PTZStatus")]
        public PTZStatus GetStatus(string profileToken)
        {
            PTZStatus response = new PTZStatus();
            
            string accountName = GetAccountFromContext();

            // The profile lookup and both validation faults are the same as in ContinuousMove and
            // Stop.
            Media.Profile reqProfile = _profileList.FirstOrDefault(prof => prof.token == profileToken);

            if (string.IsNullOrEmpty(reqProfile?.streamPrefix) || !string.Equals(reqProfile.streamPrefix, accountName,
                   StringComparison.CurrentCultureIgnoreCase))
            {
                throw new OnvifInvalidArgValException(MethodInfo.GetCurrentMethod().Name);
            }

            Media.PTZConfiguration ptzConfig = _mediaPtzConfigs.FirstOrDefault(cfg => cfg.token == reqProfile.PTZConfiguration?.token);

            if (ptzConfig == null)
            {
                throw new OnvifInvalidArgValException(MethodInfo.GetCurrentMethod().Name);
            }

            // Reads raw limits, positions and velocities from the controller in its own units,
            // which are converted to ONVIF ranges below.
            PtzControllerData controllerData = ptzConfig.ptzControl.GetPtzControllerData();

            // A pan maximum of 0 is read as an unset limit and replaced by 36000. With Min 0, a
            // raw pan of 9000 then maps to -1 + 9000 × 2 / 36000 = -0.5.
            int panMax = controllerData.Limits.Pan.Max == 0 ? 36000 : controllerData.Limits.Pan.Max;

            float x = Map(controllerData.Limits.Pan.Min, panMax, -1, 1, controllerData.PositionX);
            // Tilt uses its limits as given. For example, Min -9000, Max 9000 and raw 4500 map to
            // 0.5.
            float y = Map(controllerData.Limits.Tilt.Min, controllerData.Limits.Tilt.Max, -1, 1, controllerData.PositionY);
            // Zoom maps onto 0..1, matching the absolute zoom space. For example, Min 0, Max 1000
            // and raw 250 give 0.25.
            float zoom = Map(controllerData.Limits.Zoom.Min, controllerData.Limits.Zoom.Max, 0, 1, controllerData.PositionZ);

            response.Position = new PTZVector()
            {
                PanTilt = new Vector2D()
                {
                    x = x,
                    y = y
                },
                Zoom = new Vector1D()
                {
                    x = zoom
                }
            };


            response.MoveStatus = new PTZMoveStatus()
            {
                PanTiltSpecified = true,
                ZoomSpecified = true
            };
            // Pan/tilt counts as moving if either the horizontal or the vertical velocity is
            // nonzero.
            if (controllerData.VelocityX != 0 || controllerData.VelocityY != 0)
            {
                response.MoveStatus.PanTilt = MoveStatus.MOVING;
            }
            else
            {
                response.MoveStatus.PanTilt = MoveStatus.IDLE;
            }

            response.MoveStatus.Zoom = controllerData.VelocityZ == 0 ? MoveStatus.IDLE : MoveStatus.MOVING;

            // Timestamps the reply with the server's clock at the moment the status was built.
            response.UtcTime = DateTime.UtcNow;

            return response;
        }

        /// <summary>
        /// Linear rescale of value from [fromMin, fromMax] onto [toMin, toMax]. The result is not
        /// clamped, so a raw value outside the limits maps outside the target range. For example,
        /// Map(0, 100, -1, 1, 150) gives 2.
        /// </summary>
        private static float Map(float fromMin, float fromMax, float toMin, float toMax, float value)
        {
            // an axis without a range (fromMin == fromMax) is at the start of the target range
            return fromMin == fromMax ? toMin : toMin + (value - fromMin) * (toMax - toMin) / (fromMax - fromMin);
        }
    }
}
