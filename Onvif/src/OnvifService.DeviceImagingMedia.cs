/*
 * Implements the device-setter, imaging and media-encoder operations of the ONVIF service class.
 * Every device setter here refuses the call with a not-supported fault. Imaging calls take a video
 * source token and find the first profile in _profileList with that VideoSourceConfiguration token
 * and a non-empty streamPrefix. They then find the entry in _mediaPtzConfigs that shares that
 * profile's PTZConfiguration token, and its ptzControl either reports velocity limits or receives
 * continuous iris and focus directions of -1, 0 or 1. Media calls filter the same profile list by
 * the account from GetAccountFromContext against each profile's streamPrefix, and build stream
 * URIs and encoder options from the matching profiles. The fields are only read here.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Linq;

using VxConnect.Config;
using VxConnect.Framework;

using Onvif.Exceptions;
using Onvif.Media;
using Onvif.Imaging;

namespace Onvif
{
    public partial class OnvifService : Device.IDevice, Imaging.IImaging, Media.IMedia, Ptz.IPTZ ,Event.IEventService, Event.EventPortType, Event.NotificationProducer, Event.PullPointSubscription, Event.SubscriptionManager, Event.PullSubscriptionManager
    {
        #region Device
        /// <summary>
        /// Every setter in this Device region refuses the call by throwing
        /// OnvifActionNotSupportedException with the current method's name taken through
        /// reflection, so the client gets a not-supported fault rather than a silent success;
        /// supporting one means replacing its throw with real handling.
        /// </summary>
        public void SetDot1XConfiguration(Device.Dot1XConfiguration Dot1XConfiguration)
        {
            throw new OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        public Device.SetDPAddressesResponse SetDPAddresses(Device.SetDPAddressesRequest request)
        {
            throw new OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        public Device.SetDynamicDNSResponse SetDynamicDNS(Device.SetDynamicDNSRequest request)
        {
            throw new OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        public Device.SetGeoLocationResponse SetGeoLocation(Device.SetGeoLocationRequest request)
        {
            throw new OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// The return attribute names the SOAP result element RebootNeeded, so the wire contract
        /// stays fixed even though the method only throws.
        /// </summary>
        [return: MessageParameter(Name = "RebootNeeded")]
        public bool SetNetworkInterfaces(string InterfaceToken, Device.NetworkInterfaceSetConfiguration NetworkInterface)
        {
            throw new OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        public Device.SetNetworkProtocolsResponse SetNetworkProtocols(Device.SetNetworkProtocolsRequest request)
        {
            throw new OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        public Device.SetNTPResponse SetNTP(Device.SetNTPRequest request)
        {
            throw new OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        public void SetRelayOutputSettings(string RelayOutputToken, Device.RelayOutputSettings Properties)
        {
            throw new OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        public void SetRelayOutputState(string RelayOutputToken, Device.RelayLogicalState LogicalState)
        {
            throw new OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        public void SetRemoteUser(Device.RemoteUser RemoteUser)
        {
            // Unlike the other setters, this one passes the extra "NotRemoteUser" code to the
            // fault.
            throw new OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name, "NotRemoteUser");
        }

        public void SetStorageConfiguration(Device.StorageConfiguration StorageConfiguration)
        {
            throw new OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        public void SetZeroConfiguration(string InterfaceToken, bool Enabled)
        {
            throw new OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        public Device.StartFirmwareUpgradeResponse StartFirmwareUpgrade(Device.StartFirmwareUpgradeRequest request)
        {
            throw new OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        public Device.StartSystemRestoreResponse StartSystemRestore(Device.StartSystemRestoreRequest request)
        {
            throw new OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// The return attribute names the SOAP result element Message.
        /// </summary>
        [return: MessageParameter(Name = "Message")]
        public string UpgradeSystemFirmware(Device.AttachmentData Firmware)
        {
            throw new OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }
        #endregion

        #region Imaging
        /// <summary>
        /// Explicit interface implementation, needed because other services on this class also
        /// expose a GetServiceCapabilities. Both Specified flags are set so that the false values
        /// are written into the response instead of being left out. Clients are therefore told that
        /// neither image stabilization nor presets are offered, which matches the preset methods
        /// below.
        /// </summary>
        Imaging.Capabilities Imaging.IImaging.GetServiceCapabilities()
        {
            return new Imaging.Capabilities
            {
                ImageStabilizationSpecified = true,
                PresetsSpecified = true,
                ImageStabilization = false,
                Presets = false
            };
        }

        /// <summary>
        /// Builds the settings from the PTZ controller's limits rather than stored imaging values:
        /// exposure and focus are always reported in AUTO mode, and no other imaging section is
        /// filled in.
        /// </summary>
        public ImagingSettings20 GetImagingSettings(string VideoSourceToken)
        {
            var ret = new ImagingSettings20();

            // The lookup pattern here is shared by every imaging method. It takes the first
            // profile whose video source token matches, and a missing profile and a profile with
            // an empty streamPrefix both produce the NoSource invalid-argument fault.
            var profile = _profileList.FirstOrDefault(prof => prof.VideoSourceConfiguration.token == VideoSourceToken);
            if (string.IsNullOrEmpty(profile?.streamPrefix))
            {
                throw new OnvifInvalidArgValException(System.Reflection.MethodBase.GetCurrentMethod().Name, "NoSource");
            }

            // The PTZ configuration is matched on the profile's PTZConfiguration token. A source
            // with no matching PTZ entry has no controller to drive, so the caller gets
            // NoImagingForSource as a not-supported fault rather than an invalid argument.
            var ptzCfg = _mediaPtzConfigs.FirstOrDefault(cfg => cfg.token == profile.PTZConfiguration?.token);
            if (ptzCfg == null)
            {
                throw new OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name, "NoImagingForSource");
            }

            PtzControllerData limits = ptzCfg.ptzControl.GetPtzControllerData();

            // The iris velocity limits of the controller are reported as the iris bounds; the
            // Specified flags make MinIris and MaxIris appear in the response.
            ret.Exposure = new Exposure20
            {
                Mode = ExposureMode.AUTO,
                MinIrisSpecified = true,
                MaxIrisSpecified = true,
                MinIris = limits.Limits.IrisVelocity.Min,
                MaxIris = limits.Limits.IrisVelocity.Max
            };

            // The default focus speed is the top of the focus velocity range. For example, a
            // controller with FocusVelocity Min -1 and Max 1 yields DefaultSpeed 1.
            ret.Focus = new FocusConfiguration20
            {
                AutoFocusMode = AutoFocusMode.AUTO,
                DefaultSpeedSpecified = true,
                DefaultSpeed = limits.Limits.FocusVelocity.Max
            };

            return ret;
        }

        /// <summary>
        /// Validates the source and PTZ link exactly as the getters do, then acts on the
        /// Exposure.Iris value alone; every other field of ImagingSettings and the ForcePersistence
        /// flag have no effect.
        /// </summary>
        public void SetImagingSettings(string VideoSourceToken, ImagingSettings20 ImagingSettings, bool ForcePersistence)
        {
            var profile = _profileList.FirstOrDefault(prof => prof.VideoSourceConfiguration.token == VideoSourceToken);
            if (string.IsNullOrEmpty(profile?.streamPrefix))
            {
                throw new OnvifInvalidArgValException(System.Reflection.MethodBase.GetCurrentMethod().Name, "NoSource");
            }

            var ptzcfg = _mediaPtzConfigs.FirstOrDefault(cfg => cfg.token == profile.PTZConfiguration?.token);
            if (ptzcfg == null)
            {
                throw new OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name, "NoImagingForSource");
            }

            // Null settings, a null exposure or an unset iris end the call quietly. This happens
            // only after validation, so a bad token still faults even when there is nothing to
            // apply.
            if (ImagingSettings?.Exposure?.Iris == null)
            {
                return;
            }
            // Only the sign of Iris reaches the controller, and its magnitude is dropped. For
            // example, 0.4 gives 1, -2.5 gives -1, and exactly 0 gives 0.
            int direction = 0;
            if (ImagingSettings.Exposure.Iris > 0)
            {
                direction = 1;
            }
            else if (ImagingSettings.Exposure.Iris < 0)
            {
                direction = -1;
            }
            ptzcfg.ptzControl.ContinuousIris(direction);
        }

        /// <summary>
        /// Reports what the client may choose. Only AUTO is offered for focus and exposure, and the
        /// focus speed and iris ranges are copied from the controller's FocusVelocity and
        /// IrisVelocity limits.
        /// </summary>
        public ImagingOptions20 GetOptions(string VideoSourceToken)
        {
            var profile = _profileList.FirstOrDefault(prof => prof.VideoSourceConfiguration.token == VideoSourceToken);
            if (string.IsNullOrEmpty(profile?.streamPrefix))
            {
                throw new OnvifInvalidArgValException(System.Reflection.MethodBase.GetCurrentMethod().Name, "NoSource");
            }

            var ptzCfg = _mediaPtzConfigs.FirstOrDefault(cfg => cfg.token == profile.PTZConfiguration?.token);
            if (ptzCfg == null)
            {
                throw new OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name, "NoImagingForSource");
            }

            PtzControllerData limits = ptzCfg.ptzControl.GetPtzControllerData();
            var ret = new ImagingOptions20();

            ret.Focus = new FocusOptions20
            {
                AutoFocusModes = new AutoFocusMode[]
            {
                        AutoFocusMode.AUTO,
            },
                DefaultSpeed = new Imaging.FloatRange { Max = limits.Limits.FocusVelocity.Max, Min = limits.Limits.FocusVelocity.Min }
            };
            ret.Exposure = new ExposureOptions20
            {
                Mode = new ExposureMode[]
            {
                        ExposureMode.AUTO,
            },
                Iris = new Imaging.FloatRange { Max = limits.Limits.IrisVelocity.Max, Min = limits.Limits.IrisVelocity.Min }
            };
            return ret;
        }

        /// <summary>
        /// Only continuous focus moves are handled. When Continuous is null the method returns
        /// before any token check, so an unknown source with no continuous move is accepted without
        /// a fault.
        /// </summary>
        public void Move(string VideoSourceToken, FocusMove Focus)
        {
            if (Focus.Continuous == null)
                return;

            var profile = _profileList.FirstOrDefault(prof => prof.VideoSourceConfiguration.token == VideoSourceToken);
            if (string.IsNullOrEmpty(profile?.streamPrefix))
            {
                throw new OnvifInvalidArgValException(System.Reflection.MethodBase.GetCurrentMethod().Name, "NoSource");
            }

            var ptzCfg = _mediaPtzConfigs.FirstOrDefault(cfg => cfg.token == profile.PTZConfiguration?.token);
            if (ptzCfg == null)
            {
                throw new OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name, "NoImagingForSource");
            }

            // As with the iris, the speed is reduced to its sign. For example, a speed of 0.3
            // sends 1, -0.8 sends -1, and 0 sends 0.
            int direction = 0;
            if (Focus.Continuous.Speed > 0)
            {
                direction = 1;
            }
            else if (Focus.Continuous.Speed < 0)
            {
                direction = -1;
            }
            ptzCfg.ptzControl.ContinuousFocus(direction);
        }

        /// <summary>
        /// Offers continuous focus only, with the speed range taken from the controller's
        /// FocusVelocity limits. Absolute and relative move options stay unset, which matches Move
        /// ignoring them.
        /// </summary>
        public MoveOptions20 GetMoveOptions(string VideoSourceToken)
        {
            var profile = _profileList.FirstOrDefault(prof => prof.VideoSourceConfiguration.token == VideoSourceToken);
            if (string.IsNullOrEmpty(profile?.streamPrefix))
            {
                throw new OnvifInvalidArgValException(System.Reflection.MethodBase.GetCurrentMethod().Name, "NoSource");
            }

            var ptzCfg = _mediaPtzConfigs.FirstOrDefault(cfg => cfg.token == profile.PTZConfiguration?.token);
            if (ptzCfg == null)
            {
                throw new OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name, "NoImagingForSource");
            }

            PtzControllerData limits = ptzCfg.ptzControl.GetPtzControllerData();
            var ret = new MoveOptions20
            {
                Continuous = new ContinuousFocusOptions
                {
                    Speed = new Imaging.FloatRange { Max = limits.Limits.FocusVelocity.Max, Min = limits.Limits.FocusVelocity.Min }
                }
            };
            return ret;
        }

        /// <summary>
        /// Stops focus by sending the same zero direction that Move sends for a zero speed; iris
        /// motion started by SetImagingSettings is not touched here.
        /// </summary>
        public void Stop(string VideoSourceToken)
        {
            var profile = _profileList.FirstOrDefault(prof => prof.VideoSourceConfiguration.token == VideoSourceToken);
            if (string.IsNullOrEmpty(profile?.streamPrefix))
            {
                throw new OnvifInvalidArgValException(System.Reflection.MethodBase.GetCurrentMethod().Name, "NoSource");
            }

            var ptzCfg = _mediaPtzConfigs.FirstOrDefault(cfg => cfg.token == profile.PTZConfiguration?.token);
            if (ptzCfg == null)
            {
                throw new OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name, "NoImagingForSource");
            }
            ptzCfg.ptzControl.ContinuousFocus(0);
        }

        /// <summary>
        /// Validates the source like the other calls but then returns a fixed status, position 0
        /// with move status UNKNOWN, because the controller is not queried for its real focus
        /// state.
        /// </summary>
        ImagingStatus20 Imaging.IImaging.GetStatus(string VideoSourceToken)
        {
            var profile = _profileList.FirstOrDefault(prof => prof.VideoSourceConfiguration.token == VideoSourceToken);
            if (string.IsNullOrEmpty(profile?.streamPrefix))
            {
                throw new OnvifInvalidArgValException(System.Reflection.MethodBase.GetCurrentMethod().Name, "NoSource");
            }

            var ptzCfg = _mediaPtzConfigs.FirstOrDefault(cfg => cfg.token == profile.PTZConfiguration?.token);
            if (ptzCfg == null)
            {
                throw new OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name, "NoImagingForSource");
            }

            return new ImagingStatus20
            {
                FocusStatus20 = new FocusStatus20 { Position = 0.0f, MoveStatus = Onvif.Imaging.MoveStatus.UNKNOWN }
            };
        }

        /// <summary>
        /// Returns an empty response whatever the request, consistent with the capabilities that
        /// report presets as unsupported.
        /// </summary>
        public GetPresetsResponse GetPresets(GetPresetsRequest request)
        {
            return new GetPresetsResponse();
        }

        /// <summary>
        /// Returns a blank preset object instead of a fault, so callers receive empty fields.
        /// </summary>
        public ImagingPreset GetCurrentPreset(string VideoSourceToken)
        {
            return new ImagingPreset();
        }

        /// <summary>
        /// Any preset token is rejected with the SettingsInvalid code, since no presets are listed.
        /// </summary>
        public void SetCurrentPreset(string VideoSourceToken, string PresetToken)
        {
            throw new OnvifInvalidArgValException(System.Reflection.MethodBase.GetCurrentMethod().Name, "SettingsInvalid");
        }
        #endregion

        #region Media
        /// <summary>
        /// Resolves a profile token to a published stream address for the calling account. The
        /// streamSetup argument is not consulted, so every client receives the same URI for a given
        /// profile.
        /// </summary>
        [return: MessageParameter(Name = "MediaUri")]
        public MediaUri GetStreamUri(StreamSetup streamSetup, string profileToken)
        {
            var ret = new MediaUri();

            string account = GetAccountFromContext();
            Media.Profile matchedProfile = null;
            // Scans every profile, and a later match replaces an earlier one. A profile counts
            // only when its streamPrefix equals the account ignoring case and its token equals
            // profileToken exactly.
            foreach (var item in _profileList)
            {
                if (string.Equals(item.streamPrefix, account, StringComparison.CurrentCultureIgnoreCase))
                {
                    if (item.token == profileToken)
                    {
                        matchedProfile = item;
                    }
                }
            }

            if (matchedProfile == null)
            {
                throw new OnvifInvalidArgValException(System.Reflection.MethodBase.GetCurrentMethod().Name, "NoProfile");
            }

            // The key into StreamList combines the account with the profile name. For example,
            // account "cam1" and profile Name "Main" give "/cam1/Main".
            string streamName = string.Format("/{0}/{1}", account, matchedProfile.Name);

            ret.Uri = StreamList[streamName].Uri;
            var myIp = (Helpers.GetFirstIpV4Address() ?? System.Net.IPAddress.Loopback).ToString();
            if (ret.Uri.Contains("localhost"))
            {
                ret.Uri = ret.Uri.Replace("localhost", myIp);
            }
            return ret;
        }

        /// <summary>
        /// Returns the encoder configuration of a profile that has the given configuration token
        /// and belongs to the caller's account, compared ignoring case. When several match, the
        /// last one wins.
        /// </summary>
        [return: MessageParameter(Name = "Configuration")]
        public VideoEncoderConfiguration GetVideoEncoderConfiguration(string configurationToken)
        {
            var account = GetAccountFromContext();
            VideoEncoderConfiguration vidEncoderConfig = null;
            foreach (var item in _profileList.Where(profile => profile.VideoEncoderConfiguration.token == configurationToken))
            {
                if (string.Equals(item.streamPrefix, account, StringComparison.CurrentCultureIgnoreCase))
                {
                    vidEncoderConfig = item.VideoEncoderConfiguration;
                }
            }
            // A token that is unknown or that belongs only to another account's profiles produces
            // the same invalid-argument fault, with no extra code.
            if (vidEncoderConfig == null)
            {
                throw new OnvifInvalidArgValException(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            return vidEncoderConfig;
        }

        /// <summary>
        /// Picks candidate profiles in a fixed order of precedence: by configuration token if one
        /// is given, else by profile token, else all profiles. A given token that matches nothing
        /// faults at once, before any account check.
        /// </summary>
        [return: MessageParameter(Name = "Options")]
        public VideoEncoderConfigurationOptions GetVideoEncoderConfigurationOptions(string configurationToken, string profileToken)
        {
            var account = GetAccountFromContext();
            var ret = new VideoEncoderConfigurationOptions();
            List<Media.Profile> profList;
            if (!string.IsNullOrEmpty(configurationToken))
            {
                profList = _profileList.Where(profile => profile.VideoEncoderConfiguration.token == configurationToken).ToList();
                if (profList.Count == 0)
                {
                    throw new OnvifInvalidArgValException(System.Reflection.MethodBase.GetCurrentMethod().Name);
                }

            }
            else if (!string.IsNullOrEmpty(profileToken))
            {
                profList = _profileList.Where(profile => profile.token == profileToken).ToList();
                if (profList.Count == 0)
                {
                    throw new OnvifInvalidArgValException(System.Reflection.MethodBase.GetCurrentMethod().Name);
                }
            }
            else
            {
                profList = _profileList;
            }
            // The account filter is applied only inside the loop. If no candidate belongs to the
            // caller, the result has no quality range and no codec options at all.
            foreach (var item in profList)
            {
                if (string.Equals(item.streamPrefix, account, StringComparison.CurrentCultureIgnoreCase))
                {
                    // Every range is collapsed to the current value, so a client is offered only
                    // the settings already in use. Quality is truncated by the cast; for example,
                    // 4.7 gives Min = Max = 4. A later matching profile overwrites the
                    // QualityRange set by an earlier one.
                    ret.QualityRange = new Media.IntRange()
                    {
                        Min = (int)item.VideoEncoderConfiguration.Quality,
                        Max = (int)item.VideoEncoderConfiguration.Quality
                    };

                    // The codec blocks are keyed on each profile's own encoding. Candidates with
                    // different encodings can therefore fill H264, JPEG and MPEG4 side by side,
                    // while two profiles with the same encoding leave only the last one's values.
                    if (item.VideoEncoderConfiguration.Encoding == VideoEncoding.H264)
                    {
                        ret.H264 = new H264Options()
                        {
                            EncodingIntervalRange = new Media.IntRange()
                            {
                                Min = item.VideoEncoderConfiguration.RateControl.EncodingInterval,
                                Max = item.VideoEncoderConfiguration.RateControl.EncodingInterval
                            },
                            FrameRateRange = new Media.IntRange()
                            {
                                Min = item.VideoEncoderConfiguration.RateControl.FrameRateLimit,
                                Max = item.VideoEncoderConfiguration.RateControl.FrameRateLimit
                            },
                            GovLengthRange = new Media.IntRange()
                            {
                                Min = item.VideoEncoderConfiguration.H264.GovLength,
                                Max = item.VideoEncoderConfiguration.H264.GovLength
                            },
                            H264ProfilesSupported = new H264Profile[]
                            {
                        item.VideoEncoderConfiguration.H264.H264Profile
                            },
                            ResolutionsAvailable = new Media.VideoResolution[]
                            {
                        new Media.VideoResolution
                        {
                            // The only resolution offered is the profile's current one.
                            Height = item.VideoEncoderConfiguration.Resolution.Height,
                            Width = item.VideoEncoderConfiguration.Resolution.Width
                        }
                            }
                        };
                    }

                    // JPEG has no GOV length or profile list, so it gets only the interval, frame
                    // rate and resolution.
                    if (item.VideoEncoderConfiguration.Encoding == VideoEncoding.JPEG)
                    {
                        ret.JPEG = new JpegOptions()
                        {
                            EncodingIntervalRange = new Media.IntRange()
                            {
                                Min = item.VideoEncoderConfiguration.RateControl.EncodingInterval,
                                Max = item.VideoEncoderConfiguration.RateControl.EncodingInterval
                            },
                            FrameRateRange = new Media.IntRange()
                            {
                                Min = item.VideoEncoderConfiguration.RateControl.FrameRateLimit,
                                Max = item.VideoEncoderConfiguration.RateControl.FrameRateLimit
                            },
                            ResolutionsAvailable = new Media.VideoResolution[]
                            {
                        new Media.VideoResolution
                        {
                            Height = item.VideoEncoderConfiguration.Resolution.Height,
                            Width = item.VideoEncoderConfiguration.Resolution.Width
                        }
                            }
                        };
                    }

                    // The MPEG4 branch mirrors the H264 one and reads GovLength and the profile
                    // from the MPEG4 sub-configuration.
                    if (item.VideoEncoderConfiguration.Encoding == VideoEncoding.MPEG4)
                    {
                        ret.MPEG4 = new Mpeg4Options()
                        {
                            EncodingIntervalRange = new Media.IntRange()
                            {
                                Min = item.VideoEncoderConfiguration.RateControl.EncodingInterval,
                                Max = item.VideoEncoderConfiguration.RateControl.EncodingInterval
                            },
                            FrameRateRange = new Media.IntRange()
                            {
                                Min = item.VideoEncoderConfiguration.RateControl.FrameRateLimit,
                                Max = item.VideoEncoderConfiguration.RateControl.FrameRateLimit
                            },
                            GovLengthRange = new Media.IntRange()
                            {
                                Min = item.VideoEncoderConfiguration.MPEG4.GovLength,
                                Max = item.VideoEncoderConfiguration.MPEG4.GovLength
                            },
                            Mpeg4ProfilesSupported = new Mpeg4Profile[]
                            {
                        item.VideoEncoderConfiguration.MPEG4.Mpeg4Profile
                            },
                            ResolutionsAvailable = new Media.VideoResolution[]
                            {
                        new Media.VideoResolution
                        {
                            Height = item.VideoEncoderConfiguration.Resolution.Height,
                            Width = item.VideoEncoderConfiguration.Resolution.Width
                        }
                            }
                        };
                    }
                }
            }
            if (ret == null)
            {
                throw new OnvifInvalidArgValException(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            return ret;
        }

        /// <summary>
        /// Lists the encoder configurations of all profiles whose streamPrefix equals the account.
        /// Unlike the other media calls, this comparison is exact and case-sensitive, so a prefix
        /// that differs only in case is left out here.
        /// </summary>
        [return: MessageParameter(Name = "Configurations")]
        public GetVideoEncoderConfigurationsResponse GetVideoEncoderConfigurations(GetVideoEncoderConfigurationsRequest request)
        {
            var account = GetAccountFromContext();
            var ret = new GetVideoEncoderConfigurationsResponse();
            var profilesList = _profileList.Where(profile => profile.streamPrefix == account).ToList();
            // The array is sized to the filtered count, and each configuration goes into the slot
            // that matches its profile's position in the filtered list. An account with no
            // profiles gets an empty array rather than a fault.
            ret.Configurations = new VideoEncoderConfiguration[profilesList.Count];
            foreach (var item in profilesList)
            {
                ret.Configurations[profilesList.IndexOf(item)] = item.VideoEncoderConfiguration;
            }

            return ret;
        }

        /// <summary>
        /// Profiles are fixed by the service's own profile list, so attaching encoder
        /// configurations is refused as not supported.
        /// </summary>
        public void AddVideoEncoderConfiguration(string profileToken, string configurationToken)
        {
            throw new OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Removing a profile's encoder configuration is refused for the same reason.
        /// </summary>
        public void RemoveVideoEncoderConfiguration(string profileToken)
        {
            throw new OnvifActionNotSupportedException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }
        #endregion
    }
}
