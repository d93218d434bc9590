/*
 * Handles ONVIF preset storage and preset-change events, builds the service endpoint addresses,
 * toggles network discovery, and rebuilds stream-derived profiles and PTZ configurations. The
 * constructor loads streams first. It then announces the device only when discovery is enabled.
 * LoadStreams fills StreamList and rebuilds _mediaPtzConfigs and _profileList, which SetPreset
 * later searches by token. The endpoint addresses join the static _baseAddress that Configure
 * sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using Onvif.Device;
using Onvif.Event;
using Onvif.Exceptions;
using Onvif.Imaging;
using Onvif.Media;
using Onvif.Ptz;
using VxConnect.Config;
using VxConnect.Framework;
using System.Net;
using DateTime = System.DateTime;

namespace Onvif
{
    public partial class OnvifService : IDevice, IImaging, IMedia, IPTZ, IEventService,
        EventPortType, NotificationProducer, PullPointSubscription, SubscriptionManager,
        PullSubscriptionManager
    {
        #region Methods

        #region PTZ

        /// <summary>
        /// Finds the profile by token and requires a stream prefix, then finds the media PTZ
        /// configuration matching that profile's PTZ configuration token, throwing an
        /// invalid-argument exception if either lookup fails. The returned token is whatever index
        /// AddDigitalPreset reports, not necessarily the requested token.
        /// </summary>
        public SetPresetResponse SetPreset(SetPresetRequest request)
        {
            var response = new SetPresetResponse();

            var profile = _profileList.FirstOrDefault(prof => prof.token == request.ProfileToken);
            if (string.IsNullOrEmpty(profile?.streamPrefix))
                throw new OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name);

            var mediaPtzConfig = _mediaPtzConfigs.FirstOrDefault(cfg => cfg.token == profile.PTZConfiguration?.token);
            if (mediaPtzConfig == null)
                throw new OnvifInvalidArgValException(MethodBase.GetCurrentMethod().Name);
            var presets = mediaPtzConfig.ptzControl.GetPresets();

            int presetIndex;
            // The token is matched against each preset's Index as text, so "5" matches index 5 but
            // "05" does not and falls through to creating a new preset.
            if (!string.IsNullOrEmpty(request.PresetToken) &&
                presets.Any(preset => preset.Index.ToString() == request.PresetToken))
            {
                // Replacing an existing preset deletes it and adds a new one. Convert.ToInt32
                // cannot fail here because the token equals some index's string form.
                mediaPtzConfig.ptzControl.DeletePreset(Convert.ToInt32(request.PresetToken));
                var presetNameToAssert = request.PresetName;
                // An empty name or "onvif_home" is replaced by a generated one, for example token
                // "3" gives "preset3".
                if (string.IsNullOrEmpty(request.PresetName) || request.PresetName == "onvif_home")
                {
                    presetNameToAssert = "preset" + request.PresetToken;
                }
                presetIndex = mediaPtzConfig.ptzControl.AddDigitalPreset(presetNameToAssert, null);
                // A result of -1 returns the response with PresetToken left unset.
                if (presetIndex == -1)
                    return response;
            }
            else
            {
                var newPresetIndex = 0;
                // The next index is one past the highest existing index: indexes 0, 2 and 5 give
                // 6, and no presets give 0. This value only feeds the generated name, since the
                // stored index comes from AddDigitalPreset.
                var lastPreset = presets.OrderByDescending(item => item.Index).FirstOrDefault();
                if (lastPreset != null)
                    newPresetIndex = lastPreset.Index + 1;

                var presetNameToAssert = request.PresetName;
                if (string.IsNullOrEmpty(request.PresetName) || request.PresetName == "onvif_home")
                {
                    presetNameToAssert = "preset" + newPresetIndex;
                }
                presetIndex = (mediaPtzConfig.ptzControl.AddDigitalPreset(presetNameToAssert, null));
                if (presetIndex == -1)
                    return response;
            }

            response.PresetToken = presetIndex.ToString();

            return response;
        }

        /// <summary>
        /// Advertises move status and status position as supported and the other three features as
        /// unsupported. Every Specified flag is true, so all five values are serialized, including
        /// the false ones.
        /// </summary>
        Ptz.Capabilities IPTZ.GetServiceCapabilities()
        {
            var caps = new Ptz.Capabilities
            {
                EFlip = false,
                GetCompatibleConfigurations = false,
                MoveStatus = true,
                Reverse = false,
                StatusPosition = true,
                EFlipSpecified = true,
                GetCompatibleConfigurationsSpecified = true,
                MoveStatusSpecified = true,
                ReverseSpecified = true,
                StatusPositionSpecified = true
            };

            return caps;
        }

        /// <summary>
        /// Without a preset, reports the preset last recorded in presetLocation and then clears it,
        /// sending nothing if none is recorded. With a preset, records it first, so a later call
        /// without one reports that preset. The event carries the configuration token as source and
        /// the preset token and name as data.
        /// </summary>
        public void AddPresetEvent(string topic, Media.PTZConfiguration ptzConfig, PtzPreset preset = null)
        {
            string presetToken;
            string presetName;
            if (preset == null)
            {
                if (ptzConfig.presetLocation == null) return;
                var index = ptzConfig.presetLocation.Index;
                presetToken = index.ToString();
                presetName = ptzConfig.presetLocation.Name;
                ptzConfig.presetLocation = null;
            }
            else
            {
                var index = preset.Index;
                presetToken = index.ToString();
                presetName = preset.Name;
                ptzConfig.presetLocation = preset;
            }

            var m = new MessageType
            {
                Message =
                    new MessageData()
                    {
                        UtcTime = DateTime.UtcNow,
                        SourceItems = new Source
                        {
                            Items = new[]
                            {
                                new SimpleItem { Name = "PTZConfigurationToken", Value = ptzConfig.token }
                            }
                        },
                        DataItems = new Data
                        {
                            Items = new[]
                            {
                                new SimpleItem { Name = "PresetToken", Value = presetToken },
                                new SimpleItem { Name = "PresetName", Value = presetName }
                            }
                        }
                    }
            };

            // The topic is appended under the PTZ preset topic namespace.
            _subscriptionManager.AddEvent("tns1:PTZController/PTZPresets/" + topic, PtzServiceAddress, null, m, null);
        }

        #endregion PTZ

        /// <summary>
        /// Keyed by the absolute path of each stream URI and refilled by LoadStreams.
        /// </summary>
        public Dictionary<string, StreamInfo> StreamList { get; set; }

        #region Private Properties

        /// <summary>
        /// The base address is concatenated directly, so it must end with the path separator
        /// itself.
        /// </summary>
        private static string DeviceServiceAddress => _baseAddress + "onvif/device_service";

        internal static string EventServiceAddress => _baseAddress + "onvif/event_service";

        private static string ImagingServiceAddress => _baseAddress + "onvif/imaging_service";

        private static string MediaServiceAddress => _baseAddress + "onvif/media_service";

        private static string PtzServiceAddress => _baseAddress + "onvif/ptz_service";

        /// <summary>
        /// Reads the plugin's discoverable flag. Setting it does nothing when unchanged. Turning it
        /// on starts probe listening and sends Hello, and turning it off closes the listener and
        /// sends Bye. The new flag is then stored and the plugin configuration updated.
        /// </summary>
        private DiscoveryMode CurrentDiscoveryMode
        {
            get
            {
                if (!Plugin.Instance.Discoverable)
                    return DiscoveryMode.NonDiscoverable;
                return DiscoveryMode.Discoverable;
            }
            set
            {
                var discoverable = value == DiscoveryMode.Discoverable;
                if (Plugin.Instance.Discoverable == discoverable)
                    return;
                if (!Plugin.Instance.Discoverable && discoverable)
                {
                    ListenForProbes();
                    SendHelloByeMessage(true);
                }
                if (Plugin.Instance.Discoverable && !discoverable)
                {
                    _deviceListener.Close();
                    SendHelloByeMessage(false);
                }

                Plugin.Instance.Discoverable = discoverable;
                Core.Instance.UpdatePluginConfig(Plugin.Instance.Id);
            }
        }

        /// <summary>
        /// Builds a new list on every access.
        /// </summary>
        private static IEnumerable<string> FixedScopes => new List<string>()
        {
            "onvif://www.onvif.org/Profile/S",
            "onvif://www.onvif.org/Profile/Streaming",
            "onvif://www.onvif.org/type/video_encoder",
            "onvif://www.onvif.org/type/basic",
            "onvif://www.onvif.org/type/ptz",
            "onvif://www.onvif.org/hardware/VxConnect"
        };

        #endregion Private Properties

        /// <summary>
        /// Streams are loaded before discovery starts, so profiles exist before the device can be
        /// found.
        /// </summary>
        public OnvifService()
        {
            _firmwareVersion = Helpers.GetVersion();
            _hardwareId = Dns.GetHostName();
            _subscriptionManager = new OnvifSubscriptionManager();

            LoadStreams();

            if (CurrentDiscoveryMode == DiscoveryMode.NonDiscoverable)
                return;

            ListenForProbes();
            SendHelloByeMessage(true);
        }

        #region Public Methods

        public static void Configure(ServiceConfiguration config)
        {
            // With no base addresses, the previous _baseAddress is kept.
            if (config.BaseAddresses.Count > 0)
                _baseAddress = config.BaseAddresses[0];
        }

        #endregion Public Methods

        /// <summary>
        /// Gathers the streams of every account, then resets the shared collections before
        /// rebuilding them.
        /// </summary>
        public void LoadStreams()
        {
            var streams = new List<StreamInfo>();

            foreach (var account in Core.Instance.GetAccounts())
            {
                streams.AddRange(Core.Instance.GetStreams(account.Id));
            }
            // Collections are created on first use and cleared afterwards, so a repeat call starts
            // from empty.
            if (_profileList == null)
                _profileList = new List<Profile>();
            if (_mediaPtzConfigs == null)
                _mediaPtzConfigs = new List<Media.PTZConfiguration>();
            if (_ptzConfigs == null)
                _ptzConfigs = new List<Ptz.PTZConfiguration>();
            if (StreamList == null)
                StreamList = new Dictionary<string, StreamInfo>();

            _profileList.Clear();
            _mediaPtzConfigs.Clear();
            _ptzConfigs.Clear();
            StreamList.Clear();

            foreach (var stream in streams)
            {
                // The stream URI must be absolute for AbsolutePath to be read. Two streams with
                // the same path make Add throw.
                var uri = new Uri(stream.Uri);
                StreamList.Add(uri.AbsolutePath, stream);
            }

            // Both PTZ configuration sets and the profile list are built from StreamList, so it
            // must be filled first.
            _mediaPtzConfigs = BuildPtzConfigurations<Media.PTZConfiguration>(StreamList);
            _ptzConfigs = BuildPtzConfigurations<Ptz.PTZConfiguration>(StreamList);
            _profileList = BuildProfileList(StreamList);
        }

        /// <summary>
        /// Scans the incoming message properties for "UserName", keeping the last match. Without
        /// one, the result is an empty string.
        /// </summary>
        public static string GetAccountFromContext()
        {
            var context = OperationContext.Current;
            var userName = string.Empty;

            foreach (var property in context.IncomingMessageProperties)
            {
                if (property.Key == "UserName")
                {
                    userName = property.Value.ToString();
                }
            }

            var split = userName.Split('\\');
            return split[0];
        }

        #endregion Methods
    }
}
