using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Text;
using Onvif.Device;
using Onvif.Exceptions;
using Onvif.Imaging;
using Onvif.Media;
using Onvif.Ptz;
using System.ServiceModel.Channels;
using Onvif.Event;
using System.Reflection;
using VxConnect.Config;
using VxConnect.Framework;

namespace Onvif
{
    public partial class OnvifService : IDevice, IImaging, IMedia, IPTZ, IEventService
    {
        #region Media

        /// <summary>
        /// 修改设备端使用的VideoEncoderConfiguration
        /// </summary>
        public void SetVideoEncoderConfiguration(VideoEncoderConfiguration configuration, bool forcePersistence)
        {
            // This method stores nothing and returns on success; a request passes only when every
            // field it sends matches the current encoder settings.
            var accountName = GetAccountFromContext();

            // The lookup needs both the caller's account prefix and the encoder token, so a token
            // from another account reads as an unknown configuration and gives NoConfig, not
            // ConfigModify.
            var item = _profileList.FirstOrDefault(profile => profile.streamPrefix == accountName && profile.VideoEncoderConfiguration.token == configuration.token);

            if (item == null)
                throw new OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name, "NoConfig");

            // Quality and Encoding are always compared, even when the caller leaves them at their
            // defaults, so a request must echo the stored values exactly; any difference in
            // quality, however small, is refused.
            if (Math.Abs(configuration.Quality - item.VideoEncoderConfiguration.Quality) > 0 || configuration.Encoding != item.VideoEncoderConfiguration.Encoding)
            {
                throw new OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name, "ConfigModify");
            }

