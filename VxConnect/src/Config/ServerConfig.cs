/*
 * Defines the server configuration as a data-contract object graph. ServerConfig holds logging
 * levels, identity, credentials, network settings, and lists of accounts, VX systems and plugins.
 * Accounts contain streams and users, and each user carries per-stream permissions keyed by stream
 * id and user id. Plugins are held as PluginInfo but may be the NTCIP or ONVIF subclasses, which
 * the KnownType attributes let a data-contract serializer write and read back as their real types.
 * Constructors set empty lists and default log levels, and the two subclass copy constructors take
 * base fields from an existing PluginInfo by reflection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace VxConnect.Config
{
	#region Configuration Data

	[Serializable, DataContract]
	public class ServerConfig
	{
		/// <summary>
		/// Lists start empty and MulticastIPAddress starts as an empty string rather than null. A
		/// data-contract serializer does not call this constructor when it reads an object, so
		/// these defaults hold only for instances built in code, and members missing from the read
		/// data stay null or zero.
		/// </summary>
		public ServerConfig()
		{
			Accounts = new List<AccountInfo>();
			VxSystems = new List<VxSystem>();
			Plugins = new List<PluginInfo>();
            LoggingLevel = LogLevels.Info;
		    StreamLoggingLevel = LogLevels.Info;
		    // Only the SDK log level defaults to Off; the general and stream levels start at Info.
		    VxSdkLoggingLevel = LogLevels.Off;
            MulticastIPAddress = string.Empty;
        }

        #region Proper Fields

        /// <summary>
        /// Only members marked DataMember are written or read, so an unmarked property added to
        /// this class would not survive a save and load.
        /// </summary>
        [DataMember]
        public LogLevels LoggingLevel { get; set; }

        [DataMember]
        public LogLevels StreamLoggingLevel { get; set; }
        [DataMember]
        public LogLevels VxSdkLoggingLevel { get; set; }

        [DataMember]
		public string Id { get; set; }

		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public string Username { get; set; }

		[DataMember]
		public string Password { get; set; }
		
		[DataMember]
		public string MacAddress { get; set; }

		[DataMember]
		public int Port { get; set; }

		// Used for existing internal streaming.  (RTSP to vs-plugins)
		[DataMember]
		public string StreamingMacAddress { get; set; }

		[DataMember]
		public int StreamingPort { get; set; }

        // Used for incoming streams.  (SDK Streams and NTCIP Streams)
        [DataMember]
	    public string IncomingStreamMacAddress { get; set; }

        [DataMember]
        public string MulticastIPAddress { get; set; }

        [DataMember]
        public List<AccountInfo> Accounts { get; set; }

		[DataMember]
		public List<VxSystem> VxSystems { get; set; }

		[DataMember]
		public List<PluginInfo> Plugins { get; set; }

        #endregion
    }

    /// <summary>
    /// KnownType lets the Plugins list carry NtcipPluginInfo and OnvifPluginInfo objects through
    /// serialization; a data-contract serializer rejects derived types that are not listed. Any new
    /// subclass needs its own KnownType line.
    /// </summary>
    [Serializable, DataContract]
    [KnownType(typeof (NtcipPluginInfo))]
    [KnownType(typeof (OnvifPluginInfo))]
    public class PluginInfo
    {
        /// <summary>
        /// Subclass constructors run this first, so every plugin starts at Info logging until a
        /// copy constructor overwrites it.
        /// </summary>
        public PluginInfo()
        {
            LoggingLevel = LogLevels.Info;
        }

        [DataMember]
        public LogLevels LoggingLevel { get; set; }

        /// <summary>
        /// No constructor creates this list, so it stays null until assigned.
        /// </summary>
        [DataMember]
        public List<Types> AvailableTypes { get; set; }

        [DataMember]
		public string Description { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string LogName { get; set; }

        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Version { get; set; }

        [DataMember]
		public string MacAddress { get; set; }

        [DataMember]
		public int Port { get; set; }

		[DataMember]
		public bool Enabled { get; set; }

		/// <summary>
		/// Plugin kinds with fixed numeric values; Unknown is 0, the value an unset Types field
		/// takes.
		/// </summary>
		[DataContract]
		public enum Types
		{
			[EnumMember]
			Unknown = 0,

			[EnumMember]
			Ptz = 1,

			[EnumMember]
			Onvif = 2,
		}
	}

    [Serializable, DataContract]
    public class NtcipPluginInfo : PluginInfo
    {
        public NtcipPluginInfo()
        {
            StreamConfig = new List<NtcipStreamConfig>();
        }

        /// <summary>
        /// Walks this type's writable public properties, looks each name up on PluginInfo, and
        /// copies the value from info when a readable match exists. NTCIP-only properties have no
        /// match and are skipped, so StreamConfig keeps the new empty list. Values are assigned,
        /// not cloned, so AvailableTypes is the same list object as in info. A null info makes
        /// GetValue throw.
        /// </summary>
        public NtcipPluginInfo(PluginInfo info)
        {
            StreamConfig = new List<NtcipStreamConfig>();
            var same =
                new List<PropertyInfo>(
                    GetType().GetProperties());
            foreach (var p in same)
            {
                if (p.CanWrite)
                {
                    var cp = typeof(PluginInfo).GetProperty(p.Name);
                    if (cp != null && cp.CanRead)
                    {
                        p.SetValue(this, cp.GetValue(info));
                    }
                }
            }
        }
        /// <summary>
        /// SNMP settings: three string values, a user name, and the auth and privacy strings used
        /// with the algorithms chosen by AuthType and PrivacyType.
        /// </summary>
        [DataMember]
        public string CommString { get; set; }

        [DataMember]
        public string RwCommString { get; set; }
        [DataMember]
        public string TrapCommString { get; set; }

        [DataMember]
        public string SnmpUser { get; set; }

        [DataMember]
        public string AuthString { get; set; }

        [DataMember]
        public string PrivacyString { get; set; }

        /// <summary>
        /// None is 0, so a plugin read without an AuthType or PrivacyType value gets None.
        /// </summary>
        [DataContract]
        public enum AuthTypes
        {
            [EnumMember] None = 0,

            [EnumMember] MD5 = 1,

            [EnumMember] SHA = 2,
        }

        [DataContract]
        public enum PrivacyTypes
        {
            [EnumMember] None = 0,

            [EnumMember] DES = 1,

            [EnumMember] AES = 2
        }

        [DataMember]
        public AuthTypes AuthType { get; set; }

        [DataMember]
        public PrivacyTypes PrivacyType { get; set; }

        /// <summary>
        /// One entry per NTCIP stream, each holding a stream id, a source name, an endpoint and a
        /// port.
        /// </summary>
        [DataMember]
        public List<NtcipStreamConfig> StreamConfig { get; set; }
    }

    [Serializable, DataContract]
    public class NtcipStreamConfig
    {
        [DataMember]
        public string StreamId { get; set; }

        [DataMember]
        public string SourceName { get; set; }

        [DataMember]
        public string Endpoint { get; set; }

        [DataMember]
        public int Port { get; set; }
    }

    [Serializable, DataContract]
	public class OnvifPluginInfo : PluginInfo
	{
		/// <summary>
		/// Unlike the NTCIP class, neither constructor creates ConfigurableScopes, so it stays null
		/// until assigned.
		/// </summary>
		public OnvifPluginInfo()
		{
		}

		/// <summary>
		/// Same reflection copy as the NTCIP constructor: base properties come from info,
		/// ONVIF-only properties keep their defaults, and a null info throws.
		/// </summary>
		public OnvifPluginInfo(PluginInfo info)
		{
			var same = new List<PropertyInfo>(GetType().GetProperties());
			foreach (var p in same)
			{
				if (p.CanWrite)
				{
					var cp = typeof(PluginInfo).GetProperty(p.Name);
					if (cp != null && cp.CanRead)
					{
						p.SetValue(this, cp.GetValue(info));
					}
				}
			}
		}

		/// <summary>
		/// Administrator has the value 0, which is the value an unset OnvifUserLevel takes.
		/// </summary>
		[DataContract]
		public enum UserLevels
		{
			[EnumMember]
			Administrator = 0,

			[EnumMember]
			Operator = 1,

			[EnumMember]
			User = 2,

			[EnumMember]
			Anonymous = 3,
		}

        [DataMember]
        public List<string> ConfigurableScopes { get; set; }

        [DataMember]
        public bool Discoverable { get; set; }

        /// <summary>
        /// Stays Guid.Empty until set, since no constructor assigns it.
        /// </summary>
        [DataMember]
        public Guid EndpointUuid { get; set; }
    }

	/// <summary>
	/// Address, credentials and license state for one VX system; GraceLicenseExpiration is
	/// DateTime.MinValue until set.
	/// </summary>
	[Serializable, DataContract]
	public class VxSystem
	{
		[DataMember]
		public string Id { get; set; }

		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public string Username { get; set; }

		[DataMember]
		public string Password { get; set; }

		[DataMember]
		public string Ip { get; set; }

		[DataMember]
		public int Port { get; set; }

		[DataMember]
		public bool GraceLicenseActive { get; set; }

		[DataMember]
		public bool LicenseExpired { get; set; }

		[DataMember]
		public DateTime GraceLicenseExpiration { get; set; }
	}

	// Config accounts
	//--------------------

	[Serializable, DataContract]
	public class AccountInfo
	{
		/// <summary>
		/// Streams and Users start empty; the name, prefix and credentials stay null until set.
		/// </summary>
		public AccountInfo()
		{
            Streams = new List<StreamInfo>();
            Users = new List<UserInfo>();
		}

		[DataMember]
		public string Id { get; set; }

		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public string StreamPrefix { get; set; }

		[DataMember]
		public string Username { get; set; }

		[DataMember]
		public string Password { get; set; }

        [DataMember]
        public List<StreamInfo> Streams { get; set; }

        [DataMember]
        public List<UserInfo> Users { get; set; }
    }

    [Serializable, DataContract]
    public class UserInfo
    {
        public UserInfo()
        {
            StreamPermissions = new List<StreamPermission>();
        }

        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Username { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public bool Enabled { get; set; }

        [DataMember]
        public bool PtzEnabled { get; set; }

        [DataMember]
        public bool LiveEnabled { get; set; }

        [DataMember]
        public bool PlaybackEnabled { get; set; }

        [DataMember]
        public int PtzPriority { get; set; }

        [DataMember]
        public List<StreamPermission> StreamPermissions { get; set; }

        [DataMember]
        public bool UseAllStreams { get; set; }

        [DataMember]
        public string ParentAccountId { get; set; }

        #region Onvif Fields

        /// <summary>
        /// The Onvif Profile Class that this user will be able to perform (if any)
        /// </summary>
        [DataMember]
        public OnvifPluginInfo.UserLevels OnvifUserLevel { get; set; }

        #endregion Onvif Fields

        /// <summary>
        /// Compares two users field by field, using ordinal string comparison for id, username and
        /// password. other must not be null, because its members are read directly. As a protected
        /// overload, it can only be called from UserInfo or its subclasses.
        /// </summary>
        protected bool Equals(UserInfo other)
        {
            return string.Equals(Id, other.Id) 
                && string.Equals(Username, other.Username) 
                && string.Equals(Password, other.Password) 
                && Enabled == other.Enabled 
                && PtzEnabled == other.PtzEnabled 
                && LiveEnabled == other.LiveEnabled 
                && PlaybackEnabled == other.PlaybackEnabled 
                && PtzPriority == other.PtzPriority 
                && Equals(StreamPermissions, other.StreamPermissions) 
                && UseAllStreams == other.UseAllStreams 
                && OnvifUserLevel == other.OnvifUserLevel;
        }
    }

    /// <summary>
    /// Pairs a stream id with a user id and carries the same four flags UserInfo has: enabled, PTZ,
    /// live and playback.
    /// </summary>
    [Serializable, DataContract]
    public class StreamPermission
    {
        [DataMember]
        public string StreamId { get; set; }

        [DataMember]
        public string UserId { get; set; }

        [DataMember]
        public bool Enabled { get; set; }

        [DataMember]
        public bool PtzEnabled { get; set; }

        [DataMember]
        public bool LiveEnabled { get; set; }

        [DataMember]
        public bool PlaybackEnabled { get; set; }
    }

	#endregion
}
