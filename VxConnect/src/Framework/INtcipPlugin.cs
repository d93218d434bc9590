/*
 * Extends IPlugin with several string settings, auth and privacy types from NtcipPluginInfo, a
 * list of NtcipStreamConfig entries and a read-only InitComplete flag.
 */
using System.Collections.Generic;
using VxConnect.Config;

namespace VxConnect.Framework
{
    public interface INtcipPlugin : IPlugin
    {
        string CommString { get; set; }

        System.Collections.Generic.List<VxConnect.Config.NtcipStreamConfig> StreamConfig { get; set; }

        string RwCommString { get; set; }

        string TrapCommString { get; set; }

        string SnmpUser { get; set; }

        string AuthString { get; set; }

        string PrivacyString { get; set; }

        VxConnect.Config.NtcipPluginInfo.AuthTypes AuthType { get; set; }

        VxConnect.Config.NtcipPluginInfo.PrivacyTypes PrivacyType { get; set; }

        /// <summary>
        /// The interface gives only a getter, so callers can read InitComplete but cannot set it
        /// through it.
        /// </summary>
        bool InitComplete { get; }
    }
}