            // Optional sections are compared only when the caller sends them; a null section means
            // "leave unchanged" and passes. The stored section is dereferenced without a null
            // check, so the stored profile must carry it.
            if (configuration.RateControl != null && (configuration.RateControl.EncodingInterval != item.VideoEncoderConfiguration.RateControl.EncodingInterval || configuration.RateControl.FrameRateLimit != item.VideoEncoderConfiguration.RateControl.FrameRateLimit))
            {
                throw new OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name, "ConfigModify");
            }

            if (configuration.Resolution != null && (configuration.Resolution.Height != item.VideoEncoderConfiguration.Resolution.Height || configuration.Resolution.Width != item.VideoEncoderConfiguration.Resolution.Width))
            {
                throw new OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name, "ConfigModify");
            }

            if (configuration.Multicast != null && (configuration.Multicast.Port != item.VideoEncoderConfiguration.Multicast.Port || configuration.Multicast.TTL != item.VideoEncoderConfiguration.Multicast.TTL || configuration.Multicast.AutoStart != item.VideoEncoderConfiguration.Multicast.AutoStart))
            {
                throw new OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name, "ConfigModify");
            }
            // The address is checked apart from the port, TTL and AutoStart block above, so a
            // multicast section with no address still passes here.
            if (configuration.Multicast?.Address != null && (configuration.Multicast.Address.IPv4Address != item.VideoEncoderConfiguration.Multicast.Address.IPv4Address || configuration.Multicast.Address.IPv6Address != item.VideoEncoderConfiguration.Multicast.Address.IPv6Address || configuration.Multicast.Address.Type != item.VideoEncoderConfiguration.Multicast.Address.Type))
            {
                throw new OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name, "ConfigModify");
            }

            // A null or empty timeout counts as not sent, so only a non-empty differing string is
            // refused; the comparison is on the raw string, so two spellings of the same duration
            // still differ.
            if (!String.IsNullOrEmpty(configuration.SessionTimeout) && configuration.SessionTimeout != item.VideoEncoderConfiguration.SessionTimeout)
            {
                throw new OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name, "ConfigModify");
            }

            if (configuration.MPEG4 != null && (configuration.MPEG4.GovLength != item.VideoEncoderConfiguration.MPEG4.GovLength || configuration.MPEG4.Mpeg4Profile != item.VideoEncoderConfiguration.MPEG4.Mpeg4Profile))
            {
                throw new OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name, "ConfigModify");
            }

            // GovLength and the H264 profile are the only H264 fields compared; any other H264
            // field the caller sends is accepted without being checked.
            if (configuration.H264 != null && (configuration.H264.GovLength != item.VideoEncoderConfiguration.H264.GovLength || configuration.H264.H264Profile != item.VideoEncoderConfiguration.H264.H264Profile))
            {
                throw new OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name, "ConfigModify");

            }
        }

        /// <summary>
        /// 在设备端获取配置
        /// </summary>
        [return: MessageParameter(Name = "Configurations")]
        public GetCompatibleVideoEncoderConfigurationsResponse
            GetCompatibleVideoEncoderConfigurations(
                GetCompatibleVideoEncoderConfigurationsRequest request)
        {
            var accountName = GetAccountFromContext();

            var result = new GetCompatibleVideoEncoderConfigurationsResponse();

            // Entries keep the order of the profile list, so the nth configuration here belongs to
            // the nth of the caller's profiles.
            var profileList = _profileList.Where(profile => profile.streamPrefix == accountName).ToList();

            result.Configurations = new VideoEncoderConfiguration[profileList.Count];

            foreach (var profile in profileList)
            {
                // IndexOf finds the first equal entry, so if the same profile object appeared
                // twice in the list, one slot would be filled twice and the other stay null.
                result.Configurations[profileList.IndexOf(profile)] = profile.VideoEncoderConfiguration;
            }


            return result;
        }

        /// <summary>
        /// 获取VideoEncoderInstance
        /// </summary>
        public GetGuaranteedNumberOfVideoEncoderInstancesResponse
            GetGuaranteedNumberOfVideoEncoderInstances(
                GetGuaranteedNumberOfVideoEncoderInstancesRequest request)
        {
            var accountName = GetAccountFromContext();

            // The first profile whose encoder token matches wins; a token shared by several of the
            // caller's profiles always reports on the first.
            var targetProfile = _profileList.FirstOrDefault(item => item.streamPrefix == accountName && item.VideoEncoderConfiguration.token == request.ConfigurationToken);

            if (targetProfile == null)
                throw new OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name, "NoConfig");

            // One guaranteed instance in total, counted under the encoder's own codec; an encoding
            // not listed reports zero for every field.
            switch (targetProfile.VideoEncoderConfiguration.Encoding)
            {
                case VideoEncoding.H264:
                    return new GetGuaranteedNumberOfVideoEncoderInstancesResponse(1, 0, 1, 0);
                case VideoEncoding.JPEG:
                    return new GetGuaranteedNumberOfVideoEncoderInstancesResponse(1, 1, 0, 0);
                case VideoEncoding.MPEG4:
                    return new GetGuaranteedNumberOfVideoEncoderInstancesResponse(1, 0, 0, 1);
                default:
                    return new GetGuaranteedNumberOfVideoEncoderInstancesResponse(0, 0, 0, 0);
            }

        }

        /// <summary>
        /// 获取Profiles
        /// </summary>
        [return: MessageParameter(Name = "Profiles")]
        public GetProfilesResponse GetProfiles(GetProfilesRequest request)
        {
            var accountName = GetAccountFromContext();

            GetProfilesResponse result = new GetProfilesResponse();

            // The array is sized to the whole profile list, not just the caller's, and keeps each
            // profile at its list index; the slots of other accounts' profiles are dropped below.
            result.Profiles = new Profile[_profileList.Count];
            for (int i = 0; i < _profileList.Count; i++)
            {
                // Matching here ignores case under the current culture, while GetVideoSources,
                // GetCompatibleVideoEncoderConfigurations and the Set methods compare with ==, so
                // a prefix that differs only in case is listed here but not found there.
                if (string.Equals(_profileList[i].streamPrefix, accountName, StringComparison.CurrentCultureIgnoreCase))
                    result.Profiles[i] = _profileList[i];
            }

            result.Profiles = result.Profiles.Where(profile => profile != null).ToArray();
            return result;
        }

        /// <summary>
        /// 获取Profile
        /// </summary>
        [return: MessageParameter(Name = "Profile")]
        public Profile GetProfile(string profileToken)
        {
            var accountName = GetAccountFromContext();

            Profile result = null;

            // The loop runs to the end without breaking, so with duplicate tokens the last
            // matching profile is returned.
            foreach (var profile in _profileList)
            {
                if (string.Equals(profile.streamPrefix, accountName, StringComparison.CurrentCultureIgnoreCase) && profile.token == profileToken)
                {
                    result = profile;
                }
            }

            // An unknown token and a token owned by another account give the same invalid-argument
            // fault.
            if (result == null)
                throw new OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name);

            return result;
        }

        /// <summary>
        /// 不支持
        /// </summary>
        [return: MessageParameter(Name = "Profile")]
        public Profile CreateProfile(string name, string token)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);


        }
        /// <summary>
        /// 不支持
        /// </summary>
        public void DeleteProfile(string profileToken)
        {
            // The profile is looked up first so that an unknown token gives an invalid-argument
            // fault, while a known one always gets an action fault; nothing is ever removed.
            var accountName = GetAccountFromContext();
            Profile profile = null;
            foreach (var item in _profileList)
            {
                if (string.Equals(item.streamPrefix, accountName, StringComparison.CurrentCultureIgnoreCase) && item.token == profileToken)
                {
                    profile = item;
                }
            }
            if (profile == null)
            {
                throw new OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name);
            }

            throw new OnvifActionException(MethodBase.GetCurrentMethod().Name);

        }


        /// <summary>
        /// 获取Video源配置
        /// </summary>
        [return: MessageParameter(Name = "VideoSources")]
        public GetVideoSourcesResponse GetVideoSources(GetVideoSourcesRequest request)
        {
            var accountName = GetAccountFromContext();
            GetVideoSourcesResponse result = new GetVideoSourcesResponse();

            // One video source per profile of the caller; two profiles on one source yield two
            // entries with the same token.
            var profileList = _profileList.Where(profile => profile.streamPrefix == accountName).ToList();

            result.VideoSources = new VideoSource[profileList.Count];

            foreach (var profile in profileList)
            {
                result.VideoSources[profileList.IndexOf(profile)] = new VideoSource();
                result.VideoSources[profileList.IndexOf(profile)].token =
                    profile.VideoSourceConfiguration.token;
                // Resolution and frame rate come from the encoder settings, not the source;
                // RateControl must be set on every listed profile or this line throws.
                result.VideoSources[profileList.IndexOf(profile)].Resolution =
                    profile.VideoEncoderConfiguration.Resolution;
                result.VideoSources[profileList.IndexOf(profile)].Framerate =
                    profile.VideoEncoderConfiguration.RateControl.FrameRateLimit;
            }

            return result;
        }

        /// <summary>
        /// 获取video的配置
        /// </summary>
        [return: MessageParameter(Name = "Configuration")]
        public VideoSourceConfiguration GetVideoSourceConfiguration(string configurationToken)
        {
            var accountName = GetAccountFromContext();

            VideoSourceConfiguration result = null;

            // The token is matched across all accounts first and the caller's account is checked
            // in the loop, so another account's token ends in the same fault as an unknown one.
            var profileList = _profileList.Where(profile => profile.VideoSourceConfiguration.token == configurationToken).ToList();

            foreach (var profile in profileList)
            {
                if (String.Equals(profile.streamPrefix, accountName, StringComparison.CurrentCultureIgnoreCase))
                {
                    result = profile.VideoSourceConfiguration;
                }
            }
            if (result == null)
            {
                throw new OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name);
            }


            return result;
        }
        /// <summary>
        /// 获取video的配置集。
        /// </summary>
        [return: MessageParameter(Name = "Configurations")]
        public GetVideoSourceConfigurationsResponse GetVideoSourceConfigurations(GetVideoSourceConfigurationsRequest request)
        {

            var accountName = GetAccountFromContext();
            var result = new GetVideoSourceConfigurationsResponse();
            var profileList = _profileList.Where(profile => profile.streamPrefix == accountName).ToList();

            result.Configurations = new VideoSourceConfiguration[profileList.Count];

            foreach (var profile in profileList)
            {
                result.Configurations[profileList.IndexOf(profile)] = profile.VideoSourceConfiguration;
            }

            return result;
        }

        /// <summary>
        /// 不实现
        /// </summary>
        public void AddVideoSourceConfiguration(string profileToken, string configurationToken)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 不实现
        /// </summary>
        public void RemoveVideoSourceConfiguration(string profileToken)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 设置Video Source配置，不支持更新
        /// </summary>
        public void SetVideoSourceConfiguration(VideoSourceConfiguration configuration, bool forcePersistence)
        {
            var accountName = GetAccountFromContext();

            var item = _profileList.FirstOrDefault(profile => profile.streamPrefix == accountName && profile.VideoSourceConfiguration.token == configuration.token);

            if (item == null)
                throw new OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name, "NoConfig");

            // Bounds is read without null checks on either side, so a request without bounds fails
            // before any comparison; only unchanged bounds are accepted.
            if (configuration.Bounds.height != item.VideoSourceConfiguration.Bounds.height ||
                configuration.Bounds.width != item.VideoSourceConfiguration.Bounds.width ||
                configuration.Bounds.x != item.VideoSourceConfiguration.Bounds.x ||
                configuration.Bounds.y != item.VideoSourceConfiguration.Bounds.y
                )
            {
                throw new OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name, "ConfigModify");
            }
        }
        /// <summary>
        /// 获取匹配的video source配置
        /// </summary>
        [return: MessageParameter(Name = "Configurations")]
        public GetCompatibleVideoSourceConfigurationsResponse GetCompatibleVideoSourceConfigurations(GetCompatibleVideoSourceConfigurationsRequest request)
        {
            var accountName = GetAccountFromContext();

            GetCompatibleVideoSourceConfigurationsResponse result = new GetCompatibleVideoSourceConfigurationsResponse();

            // Only the profile named by the request is used, so the result holds zero or one
            // configuration; an unknown token gives an empty array, not a fault.
            var profileList =
                _profileList.Where(profile => profile.streamPrefix == accountName && profile.token == request.ProfileToken)
                    .ToList();
            result.Configurations = new VideoSourceConfiguration[profileList.Count];

            foreach (var profile in profileList)
            {
                result.Configurations[profileList.IndexOf(profile)] = profile.VideoSourceConfiguration;
            }


            return result;
        }

        /// <summary>
        /// 获取Video source配置选项
        /// </summary>
        [return: MessageParameter(Name = "Options")]
        public VideoSourceConfigurationOptions GetVideoSourceConfigurationOptions(string configurationToken, string profileToken)
        {
            var accountName = GetAccountFromContext();
            VideoSourceConfigurationOptions result = new VideoSourceConfigurationOptions();


            List<Profile> results;
            // The configuration token takes precedence over the profile token; with neither, every
            // profile is scanned.
            if (!String.IsNullOrEmpty(configurationToken))
            {
                results = _profileList.Where(profile => profile.VideoSourceConfiguration.token == configurationToken).ToList();

                // The existence check runs before the account filter, so a token that exists only
                // under another account passes here and returns empty options instead of a fault.
                if (results.Count == 0)
                {
                    throw new OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name);
                }
            }
            else if (!String.IsNullOrEmpty(profileToken))
            {
                results = _profileList.Where(profile => profile.token == profileToken).ToList();
                if (results.Count == 0)
                {
                    throw new OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name);
                }
            }
            else
            {
                results = _profileList;
            }


            // Each matching profile overwrites the previous result, so only the last matching
            // profile's source and bounds are reported.
            foreach (var item in results)
            {
                if (String.Equals(item.streamPrefix, accountName, StringComparison.CurrentCultureIgnoreCase))
                {
                    result.VideoSourceTokensAvailable =
                        new[] { item.VideoSourceConfiguration.token };

                    // Min equals Max on every range, telling the client the bounds cannot change,
                    // in line with SetVideoSourceConfiguration refusing any change.
                    result.BoundsRange = new IntRectangleRange
                    {
                        HeightRange = new IntRange
                        {
                            Min = item.VideoSourceConfiguration.Bounds.height,
                            Max = item.VideoSourceConfiguration.Bounds.height,
                        },
                        WidthRange = new IntRange
                        {
                            Min = item.VideoSourceConfiguration.Bounds.width,
                            Max = item.VideoSourceConfiguration.Bounds.width,
                        },
                        XRange = new IntRange
                        {
                            Min = item.VideoSourceConfiguration.Bounds.x,
                            Max = item.VideoSourceConfiguration.Bounds.x,
                        },
                        YRange = new IntRange
                        {
                            Min = item.VideoSourceConfiguration.Bounds.y,
                            Max = item.VideoSourceConfiguration.Bounds.y,
                        },
                    };
                }
            }


            return result;
        }

        [return: MessageParameter(Name = "Configuration")]
        public MetadataConfiguration GetMetadataConfiguration(string configurationToken)
        {
            throw new OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name, "NoConfig");
        }

        [return: MessageParameter(Name = "Configurations")]
        public GetMetadataConfigurationsResponse GetMetadataConfigurations(GetMetadataConfigurationsRequest request)
        {
            // Returns an empty response while the other metadata calls fault, so a client listing
            // metadata sees none rather than an error.
            return new GetMetadataConfigurationsResponse();
        }

        public void AddMetadataConfiguration(string profileToken, string configurationToken)
        {
            throw new OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name, "NoConfig");
        }

        public void RemoveMetadataConfiguration(string profileToken)
        {
            throw new OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name, "NoConfig");
        }

        public void SetMetadataConfiguration(MetadataConfiguration configuration, bool forcePersistence)
        {
            throw new OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name, "NoConfig");

        }

        [return: MessageParameter(Name = "Configurations")]
        public GetCompatibleMetadataConfigurationsResponse GetCompatibleMetadataConfigurations(GetCompatibleMetadataConfigurationsRequest request)
        {
            // Fails with NoProfile whatever the request holds.
            throw new OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name, "NoProfile");
        }

        [return: MessageParameter(Name = "Options")]
        public MetadataConfigurationOptions GetMetadataConfigurationOptions(string configurationToken, string profileToken)
        {
            throw new OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name, "NoConfig");
        }

        #endregion

        #region 不支持的Onvif方法

        public void SetSynchronizationPoint(string profileToken)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        public void AddAudioDecoderConfiguration(string profileToken, string configurationToken)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);

        }

        public void AddAudioEncoderConfiguration(string profileToken, string configurationToken)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        public void AddAudioOutputConfiguration(string profileToken, string configurationToken)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        public void AddAudioSourceConfiguration(string profileToken, string configurationToken)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        public void AddVideoAnalyticsConfiguration(string profileToken, string configurationToken)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        public CreateOSDResponse CreateOSD(CreateOSDRequest request)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        public DeleteOSDResponse DeleteOSD(DeleteOSDRequest request)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "Configuration")]
        public AudioDecoderConfiguration GetAudioDecoderConfiguration(string configurationToken)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "Options")]
        public AudioDecoderConfigurationOptions GetAudioDecoderConfigurationOptions(string configurationToken, string profileToken)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "Configurations")]
        public GetAudioDecoderConfigurationsResponse GetAudioDecoderConfigurations(GetAudioDecoderConfigurationsRequest request)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "Configuration")]
        public AudioEncoderConfiguration GetAudioEncoderConfiguration(string configurationToken)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "Options")]
        public AudioEncoderConfigurationOptions GetAudioEncoderConfigurationOptions(string configurationToken, string profileToken)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "Configurations")]
        public GetAudioEncoderConfigurationsResponse GetAudioEncoderConfigurations(GetAudioEncoderConfigurationsRequest request)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "Configuration")]
        public AudioOutputConfiguration GetAudioOutputConfiguration(string configurationToken)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "Options")]
        public AudioOutputConfigurationOptions GetAudioOutputConfigurationOptions(string configurationToken, string profileToken)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "Configurations")]
        public GetAudioOutputConfigurationsResponse GetAudioOutputConfigurations(GetAudioOutputConfigurationsRequest request)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "AudioOutputs")]
        public GetAudioOutputsResponse GetAudioOutputs(GetAudioOutputsRequest request)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "Configuration")]
        public AudioSourceConfiguration GetAudioSourceConfiguration(string configurationToken)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "Options")]
        public AudioSourceConfigurationOptions GetAudioSourceConfigurationOptions(string configurationToken, string profileToken)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "Configurations")]
        public GetAudioSourceConfigurationsResponse GetAudioSourceConfigurations(GetAudioSourceConfigurationsRequest request)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "AudioSources")]
        public GetAudioSourcesResponse GetAudioSources(GetAudioSourcesRequest request)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "Configurations")]
        public GetCompatibleAudioDecoderConfigurationsResponse GetCompatibleAudioDecoderConfigurations(GetCompatibleAudioDecoderConfigurationsRequest request)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "Configurations")]
        public GetCompatibleAudioEncoderConfigurationsResponse GetCompatibleAudioEncoderConfigurations(GetCompatibleAudioEncoderConfigurationsRequest request)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "Configurations")]
        public GetCompatibleAudioOutputConfigurationsResponse GetCompatibleAudioOutputConfigurations(GetCompatibleAudioOutputConfigurationsRequest request)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "Configurations")]
        public GetCompatibleAudioSourceConfigurationsResponse GetCompatibleAudioSourceConfigurations(GetCompatibleAudioSourceConfigurationsRequest request)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "Configurations")]
        public GetCompatibleVideoAnalyticsConfigurationsResponse GetCompatibleVideoAnalyticsConfigurations(GetCompatibleVideoAnalyticsConfigurationsRequest request)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        public GetOSDResponse GetOSD(GetOSDRequest request)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        public GetOSDOptionsResponse GetOSDOptions(GetOSDOptionsRequest request)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        [return: MessageParameter(Name = "OSDs")]
        public GetOSDsResponse GetOSDs(GetOSDsRequest request)
        {
            throw new OnvifActionNotSupportedException(MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 获取GetSnapshotUri
        /// </summary>
        [return: MessageParameter(Name = "MediaUri")]
        public MediaUri GetSnapshotUri(string profileToken)
        {
            // Unlike the other lookups, the account is read after the result object is made; the
            // order has no effect.
            MediaUri result = new MediaUri();

            string accountName = GetAccountFromContext();

            Profile profile = null;
            foreach (var item in _profileList)
            {
                if (String.Equals(item.streamPrefix, accountName, StringComparison.CurrentCultureIgnoreCase) && item.token == profileToken)
                {
                    profile = item;
                }
            }


            if (profile == null)
                throw new OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name, "NoProfile");
            // The stream key is built as "/prefix/name" from the profile name, not its token, and
            // the indexer throws if no stream is registered under that key.
            result.Uri = $"http://{this.StreamList[$"/{accountName}/{profile.Name}"].Source.Ip}/fastjpeg";

            // The first IPv4 address of this host replaces localhost so a remote client gets an
            // address it can reach; it is looked up on every call, even when the URI has no
            // localhost.
            var ip = (Helpers.GetFirstIpV4Address() ?? System.Net.IPAddress.Loopback).ToString();
            if (result.Uri.Contains("localhost")) result.Uri = result.Uri.Replace("localhost", ip);


            return result;
        }
        #endregion
    }
}
