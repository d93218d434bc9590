/*
 * Runs one shared WCF service object that keeps a stored server configuration of accounts,
 * streams, users, VX systems and plugins in step with a media server wrapper and with logged-in
 * VXSystem connections. Most mutating methods read the config through Helpers.ReadServerConfig and
 * change that copy. They mirror the change into Media and into each connected system as users,
 * roles and privileges, then write it back with Helpers.WriteServerConfig. Login results (OK,
 * GracePeriod, GraceExpired, LicenseExpired) set license flags on systems and streams, and
 * EditStream is reused to tear media down or rebuild it when those flags flip. Subscribed clients
 * receive stream status pushes, and plugins are found by scanning DLLs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Threading.Tasks;
using CPPCli;
using Newtonsoft.Json.Linq;
using NLog;
using NLog.Config;
using LogLevel = NLog.LogLevel;
using VxConnect.Config;

namespace VxConnect.Framework
{
    /// <summary>
    /// InstanceContextMode.Single makes WCF route every client call to one service object, so the
    /// Systems, Media and Plugins state below is shared by all clients and sessions.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class Core : ICore, ICallback
    {
        /// <summary>
        /// Order matters here. The SDK log path is set before any VXSystem is created. Media and
        /// the lists must exist before RefreshSystemsStatus runs, because that call can reach
        /// EditStream, which uses Media. Only Instance calls this constructor, and it does so
        /// inside its lock.
        /// </summary>
        private Core()
        {
            VxGlobal.SetLogPath(Helpers.GetConfigPath());
            Media = new Media();
            Systems = new List<VXSystem>();
            Plugins = new List<IPlugin>();
            // RefreshSystemsStatus logs in to each stored system with a throwaway connection only
            // to refresh license flags, and disposes it. Systems is therefore still empty when
            // construction ends; GetSystems and AddVxSystem fill it. While this constructor runs,
            // any task that calls Instance waits on SyncRoot until it returns.
            RefreshSystemsStatus();
        }

        #region Fields

        /// <summary>
        /// Messages from this class go to the logger named Framework.Core, so SetLogLevel with that
        /// exact pattern changes what is written here.
        /// </summary>
        private static readonly Logger Log = LogManager.GetLogger("Framework.Core");
        /// <summary>
        /// Callback channels of subscribed clients. The list is static and guarded by locking on
        /// the list itself. SubscribeClient adds each channel once, and StreamStatusCallback drops
        /// channels that are no longer open.
        /// </summary>
        private static readonly List<ICallback> CallbackChannels = new List<ICallback>();
        /// <summary>
        /// Lock object used only by the double-checked creation in Instance.
        /// </summary>
        private static readonly object SyncRoot = new object();
        /// <summary>
        /// Passed to the constructor of every VXSystem this class creates: in AddVxSystem,
        /// EditVxSystem, GetSystems and RefreshSystemsStatus.
        /// </summary>
        private const string LicenseKey = "YOUR_SDK_LICENSE_KEY";

        /// <summary>
        /// Wrapper over the stream server; stream, user and permission changes are mirrored into
        /// it. Its HostEndpoint is what StreamServerEndpoint reports.
        /// </summary>
        public Media Media;
        public ServiceHost Host;
        /// <summary>
        /// Live, logged-in system connections, matched to config entries by Id. AddVxSystem,
        /// EditVxSystem and GetSystems add entries. DeleteVxSystem, EditVxSystem, GetSystems and
        /// VxSystemOnInternalEvent remove and dispose them.
        /// </summary>
        public List<VXSystem> Systems;
        /// <summary>
        /// Loaded plugin instances. The field is static, so one list exists per process.
        /// LoadPlugins clears and refills it, and UpdatePluginConfig looks instances up in it by
        /// Id.
        /// </summary>
        public static List<IPlugin> Plugins;

        /// <summary>
        /// volatile makes the unlocked null check in Instance read the published reference rather
        /// than a stale cached one.
        /// </summary>
        private static volatile Core _instance;

        #endregion

        #region Core Service

        /// <summary>
        /// Lazily creates the single Core on first access, using double-checked locking around
        /// SyncRoot.
        /// </summary>
        public static Core Instance
        {
            get
            {
                // Fast path: once the instance exists, no lock is taken.
                if (_instance == null)
                {
                    lock (SyncRoot)
                    {
                        // Rechecked inside the lock, because another thread may have created the
                        // instance while this one waited on SyncRoot.
                        if (_instance == null)
                        {
                            _instance = new Core();
                        }
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Pushes a stream status to every subscribed client, upgrading a Success code from the
        /// stream's license state before sending. Channels that are not open are collected and
        /// pruned at the end.
        /// </summary>
        public void StreamStatusCallback(StatusCodes code, string endpoint, DateTime? expireTime)
        {
            var delChannels = new List<ICallback>();
            List<ICallback> channels;
            // The list is copied under the lock and iterated outside it. Slow client calls
            // therefore don't hold the lock, and SubscribeClient can add channels meanwhile.
            lock (CallbackChannels) channels = CallbackChannels.ToList();
            foreach (var channel in channels)
                try
                {
                    // Callback proxies are cast to ICommunicationObject to read their WCF state.
                    // Any state other than Opened, such as Closed or Faulted, marks the channel
                    // for removal.
                    if (((ICommunicationObject) channel).State == CommunicationState.Opened)
                    {
                        // The upgrade below is worked out again for each channel, starting from
                        // the original arguments.
                        var newCode = code;
                        var newExpireTime = expireTime;
                        // Only Success is refined. Take endpoint 'acct1/cam1': if its stream has
                        // LicenseExpired true, it is sent as LicenseExpired. If instead its source
                        // system has GraceLicenseActive true, it is sent as GraceSuccess, with
                        // that system's GraceLicenseExpiration in place of expireTime. Other
                        // codes, or an endpoint with no matching stream, pass through unchanged.
                        if (newCode == StatusCodes.Success)
                        {
                            // GetStream reads the config and matches the endpoint as StreamPrefix
                            // + '/' + stream name. This lookup runs again for every open channel.
                            var stream = GetStream(endpoint);
                            if (stream != null)
                            {
                                if (stream.LicenseExpired)
                                {
                                    newCode = StatusCodes.LicenseExpired;
                                }
                                else
                                {
                                    // GetVxSystems with no argument only reads the config; it does
                                    // not log in to refresh license state.
                                    var system = GetVxSystems().FirstOrDefault(sys => sys.Id == stream.Source.SystemId);
                                    if (system != null && system.GraceLicenseActive)
                                    {
                                        newCode = StatusCodes.GraceSuccess;
                                        newExpireTime = system.GraceLicenseExpiration;
                                    }
                                }
                            }
                        }

                        // Each client is called on its own task, so one slow or blocking callback
                        // does not hold up the others or this loop.
                        Task.Run(() => { channel.StreamStatusCallback(newCode, endpoint, newExpireTime); });
                    }
                    else
                    {
                        delChannels.Add(channel);
                    }
                }
                catch (Exception e)
                {
                    // A failure for one channel is logged and the loop goes on; that channel is
                    // not marked for removal.
                    Log.Error(e);
                }

            // Pruning happens after the loop and under the lock. RemoveAll drops every entry found
            // in delChannels.
            lock (CallbackChannels) CallbackChannels.RemoveAll(x => delChannels.Contains(x));
        }

        /// <summary>
        /// Gives the account a fresh GUID Id, replacing any Id the caller sent, then appends it to
        /// the config and saves. Returns the same object with its new Id, or null if reading or
        /// writing the config fails. No Media or system changes are made here; streams and users
        /// are added later through AddStream and AddUser.
        /// </summary>
        public AccountInfo AddAccount(AccountInfo accountInfo)
        {
            try
            {
                var serverConfig = Helpers.ReadServerConfig();
                var accounts = serverConfig.Accounts;
                accountInfo.Id = Guid.NewGuid().ToString();
                accounts.Add(accountInfo);
                Helpers.WriteServerConfig(serverConfig);
                return accountInfo;
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return null;
        }

        /// <summary>
        /// Appends the plugin entry as supplied, keeping its Id, and saves. LoadPlugins uses this
        /// for plugin types not yet in the config. Returns null on failure.
        /// </summary>
        public PluginInfo AddPlugin(PluginInfo pluginInfo)
        {
            try
            {
                var serverConfig = Helpers.ReadServerConfig();
                serverConfig.Plugins.Add(pluginInfo);
                Helpers.WriteServerConfig(serverConfig);
                return pluginInfo;
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return null;
        }

        /// <summary>
        /// Adds a stream to an account and starts it on the media server. The stream gets a new
        /// GUID Id and its parent account Id, and inherits LicenseExpired from its source system's
        /// config entry when one matches. It is passed to Media.AddStream with the config's
        /// multicast address, and every existing user of the account is granted permission on it.
        /// Returns the updated account, or null when the account is unknown or a step throws.
        /// </summary>
        public AccountInfo AddStream(string accountId, StreamInfo streamInfo, bool sendUpdates)
        {
            try
            {
                var serverConfig = Helpers.ReadServerConfig();
                // An unknown accountId falls through to the final null return without touching
                // Media or the config.
                var accountInfo = serverConfig.Accounts.FirstOrDefault(act => act.Id == accountId);
                if (accountInfo != null)
                {
                    streamInfo.Id = Guid.NewGuid().ToString();
                    streamInfo.ParentAccountId = accountId;
                    var system = serverConfig.VxSystems.FirstOrDefault(sys => sys.Id == streamInfo.Source.SystemId);
                    // With no matching system entry, the caller's LicenseExpired value is kept.
                    if (system != null) streamInfo.LicenseExpired = system.LicenseExpired;
                    accountInfo.Streams.Add(streamInfo);
                    Media.AddStream(streamInfo, serverConfig.MulticastIPAddress);
                    // Users already in the account get access to the new stream; AddUser does the
                    // reverse for streams that exist when a user is added.
                    foreach (var user in accountInfo.Users)
                        Media.AddUserPermission(streamInfo, user);
                    // The config is written only after Media has taken the stream and permissions.
                    // An exception from Media therefore leaves the stored config unchanged.
                    Helpers.WriteServerConfig(serverConfig);
                    // sendUpdates is false when called from AddStreams, which raises
                    // StreamsModified once for the whole batch.
                    if (sendUpdates) StreamsModified?.Invoke();
                    return accountInfo;
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return null;
        }

        /// <summary>
        /// Adds each stream through AddStream without per-stream notifications, then raises
        /// StreamsModified once. AddStream catches its own errors, so a failing stream is logged
        /// and skipped while later ones are still added. Each call reads and writes the config
        /// separately, and the result is a fresh read of the account.
        /// </summary>
        public AccountInfo AddStreams(string accountId, List<StreamInfo> streamInfo)
        {
            try
            {
                foreach (var info in streamInfo) AddStream(accountId, info, false);
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            StreamsModified?.Invoke();
            return GetAccount(accountId);
        }

        /// <summary>
        /// Adds a user to an account. On every live system it ensures a system user named
        /// StreamPrefix + '_' + Username (prefix 'acct1' and user 'bob' give 'acct1_bob'), with a
        /// role of the same name. It then registers the user with Media, grants access to each of
        /// the account's streams, stores the user and saves. Returns the account, or null when the
        /// account is unknown or a step throws.
        /// </summary>
        public AccountInfo AddUser(string accountId, UserInfo userInfo, bool sendUpdates)
        {
            try
            {
                var serverConfig = Helpers.ReadServerConfig();
                var accountInfo = serverConfig.Accounts.FirstOrDefault(act => act.Id == accountId);
                if (accountInfo != null)
                {
                    // The new GUID Id is also used as the system user's EmployeeId below.
                    userInfo.Id = Guid.NewGuid().ToString();
                    userInfo.ParentAccountId = accountId;
                    foreach (var system in Systems)
                    {
                        var name = accountInfo.StreamPrefix + "_" + userInfo.Username;
                        var users = system.GetUsers();
                        // If a system already has a user with this name, that user is left as it
                        // is, including its role and privileges.
                        if (!users.Any(u => u.Name == name))
                        {
                            var newUser = new NewUser();
                            newUser.Name = name;
                            newUser.Password = userInfo.Password;
                            newUser.EmployeeId = userInfo.Id;
                            newUser.MustChangePassword = false;
                            system.AddUser(newUser);
                            // The list is fetched again after AddUser so the newly created user
                            // object can be found and linked to its role.
                            users.Clear();
                            users = system.GetUsers();
                            var user = users.FirstOrDefault(u => u.Name == name);
                            if (user != null)
                            {
                                // The role is created under the same name as the user and then
                                // fetched from GetRoles so privileges can be added to it.
                                system.AddRole(name);
                                var role = system.GetRoles().FirstOrDefault(r => r.Name == name);
                                // The role always gets read permission. Write, update and PTZ are
                                // added only when PtzEnabled is true, and every privilege carries
                                // the user's PtzPriority.
                                role?.AddPrivilege(new NewPrivilege
                                    {PermissionId = Privilege.PermissionIds.PermissionRead, Priority = userInfo.PtzPriority});
                                if (userInfo.PtzEnabled)
                                {
                                    role?.AddPrivilege(new NewPrivilege
                                        {PermissionId = Privilege.PermissionIds.PermissionWrite, Priority = userInfo.PtzPriority});
                                    role?.AddPrivilege(new NewPrivilege
                                        {PermissionId = Privilege.PermissionIds.PermissionUpdate, Priority = userInfo.PtzPriority});
                                    role?.AddPrivilege(new NewPrivilege
                                        {PermissionId = Privilege.PermissionIds.PermissionPTZ, Priority = userInfo.PtzPriority});
                                }

                                // Linking to the role happens only when the created user was found
                                // again by name.
                                user.AddToRole(role);
                            }
                        }
                    }

                    // Media gets the user under the account's StreamPrefix whether or not any VX
                    // system is connected.
                    Media.AddUser(userInfo, accountInfo.StreamPrefix);
                    foreach (var streamInfo in accountInfo.Streams)
                        Media.AddUserPermission(streamInfo, userInfo);
                    accountInfo.Users.Add(userInfo);
                    Helpers.WriteServerConfig(serverConfig);
                    if (sendUpdates) StreamsModified?.Invoke();
                    return accountInfo;
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return null;
        }

        /// <summary>
        /// Batch form of AddUser, with one StreamsModified event at the end and the account re-read
        /// from config. A user that fails inside AddUser is logged there, and the rest are still
        /// added.
        /// </summary>
        public AccountInfo AddUsers(string accountId, List<UserInfo> userInfo)
        {
            try
            {
                foreach (var user in userInfo) AddUser(accountId, user, false);
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            StreamsModified?.Invoke();
            return GetAccount(accountId);
        }

        /// <summary>
        /// Registers a new VX system after logging in to it. A duplicate IP in the config returns
        /// null. LicenseExpired and GraceExpired logins return the passed object with license flags
        /// set, but nothing is saved and the connection is disposed. Otherwise the login user must
        /// hold the administrator role and the system's Id must not already be live. The connection
        /// is then kept in Systems, the entry is saved with the system's Id and Name, and every
        /// existing account user is provisioned on it.
        /// </summary>
        public VxSystem AddVxSystem(VxSystem vxSystem)
        {
            try
            {
                var serverConfig = Helpers.ReadServerConfig();
                // Duplicates are judged by IP alone, so the same IP with a different port is still
                // rejected.
                if (serverConfig.VxSystems.Any(sys => sys.Ip == vxSystem.Ip)) return null;
                var tempSystem = new VXSystem(vxSystem.Ip, vxSystem.Port, true, LicenseKey);
                var vxResult = tempSystem.Login(vxSystem.Username, vxSystem.Password);
                // Results other than OK and the three license results below fall through to the
                // ValidateUser check.
                if (vxResult != Results.Value.OK)
                {
                    if (vxResult == Results.Value.LicenseExpired)
                    {
                        tempSystem.Dispose();
                        vxSystem.LicenseExpired = true;
                        vxSystem.GraceLicenseActive = false;
                        return vxSystem;
                    }

                    if (vxResult == Results.Value.GraceExpired)
                    {
                        tempSystem.Dispose();
                        vxSystem.LicenseExpired = true;
                        vxSystem.GraceLicenseActive = true;
                        return vxSystem;
                    }

                    // A grace-period login is accepted: the entry records the grace expiry and
                    // registration carries on.
                    if (vxResult == Results.Value.GracePeriod)
                    {
                        vxSystem.LicenseExpired = false;
                        vxSystem.GraceLicenseActive = true;
                        vxSystem.GraceLicenseExpiration = tempSystem.GraceLicenseExpirationTime;
                    }
                }

                // A null tempSystem.Id is compared as an empty string, so it matches only a live
                // system whose Id is empty.
                if (!ValidateUser(tempSystem) || Systems.Any(sys => sys.Id == (tempSystem.Id ?? string.Empty)))
                {
                    tempSystem.Dispose();
                    return null;
                }

                // Attached so that license-status and recording-quota events from this system
                // reach VxSystemOnInternalEvent.
                tempSystem.InternalEvent += VxSystemOnInternalEvent;
                Systems.Add(tempSystem);
                // The config entry takes its Id and Name from the connected system, not from the
                // caller.
                vxSystem.Id = tempSystem.Id;
                vxSystem.Name = tempSystem.Name;
                serverConfig.VxSystems.Add(vxSystem);
                // Provisions every existing user of every account on the new system, using the
                // same naming, role and privilege rules as AddUser. Names already present on the
                // system are skipped.
                foreach (var accountInfo in serverConfig.Accounts)
                foreach (var userInfo in accountInfo.Users)
                {
                    var name = accountInfo.StreamPrefix + "_" + userInfo.Username;
                    var users = tempSystem.GetUsers();
                    if (!users.Any(u => u.Name == name))
                    {
                        var newUser = new NewUser();
                        newUser.Name = name;
                        newUser.Password = userInfo.Password;
                        newUser.EmployeeId = userInfo.Id;
                        newUser.MustChangePassword = false;
                        tempSystem.AddUser(newUser);
                        users.Clear();
                        users = tempSystem.GetUsers();
                        var user = users.FirstOrDefault(u => u.Name == name);
                        if (user != null)
                        {
                            tempSystem.AddRole(name);
                            var role = tempSystem.GetRoles().FirstOrDefault(r => r.Name == name);
                            role?.AddPrivilege(new NewPrivilege
                                {PermissionId = Privilege.PermissionIds.PermissionRead, Priority = userInfo.PtzPriority});
                            if (userInfo.PtzEnabled)
                            {
                                role?.AddPrivilege(new NewPrivilege
                                    {PermissionId = Privilege.PermissionIds.PermissionWrite, Priority = userInfo.PtzPriority});
                                role?.AddPrivilege(new NewPrivilege
                                    {PermissionId = Privilege.PermissionIds.PermissionUpdate, Priority = userInfo.PtzPriority});
                                role?.AddPrivilege(new NewPrivilege
                                    {PermissionId = Privilege.PermissionIds.PermissionPTZ, Priority = userInfo.PtzPriority});
                            }

                            user.AddToRole(role);
                        }
                    }
                }

                Helpers.WriteServerConfig(serverConfig);
                return vxSystem;
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return null;
        }

        /// <summary>
        /// Removes an account and everything mirrored from it. Each stream's user permissions and
        /// the stream itself are removed from Media. Each user is then removed from Media, along
        /// with the matching user and role on every live system. Returns true after saving. Returns
        /// false when the Id is unknown or a step throws, and in that case the config is not
        /// written.
        /// </summary>
        public bool DeleteAccount(AccountInfo accountInfo)
        {
            try
            {
                var serverConfig = Helpers.ReadServerConfig();
                var accounts = serverConfig.Accounts;
                var delAccount = accounts.FirstOrDefault(act => act.Id == accountInfo.Id);
                if (delAccount != null)
                {
                    // Null stream entries are skipped.
                    foreach (var streamInfo in delAccount.Streams)
                        if (streamInfo != null)
                        {
                            var segments = new Uri(streamInfo.Uri).Segments;
                            foreach (var user in delAccount.Users)
                                Media.RemoveUserPermission(segments[1] + segments.Last(), user.Username);
                            Media.RemoveStream(segments[1], segments.Last());
                        }

                    // System users and roles are found by the same StreamPrefix + '_' + Username
                    // name used when they were created.
                    foreach (var userInfo in delAccount.Users)
                    {
                        Media.RemoveUser(userInfo, delAccount.StreamPrefix);
                        foreach (var system in Systems)
                        {
                            var toDelUser = system.GetUsers()
                                .FirstOrDefault(u => u.Name == delAccount.StreamPrefix + "_" + userInfo.Username);
                            if (toDelUser != null) system.DeleteUser(toDelUser);
                            var toDelRole = system.GetRoles()
                                .FirstOrDefault(u => u.Name == delAccount.StreamPrefix + "_" + userInfo.Username);
                            if (toDelRole != null) system.DeleteRole(toDelRole);
                        }
                    }

                    accounts.Remove(delAccount);
                    Helpers.WriteServerConfig(serverConfig);
                    return true;
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return false;
        }

        /// <summary>
        /// Removes one stream's permissions for every user of the account, removes the stream from
        /// Media, drops it from the config and always raises StreamsModified. Returns false for an
        /// unknown account or stream.
        /// </summary>
        public bool DeleteStream(string accountId, string streamId)
        {
            try
            {
                var serverConfig = Helpers.ReadServerConfig();
                var accountInfo = serverConfig.Accounts.FirstOrDefault(act => act.Id == accountId);
                if (accountInfo != null)
                {
                    var streamInfo = accountInfo.Streams.FirstOrDefault(str => str.Id == streamId);
                    if (streamInfo != null)
                    {
                        var segments = new Uri(streamInfo.Uri).Segments;
                        foreach (var user in accountInfo.Users)
                            Media.RemoveUserPermission(segments[1] + segments.Last(), user.Username);
                        Media.RemoveStream(segments[1], segments.Last());
                        accountInfo.Streams.Remove(streamInfo);
                        Helpers.WriteServerConfig(serverConfig);
                        StreamsModified?.Invoke();
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return false;
        }

        /// <summary>
        /// Removes a user from an account. This covers the matching user and role on each live
        /// system, the user's permission on every stream of the account, and the Media user; then
        /// the config is saved. sendUpdates controls the StreamsModified event, which DeleteUsers
        /// raises once for a batch.
        /// </summary>
        public bool DeleteUser(string accountId, string userId, bool sendUpdates)
        {
            try
            {
                var serverConfig = Helpers.ReadServerConfig();
                var accountInfo = serverConfig.Accounts.FirstOrDefault(act => act.Id == accountId);
                if (accountInfo != null)
                {
                    var userInfo = accountInfo.Users.FirstOrDefault(usr => usr.Id == userId);
                    if (userInfo != null)
                    {
                        foreach (var system in Systems)
                        {
                            var user = system.GetUsers().FirstOrDefault(u =>
                                u.Name == accountInfo.StreamPrefix + "_" + userInfo.Username);
                            if (user != null) system.DeleteUser(user);
                            var role = system.GetRoles().FirstOrDefault(u =>
                                u.Name == accountInfo.StreamPrefix + "_" + userInfo.Username);
                            if (role != null) system.DeleteRole(role);
                        }

                        foreach (var stream in accountInfo.Streams)
                        {
                            var segments = new Uri(stream.Uri).Segments;
                            // Permissions are keyed by the stream's path segments, as in
                            // DeleteAccount, for example 'acct1/cam1'.
                            Media.RemoveUserPermission(segments[1] + segments.Last(), userInfo.Username);
                        }

                        Media.RemoveUser(userInfo, accountInfo.StreamPrefix);
                        accountInfo.Users.Remove(userInfo);
                        Helpers.WriteServerConfig(serverConfig);
                        if (sendUpdates) StreamsModified?.Invoke();
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return false;
        }

        /// <summary>
        /// Deletes each user by Id only, with one StreamsModified event. Per-user failures are
        /// handled inside DeleteUser, so true is returned even if some users were not found. False
        /// comes only when the loop itself throws, for example on a null entry, and then no event
        /// is raised.
        /// </summary>
        public bool DeleteUsers(string accountId, List<UserInfo> userInfo)
        {
            try
            {
                foreach (var user in userInfo) DeleteUser(accountId, user.Id, false);
            }
            catch (Exception e)
            {
                Log.Error(e);
                return false;
            }

            StreamsModified?.Invoke();
            return true;
        }

        /// <summary>
        /// Removes a VX system. Streams sourced from it lose their Media entries and the
        /// permissions of users who list them, but they stay in the accounts' config. If the system
        /// is live, every account user's system user and role are deleted on it before it is
        /// removed from Systems and disposed. The config entry is removed whether or not a live
        /// connection exists.
        /// </summary>
        public bool DeleteVxSystem(string vxSystemId)
        {
            try
            {
                var serverConfig = Helpers.ReadServerConfig();
                var vxSystems = serverConfig.VxSystems;
                var delSystem = vxSystems.FirstOrDefault(sys => sys.Id == vxSystemId);
                if (delSystem != null)
                {
                    foreach (var account in serverConfig.Accounts)
                    foreach (var streamInfo in account.Streams)
                    {
                        // Only streams whose Source.SystemId is this system are touched.
                        if (streamInfo.Source.SystemId != delSystem.Id) continue;
                        {
                            var segments = new Uri(streamInfo.Uri).Segments;
                            // Unlike DeleteStream, a permission is removed only for users whose
                            // StreamPermissions contain this stream's Id.
                            foreach (var user in account.Users)
                            foreach (var streamPermission in user.StreamPermissions)
                            {
                                if (streamPermission.StreamId != streamInfo.Id) continue;
                                Media.RemoveUserPermission(segments[1] + segments.Last(), user.Username);
                            }

                            Media.RemoveStream(segments[1], segments.Last());
                        }
                    }

                    // Without a live connection, nothing can be removed on the system itself; only
                    // the config and Media are changed.
                    var delSys = Systems.FirstOrDefault(sys => sys.Id == delSystem.Id);
                    if (delSys != null)
                    {
                        foreach (var delAccount in serverConfig.Accounts)
                        foreach (var userInfo in delAccount.Users)
                        {
                            var toDelUser = delSys.GetUsers()
                                .FirstOrDefault(u => u.Name == delAccount.StreamPrefix + "_" + userInfo.Username);
                            if (toDelUser != null) delSys.DeleteUser(toDelUser);
                            var toDelRole = delSys.GetRoles()
                                .FirstOrDefault(u => u.Name == delAccount.StreamPrefix + "_" + userInfo.Username);
                            if (toDelRole != null) delSys.DeleteRole(toDelRole);
                        }

                        // The connection leaves Systems before it is disposed, so the list holds
                        // no disposed connection.
                        Systems.Remove(delSys);
                        delSys.Dispose();
                    }

                    vxSystems.Remove(delSystem);
                    Helpers.WriteServerConfig(serverConfig);
                    return true;
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return false;
        }

        /// <summary>
        /// Replaces the stored account wholesale with the caller's object, and the replacement goes
        /// to the end of the list. Streams, users and Media are not synchronised here; those
        /// changes go through the stream and user methods. Returns null when the Id is unknown.
        /// </summary>
        public AccountInfo EditAccount(AccountInfo accountInfo)
        {
            try
            {
                var serverConfig = Helpers.ReadServerConfig();
                var accounts = serverConfig.Accounts;
                var editAccount = accounts.FirstOrDefault(act => act.Id == accountInfo.Id);
                if (editAccount != null)
                {
                    accounts.Remove(editAccount);
                    accounts.Add(accountInfo);
                    Helpers.WriteServerConfig(serverConfig);
                    return accountInfo;
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return null;
        }

        /// <summary>
        /// Replaces the stored plugin entry, saves, then raises ConfigChanged with the plugin Id.
        /// Because the event comes after the write, a handler that reads the config sees the new
        /// values. Returns null when the Id is unknown.
        /// </summary>
        public PluginInfo EditPlugin(PluginInfo pluginInfo)
        {
            try
            {
                var serverConfig = Helpers.ReadServerConfig();
                var plugins = serverConfig.Plugins;
                var editPlugin = plugins.FirstOrDefault(plugin => plugin.Id == pluginInfo.Id);
                if (editPlugin != null)
                {
                    plugins.Remove(editPlugin);
                    plugins.Add(pluginInfo);
                    Helpers.WriteServerConfig(serverConfig);
                    ConfigChanged?.Invoke(pluginInfo.Id);
                    return pluginInfo;
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return null;
        }

        /// <summary>
        /// Applies a changed stream definition by diffing the stored stream against the new one. A
        /// live stream's old media stream is removed when its source, state or transport changes,
        /// and it is added back when the new definition is enabled and licensed. Every user's
        /// permission is reissued when access-related fields change. Returns null when the account
        /// is unknown or the config can't be read. An unknown stream Id returns the account with
        /// nothing written.
        /// </summary>
        public AccountInfo EditStream(string accountId, StreamInfo newStreamInfo, bool sendUpdates)
        {
            AccountInfo accountInfo = null;
            try
            {
                var serverConfig = Helpers.ReadServerConfig();
                accountInfo = serverConfig.Accounts.FirstOrDefault(act => act.Id == accountId);
                if (accountInfo != null)
                {
                    var originalStreamInfo = accountInfo.Streams.FirstOrDefault(str => str.Id == newStreamInfo.Id);
                    if (originalStreamInfo != null)
                    {
                        // An identical definition, by StreamInfo.Equals, is a no-op and nothing is
                        // written.
                        if (originalStreamInfo.Equals(newStreamInfo)) return accountInfo;

                        // The old path segments are kept because the old URI is what Media and the
                        // permissions were registered under.
                        var origSegments = new Uri(originalStreamInfo.Uri).Segments;
                        //if source is changing and stream is enabled, remove old stream
                        if (originalStreamInfo.Source.Name != "None" && (
                            originalStreamInfo.Source.Name != newStreamInfo.Source.Name ||
                            originalStreamInfo.Enabled != newStreamInfo.Enabled ||
                            originalStreamInfo.LicenseExpired != newStreamInfo.LicenseExpired ||
                            originalStreamInfo.Uri != newStreamInfo.Uri ||
                            originalStreamInfo.UseMulticast != newStreamInfo.UseMulticast ||
                            originalStreamInfo.Source.SelectedInterface != newStreamInfo.Source.SelectedInterface) &&
                            originalStreamInfo.Enabled && !originalStreamInfo.LicenseExpired)
                        {
                            // When the change is into LicenseExpired, clients are told on a
                            // background task using the old key, such as 'acct1/cam1'. The task
                            // goes through Instance, so during the constructor's
                            // RefreshSystemsStatus it waits until construction ends.
                            if (newStreamInfo.LicenseExpired)
                                Task.Factory.StartNew(() =>
                                {
                                    Instance.StreamStatusCallback(StatusCodes.LicenseExpired,
                                        origSegments[1] + origSegments.Last(), null);
                                });

                            // The old media stream is removed here; the block below decides
                            // whether the new one is added back.
                            Media.RemoveStream(origSegments[1], origSegments.Last());
                        }

                        //add if stream is enabled
                        if (newStreamInfo.Enabled && !newStreamInfo.LicenseExpired)
                        {
                            //add new stream
                            if (newStreamInfo.Source.Name != "None" &&
                                originalStreamInfo.Source.Name != newStreamInfo.Source.Name)
                            {
                                // A switch to a different source other than 'None' always creates
                                // the media stream.
                                Media.AddStream(newStreamInfo, serverConfig.MulticastIPAddress);
                            }
                            //update settings if changed
                            else
                            {
                                // With the same source, the media stream is re-added only when the
                                // enabled state, URI, multicast use or selected interface changed.
                                // For example, Enabled going from false to true with the same
                                // source takes this path.
                                if (originalStreamInfo.Enabled != newStreamInfo.Enabled ||
                                    originalStreamInfo.Uri != newStreamInfo.Uri ||
                                    originalStreamInfo.UseMulticast != newStreamInfo.UseMulticast ||
                                    originalStreamInfo.Source.SelectedInterface != newStreamInfo.Source.SelectedInterface)
                                    Media.AddStream(newStreamInfo, serverConfig.MulticastIPAddress);
                            }
                        }

                        //adjust user permissions if stream changed
                        if (originalStreamInfo.Enabled != newStreamInfo.Enabled ||
                            originalStreamInfo.LicenseExpired != newStreamInfo.LicenseExpired ||
                            originalStreamInfo.Uri != newStreamInfo.Uri ||
                            originalStreamInfo.LiveEnabled != newStreamInfo.LiveEnabled ||
                            originalStreamInfo.PlaybackEnabled != newStreamInfo.PlaybackEnabled||
                            originalStreamInfo.UseMulticast != newStreamInfo.UseMulticast)
                            foreach (var user in accountInfo.Users)
                            {
                                // Each user's permission is removed under the old key and added
                                // again from the new definition, which may carry a different URI.
                                Media.RemoveUserPermission(origSegments[1] + origSegments.Last(), user.Username);
                                Media.AddUserPermission(newStreamInfo, user);
                            }

                        // The stored entry is replaced, and the edited stream moves to the end of
                        // the account's list.
                        accountInfo.Streams.Remove(originalStreamInfo);
                        accountInfo.Streams.Add(newStreamInfo);
                        Helpers.WriteServerConfig(serverConfig);
                        if (sendUpdates) StreamsModified?.Invoke();
                        return accountInfo;
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return accountInfo;
        }

        /// <summary>
        /// Batch form of EditStream, with one StreamsModified event and the account re-read from
        /// config.
        /// </summary>
        public AccountInfo EditStreams(string accountId, List<StreamInfo> streamInfo)
        {
            try
            {
                foreach (var info in streamInfo) EditStream(accountId, info, false);
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            StreamsModified?.Invoke();
            return GetAccount(accountId);
        }

        /// <summary>
        /// Applies a changed user. On each live system, a username change deletes the old
        /// StreamPrefix + '_' + old-name user and role and creates new ones as in AddUser.
        /// Otherwise the password is updated in place, and so are the role's privileges when PTZ
        /// settings change. Media is then updated once and the stored user is replaced. Returns the
        /// account, or null when it is unknown.
        /// </summary>
        public AccountInfo EditUser(string accountId, UserInfo newUserInfo, bool sendUpdates)
        {
            AccountInfo accountInfo = null;
            try
            {
                var serverConfig = Helpers.ReadServerConfig();
                accountInfo = serverConfig.Accounts.FirstOrDefault(act => act.Id == accountId);
                if (accountInfo != null)
                {
                    var oldUserInfo = accountInfo.Users.FirstOrDefault(str => str.Id == newUserInfo.Id);
                    if (oldUserInfo != null)
                    {
                        // Unchanged by UserInfo.Equals: nothing is written and the stored account
                        // is returned.
                        if (oldUserInfo.Equals(newUserInfo)) return accountInfo;

                        foreach (var system in Systems)
                        {
                            // On a username change, the system user and role are recreated under
                            // the new name rather than renamed.
                            if (oldUserInfo.Username != newUserInfo.Username)
                            {
                                //delete user and role.
                                var users = system.GetUsers();
                                var user = users
                                    .FirstOrDefault(u =>
                                        u.Name == accountInfo.StreamPrefix + "_" + oldUserInfo.Username);
                                // The old user and role are deleted first; either one is skipped
                                // if this system doesn't have it.
                                if (user != null) system.DeleteUser(user);
                                var role = system.GetRoles().FirstOrDefault(u =>
                                    u.Name == accountInfo.StreamPrefix + "_" + oldUserInfo.Username);
                                if (role != null) system.DeleteRole(role);

                                //create new new user and role
                                var name = accountInfo.StreamPrefix + "_" + newUserInfo.Username;
                                // The list is reloaded after the deletion so the existence check
                                // sees the system's current users.
                                users.Clear();
                                users = system.GetUsers();
                                if (!users.Any(u => u.Name == name))
                                {
                                    var newUser = new NewUser();
                                    newUser.Name = name;
                                    newUser.Password = newUserInfo.Password;
                                    newUser.EmployeeId = newUserInfo.Id;
                                    newUser.MustChangePassword = false;
                                    system.AddUser(newUser);
                                    users.Clear();
                                    users = system.GetUsers();
                                    // The fresh user is found by name so it can be linked to the
                                    // new role.
                                    user = users.FirstOrDefault(u => u.Name == name);
                                    if (user != null)
                                    {
                                        system.AddRole(name);
                                        role = system.GetRoles().FirstOrDefault(r => r.Name == name);
                                        role?.AddPrivilege(new NewPrivilege
                                            {PermissionId = Privilege.PermissionIds.PermissionRead, Priority = newUserInfo.PtzPriority});
                                        if (newUserInfo.PtzEnabled)
                                        {
                                            role?.AddPrivilege(new NewPrivilege
                                                {PermissionId = Privilege.PermissionIds.PermissionWrite, Priority = newUserInfo.PtzPriority});
                                            role?.AddPrivilege(new NewPrivilege
                                                {PermissionId = Privilege.PermissionIds.PermissionUpdate, Priority = newUserInfo.PtzPriority});
                                            role?.AddPrivilege(new NewPrivilege
                                                {PermissionId = Privilege.PermissionIds.PermissionPTZ, Priority = newUserInfo.PtzPriority});
                                        }

                                        user.AddToRole(role);
                                    }
                                }
                            }
                            //user not removed
                            else
                            {
                                // Same username: the existing system user is looked up and edited.
                                // If it isn't on this system, nothing is created.
                                var toEditUser = system.GetUsers().FirstOrDefault(u =>
                                    u.Name == accountInfo.StreamPrefix + "_" + newUserInfo.Username);
                                if (toEditUser != null)
                                {
                                    if (oldUserInfo.Password != newUserInfo.Password)
                                    {
                                        // The system is called only when the password actually
                                        // changed.
                                        toEditUser.SetPassword(newUserInfo.Password, false);
                                    }

                                    // Privileges depend only on PtzEnabled and PtzPriority, so
                                    // only those fields trigger a rebuild.
                                    if (oldUserInfo.PtzEnabled != newUserInfo.PtzEnabled ||
                                        oldUserInfo.PtzPriority != newUserInfo.PtzPriority)
                                    {
                                        var role = system.GetRoles()
                                            .FirstOrDefault(u => u.Name == accountInfo.StreamPrefix + "_" +
                                                                 newUserInfo.Username);
                                        if (role != null)
                                        {
                                            role.Name = accountInfo.StreamPrefix + "_" + newUserInfo.Username;
                                            // All current privileges are removed and the set is
                                            // rebuilt. Turning PTZ off therefore leaves read only,
                                            // and a new PtzPriority is applied to every privilege.
                                            foreach (var privilege in role.Privileges) role.RemovePrivilege(privilege);
                                            role.AddPrivilege(new NewPrivilege
                                                {PermissionId = Privilege.PermissionIds.PermissionRead, Priority = newUserInfo.PtzPriority});
                                            if (newUserInfo.PtzEnabled)
                                            {
                                                role.AddPrivilege(new NewPrivilege
                                                    {
                                                        PermissionId = Privilege.PermissionIds.PermissionWrite,
                                                        Priority = newUserInfo.PtzPriority
                                                    });
                                                role?.AddPrivilege(new NewPrivilege
                                                    {
                                                        PermissionId = Privilege.PermissionIds.PermissionUpdate,
                                                        Priority = newUserInfo.PtzPriority
                                                    });
                                                role?.AddPrivilege(new NewPrivilege
                                                    {
                                                        PermissionId = Privilege.PermissionIds.PermissionPTZ,
                                                        Priority = newUserInfo.PtzPriority
                                                    });
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // The stream server's user is updated once, with or without VX systems.
                        if (oldUserInfo.Username != newUserInfo.Username)
                        {
                            //remove permissions
                            foreach (var stream in accountInfo.Streams)
                            {
                                // With a new username, permissions are removed under the old name
                                // first, since Media's removal call takes the username.
                                var segments = new Uri(stream.Uri).Segments;
                                Media.RemoveUserPermission(segments[1] + segments.Last(), oldUserInfo.Username);
                            }

                            // The Media user is recreated rather than renamed: the old name is
                            // removed, the new one added, and then permissions are granted on each
                            // stream.
                            Media.RemoveUser(oldUserInfo, accountInfo.StreamPrefix);
                            Media.AddUser(newUserInfo, accountInfo.StreamPrefix);

                            //add new permissions
                            foreach (var stream in accountInfo.Streams)
                                Media.AddUserPermission(stream, newUserInfo);
                        }
                        else
                        {
                            if (oldUserInfo.Password != newUserInfo.Password)
                            {
                                // A password change recreates the Media user with the new details.
                                Media.RemoveUser(newUserInfo, accountInfo.StreamPrefix);
                                Media.AddUser(newUserInfo, accountInfo.StreamPrefix);
                            }

                            //update permissions
                            if (oldUserInfo.UseAllStreams != newUserInfo.UseAllStreams ||
                                oldUserInfo.Enabled != newUserInfo.Enabled ||
                                oldUserInfo.LiveEnabled != newUserInfo.LiveEnabled ||
                                oldUserInfo.PlaybackEnabled != newUserInfo.PlaybackEnabled ||
                                oldUserInfo.StreamPermissions != newUserInfo.StreamPermissions)
                                foreach (var stream in accountInfo.Streams)
                                {
                                    // Each stream's permission for the user is removed and
                                    // re-added from the new settings.
                                    var segments = new Uri(stream.Uri).Segments;
                                    Media.RemoveUserPermission(segments[1] + segments.Last(),
                                        oldUserInfo.Username);
                                    Media.AddUserPermission(stream, newUserInfo);
                                }
                        }

                        // The stored user is replaced, and the edited user moves to the end of the
                        // account's list.
                        accountInfo.Users.Remove(oldUserInfo);
                        accountInfo.Users.Add(newUserInfo);
                        Helpers.WriteServerConfig(serverConfig);
                        if (sendUpdates) StreamsModified?.Invoke();
                        return accountInfo;
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return accountInfo;
        }

        /// <summary>
        /// Batch form of EditUser, with one StreamsModified event and the account re-read from
        /// config.
        /// </summary>
        public AccountInfo EditUsers(string accountId, List<UserInfo> newUserInfo)
        {
            try
            {
                foreach (var user in newUserInfo) EditUser(accountId, user, false);
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            StreamsModified?.Invoke();
            return GetAccount(accountId);
        }

        /// <summary>
        /// Logs in again to an existing system, possibly with a new address or credentials, and
        /// swaps the live connection. LicenseExpired and GraceExpired logins return the passed
        /// object with flags set and save nothing. After the administrator check, a plain OK clears
        /// both flags. The stored entry with the same Id is replaced, keeping the caller's Id but
        /// taking the system's Name.
        /// </summary>
        public VxSystem EditVxSystem(VxSystem vxSystem)
        {
            try
            {
                var serverConfig = Helpers.ReadServerConfig();
                var tempSystem = new VXSystem(vxSystem.Ip, vxSystem.Port, true, LicenseKey);
                var vxResult = tempSystem.Login(vxSystem.Username, vxSystem.Password);
                if (vxResult != Results.Value.OK)
                {
                    if (vxResult == Results.Value.LicenseExpired)
                    {
                        tempSystem.Dispose();
                        vxSystem.LicenseExpired = true;
                        vxSystem.GraceLicenseActive = false;
                        return vxSystem;
                    }

                    if (vxResult == Results.Value.GraceExpired)
                    {
                        tempSystem.Dispose();
                        vxSystem.LicenseExpired = true;
                        vxSystem.GraceLicenseActive = true;
                        return vxSystem;
                    }

                    if (vxResult == Results.Value.GracePeriod)
                    {
                        vxSystem.LicenseExpired = false;
                        vxSystem.GraceLicenseActive = true;
                        vxSystem.GraceLicenseExpiration = tempSystem.GraceLicenseExpirationTime;
                    }
                }

                // The login user must hold the administrator role; otherwise the new connection is
                // discarded and null returned.
                if (!ValidateUser(tempSystem))
                {
                    tempSystem.Dispose();
                    return null;
                }

                if(vxResult == Results.Value.OK)
                {
                    vxSystem.GraceLicenseActive = false;
                    vxSystem.LicenseExpired = false;
                }

                var name = tempSystem.Name;
                var vxSystems = serverConfig.VxSystems;
                var editSystem = vxSystems.FirstOrDefault(sys => sys.Id == vxSystem.Id);
                if (editSystem != null)
                {
                    // The old live connection is removed from Systems and disposed before the new
                    // one takes its place.
                    var delSys = Systems.FirstOrDefault(sys => sys.Id == editSystem.Id);
                    if (delSys != null) Systems.Remove(delSys);
                    delSys?.Dispose();
                    vxSystem.Name = name;
                    vxSystems.Remove(editSystem);
                    // Unlike AddVxSystem, no InternalEvent handler is attached to the new
                    // connection here. GetSystems attaches one on its next pass, first removing
                    // any existing subscription so only one remains.
                    if (Systems.All(sys => sys.Id != vxSystem.Id)) Systems.Add(tempSystem);
                    vxSystems.Add(vxSystem);
                    Helpers.WriteServerConfig(serverConfig);
                    return vxSystem;
                }

                // No stored entry has this Id: the new connection is disposed and null returned.
                tempSystem.Dispose();
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return null;
        }

        /// <summary>
        /// Returns the stored account with this Id, or null when none matches or the config can't
        /// be read.
        /// </summary>
        public AccountInfo GetAccount(string id)
        {
            try
            {
                var accountInfo = Helpers.ReadServerConfig().Accounts.FirstOrDefault(act => act.Id == id);
                if (accountInfo != null) return accountInfo;
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return null;
        }

        /// <summary>
        /// Returns the config's account list, or null when reading fails.
        /// </summary>
        public List<AccountInfo> GetAccounts()
        {
            try
            {
                return Helpers.ReadServerConfig().Accounts;
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return null;
        }

        /// <summary>
        /// Returns the whole stored config, or null when reading fails.
        /// </summary>
        public ServerConfig GetConfig()
        {
            try
            {
                return Helpers.ReadServerConfig();
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return null;
        }

        /// <summary>
        /// Flattens the data sources of every connection in Systems into DataSources.Info records,
        /// each with its interface list. Stored systems that are not live contribute nothing. Any
        /// exception, including one from Enum.Parse below, makes the whole call return null.
        /// </summary>
        public DataSources GetDataSources()
        {
            try
            {
                var dataSources = new DataSources();
                dataSources.Collection = new List<DataSources.Info>();
                foreach (var system in Systems)
                foreach (var dataSource in system.GetDataSources())
                {
                    // Type becomes 'Video', or 'Audio' for any other type. State becomes 'Online',
                    // or 'Offline' for any other state. SystemName and SystemId tag each record
                    // with the system it came from.
                    var dataInfo = new DataSources.Info
                    {
                        IsCapturing = dataSource.IsCapturing,
                        IsRecording = dataSource.IsRecording,
                        HasLive = dataSource.HasLiveStream,
                        HasRecorded = dataSource.HasRecordedVideo,
                        Id = dataSource.Id,
                        Ip = dataSource.Ip,
                        IsPtz = dataSource.IsPTZ,
                        Name = dataSource.Name,
                        PrimaryDataInterface = dataSource.PrimaryDataInterface,
                        SnapshotUri = dataSource.SnapshotUri,
                        DataInterfaceCount = dataSource.DataInterfaces.Count,
                        Index = dataSource.Index,
                        Number = dataSource.Number,
                        Type = dataSource.Type == DataSource.Types.Video ? "Video" : "Audio",
                        State = dataSource.State == DataSource.States.Online ? "Online" : "Offline",
                        PtzUri = dataSource.PTZControllerEndpoint,
                        SystemName = system.Name,
                        SystemId = system.Id,
                        HostDeviceId = dataSource.HostDevice.Id
                    };
                    foreach (var dataInterface in dataSource.DataInterfaces)
                    {
                        // RenderType and Format are mapped by enum name, ignoring case, so a value
                        // whose name has no counterpart in InterfaceInfo throws. Protocol maps
                        // HTTP to MjpegPull, RTSP to RtspRtp and anything else to Unknown.
                        var interfaceInfo = new InterfaceInfo()
                        {
                            Bitrate = dataInterface.Bitrate,
                            DataEncodingId = dataInterface.DataEncodingId,
                            SupportsMulticast = dataInterface.SupportsMulticast,
                            DataEndpoint = dataInterface.DataEndpoint,
                            MulticastTestIp = dataInterface.MulticastTestIp,
                            Framerate = dataInterface.Framerate,
                            ResolutionX = dataInterface.XResolution,
                            ResolutionY = dataInterface.YResolution,
                            MulticastTestPort = dataInterface.MulticastTestPort,
                            RenderType = (InterfaceInfo.RenderTypes) Enum.Parse(typeof(InterfaceInfo.RenderTypes), dataInterface.RenderType.ToString(), true),
                            Format = (InterfaceInfo.StreamFormats) Enum.Parse(typeof(InterfaceInfo.StreamFormats), dataInterface.Format.ToString(), true),
                            Protocol = dataInterface.Protocol == DataInterface.StreamProtocols.HTTP ? InterfaceInfo.StreamProtocols.MjpegPull
                                : dataInterface.Protocol == DataInterface.StreamProtocols.RTSP ? InterfaceInfo.StreamProtocols.RtspRtp : InterfaceInfo.StreamProtocols.Unknown,
                        };

                        dataInfo.DataInterfaces.Add(interfaceInfo);
                    }
                    
                    dataSources.Collection.Add(dataInfo);
                }

                return dataSources;
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return null;
        }

        /// <summary>
        /// Lists one entry per IPv4 unicast address of each network adapter, skipping 127.0.0.1. An
        /// adapter with two IPv4 addresses gives two entries sharing one MAC. There is no try/catch
        /// here, so failures reach the caller.
        /// </summary>
        public NetworkInfo GetNetworkInfo()
        {
            var networkInfo = new NetworkInfo();
            var networkInterfaces = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            foreach (var adapter in networkInterfaces)
            {
                // PhysicalAddress.ToString gives the MAC as hex digits without separators.
                var physicalAddress = adapter.GetPhysicalAddress().ToString();
                foreach (var unicastAddress in adapter.GetIPProperties().UnicastAddresses                )
                {
                    //filtering for IPv4 routable interfaces
                    if (unicastAddress.Address.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork ||
                        unicastAddress.Address.ToString() == "127.0.0.1") continue;
                    NetworkInfo.Interface intf = new NetworkInfo.Interface()
                    {
                        Description = adapter.Description,
                        Ip = unicastAddress.Address.ToString(),
                        MacAddress = physicalAddress
                    };
                    networkInfo.Interfaces.Add(intf);
                }
            }

            return networkInfo;
        }

        /// <summary>
        /// Returns the stored plugin entry with this Id, or null when none matches or reading
        /// fails.
        /// </summary>
        public PluginInfo GetPlugin(string id)
        {
            try
            {
                var pluginInfo = Helpers.ReadServerConfig().Plugins.FirstOrDefault(p => p.Id == id);
                if (pluginInfo != null)
                    return pluginInfo;
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return null;
        }

        /// <summary>
        /// Returns the stored plugin list. If the config has none, an empty list is created and
        /// saved first, so callers get an empty list instead of null.
        /// </summary>
        public List<PluginInfo> GetPlugins()
        {
            try
            {
                var serverConfig = Helpers.ReadServerConfig();
                if (serverConfig.Plugins != null) return serverConfig.Plugins;
                serverConfig.Plugins = new List<PluginInfo>();
                Helpers.WriteServerConfig(serverConfig);
                return serverConfig.Plugins;
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return null;
        }

        /// <summary>
        /// Finds a stream by its endpoint string, StreamPrefix + '/' + stream name: prefix 'acct1'
        /// and name 'cam1' match 'acct1/cam1'. The first match across all accounts wins; no match
        /// or a read failure gives null.
        /// </summary>
        public StreamInfo GetStream(string endpoint)
        {
            try
            {
                var accounts = Helpers.ReadServerConfig().Accounts;
                foreach (var accountInfo in accounts)
                foreach (var streamInfo in accountInfo.Streams)
                    if (accountInfo.StreamPrefix + "/" + streamInfo.Name == endpoint)
                        return streamInfo;
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return null;
        }

        /// <summary>
        /// Returns the account's streams, or null for an unknown account or a read failure.
        /// </summary>
        public List<StreamInfo> GetStreams(string accountId)
        {
            try
            {
                var accountInfo = Helpers.ReadServerConfig().Accounts.FirstOrDefault(act => act.Id == accountId);
                if (accountInfo != null)
                    return accountInfo.Streams;
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return null;
        }

        /// <summary>
        /// Unlike the other getters, an unknown account or a read failure gives an empty list
        /// rather than null.
        /// </summary>
        public List<UserInfo> GetUsers(string accountId)
        {
            try
            {
                var accountInfo = Helpers.ReadServerConfig().Accounts.FirstOrDefault(act => act.Id == accountId);
                if (accountInfo != null)
                    return accountInfo.Users;
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return new List<UserInfo>();
        }

        /// <summary>
        /// With refresh true, RefreshSystemsStatus first logs in to every system and saves updated
        /// license flags, so the list read afterwards reflects them.
        /// </summary>
        public List<VxSystem> GetVxSystems(bool refresh = false)
        {
            try
            {
                if (refresh) RefreshSystemsStatus();
                return Helpers.ReadServerConfig().VxSystems;
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return null;
        }

        /// <summary>
        /// The credential check is done entirely by Helpers.Validate.
        /// </summary>
        public Helpers.ValidationResponses Login(string username, string password)
        {
            return Helpers.Validate(username, password);
        }

        /// <summary>
        /// Saves the new config, and restarts Media only when a streaming setting changed:
        /// StreamingMacAddress, IncomingStreamMacAddress, StreamingPort or MulticastIPAddress. The
        /// config is written before Stop and Start, so the new values are already stored when Media
        /// restarts. Returns the new config, or null on failure.
        /// </summary>
        public ServerConfig SetConfig(ServerConfig newConfig)
        {
            try
            {
                var oldConfig = Helpers.ReadServerConfig();
                var reInit = false;
                if (oldConfig.StreamingMacAddress != newConfig.StreamingMacAddress ||
                    oldConfig.IncomingStreamMacAddress != newConfig.IncomingStreamMacAddress ||
                    oldConfig.StreamingPort != newConfig.StreamingPort ||
                    oldConfig.MulticastIPAddress != newConfig.MulticastIPAddress)
                    reInit = true;
                Helpers.WriteServerConfig(newConfig);
                if (!reInit) return newConfig;
                Media.Stop();
                Media.Start();
                return newConfig;
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return null;
        }

        /// <summary>
        /// Reports Media's HostEndpoint.
        /// </summary>
        public string StreamServerEndpoint()
        {
            return Media.HostEndpoint;
        }

        /// <summary>
        /// Registers the calling client's callback channel for StreamStatusCallback.
        /// OperationContext.Current exists only inside a WCF operation, so this must be invoked as
        /// a service call. A channel already in the list is not added twice.
        /// </summary>
        public void SubscribeClient()
        {
            var client = OperationContext.Current.GetCallbackChannel<ICallback>();
            lock (CallbackChannels)
                if (!CallbackChannels.Contains(client)) CallbackChannels.Add(client);
        }

        public delegate void ConfigChangedHandler(string id);

        /// <summary>
        /// Raised by EditPlugin with the plugin Id after the entry is saved. It is static, so
        /// handlers are not tied to an instance.
        /// </summary>
        public static event ConfigChangedHandler ConfigChanged;

        public delegate void StreamsModifiedHandler();

        /// <summary>
        /// Raised after stream or user changes. It fires per call when sendUpdates is true, once
        /// per batch in the plural methods, and always from DeleteStream.
        /// </summary>
        public static event StreamsModifiedHandler StreamsModified;

        /// <summary>
        /// The pattern 'VxSdk' sets the SDK's own log level and returns. Any other pattern updates
        /// every NLog rule whose LoggerNamePattern equals it exactly, except rules whose first
        /// target is named 'debug'. Levels below the chosen one are disabled and the rest, up to
        /// Fatal, enabled. Info (ordinal 2) disables Trace 0 and Debug 1 and enables Info 2 through
        /// Fatal 5. Off (ordinal 6) disables all six.
        /// </summary>
        public void SetLogLevel(LogLevels logLevel, string namePattern)
        {
            if (namePattern == "VxSdk")
            {
                VxGlobal.SetLogLevel(Helpers.GetSdkLogLevel(logLevel));
                return;
            }

            var level = Helpers.GetLogLevel(logLevel);
            foreach (var rule in LogManager.Configuration.LoggingRules)
                if (rule.LoggerNamePattern == namePattern && rule.Targets[0].Name != "debug")
                {
                    var off = level.Ordinal;
                    var fatal = LogLevel.Fatal.Ordinal;
                    for (var i = LogLevel.Trace.Ordinal; i < off; i++)
                        rule.DisableLoggingForLevel(LogLevel.FromOrdinal(i));
                    for (var i = off; i <= fatal; i++)
                        rule.EnableLoggingForLevel(LogLevel.FromOrdinal(i));
                }

            // Existing loggers keep their resolved rules, so they are reconfigured for the change
            // to take effect.
            LogManager.ReconfigExistingLoggers();
        }

        /// <summary>
        /// Reconciles Systems with the stored VX systems. A live system is refreshed; one not yet
        /// live gets a new connection. OK and GracePeriod keep the connection and update flags. Any
        /// other result drops it, and GraceExpired also marks its streams expired. The config is
        /// saved at the end with the changed flags.
        /// </summary>
        public void GetSystems()
        {
            try
            {
                var serverConfig = Helpers.ReadServerConfig();
                foreach (var vxSystem in serverConfig.VxSystems)
                {
                    if (Instance.Systems.Any(sys => sys.Id == vxSystem.Id))
                    {
                        var system = Instance.Systems.First(sys => sys.Id == vxSystem.Id);
                        try
                        {
                            // Refresh reuses the session; only CredentialsNoLongerValid triggers a
                            // fresh login with the stored credentials.
                            var result = system.Refresh();
                            if (result == Results.Value.CredentialsNoLongerValid)
                                result = system.Login(vxSystem.Username, vxSystem.Password);
                            switch (result)
                            {
                                case Results.Value.OK:
                                    break;
                                case Results.Value.GracePeriod:
                                    break;
                                default:
                                    // Any result other than OK or GracePeriod ends the live
                                    // connection. Only GraceExpired also updates the entry and
                                    // expires its streams; other failures leave the stored flags
                                    // as they were.
                                    if (result == Results.Value.GraceExpired)
                                    {
                                        vxSystem.GraceLicenseActive = true;
                                        vxSystem.LicenseExpired = true;
                                        vxSystem.GraceLicenseExpiration = system.GraceLicenseExpirationTime;
                                        foreach (var accountInfo in serverConfig.Accounts)
                                            foreach (var stream in accountInfo.Streams.Where(stream =>
                                                stream.Source.SystemId == vxSystem.Id))
                                                if (!stream.LicenseExpired)
                                                {
                                                    stream.LicenseExpired = true;
                                                    // The stream is flagged in this method's copy first.
                                                    // EditStream acts on the difference from the stored
                                                    // stream, removing its media stream and notifying
                                                    // clients.
                                                    EditStream(accountInfo.Id, stream, true);
                                                }
                                    }

                                    system.Dispose();
                                    Instance.Systems.Remove(system);
                                    // The connection is dropped from Systems, but the config entry
                                    // stays, so the next pass tries a fresh login.
                                    continue;
                            }

                            // Removing before adding leaves exactly one subscription, whether or
                            // not the handler was already attached, as after EditVxSystem.
                            system.InternalEvent -= VxSystemOnInternalEvent;
                            system.InternalEvent += VxSystemOnInternalEvent;
                            // In a grace period the grace flag and expiry are updated, and
                            // LicenseExpired is left as stored.
                            if (result == Results.Value.GracePeriod)
                            {
                                vxSystem.GraceLicenseActive = true;
                                vxSystem.GraceLicenseExpiration = system.GraceLicenseExpirationTime;
                            }

                            // OK clears both flags and revives, through EditStream, streams of
                            // this system that were marked expired.
                            if (result == Results.Value.OK)
                            {
                                vxSystem.GraceLicenseActive = false;
                                vxSystem.LicenseExpired = false;
                                foreach (var accountInfo in serverConfig.Accounts)
                                    foreach (var stream in accountInfo.Streams.Where(stream =>
                                        stream.Source.SystemId == vxSystem.Id))
                                        if (stream.LicenseExpired)
                                        {
                                            stream.LicenseExpired = false;
                                            EditStream(accountInfo.Id, stream, true);
                                        }
                            }
                        }
                        catch (Exception e)
                        {
                            Log.Error(e);
                        }
                    }
                    else
                    {
                        // Not live yet: a new connection is opened with the stored credentials,
                        // follows the same result rules and then joins Systems.
                        var tempSystem = new VXSystem(vxSystem.Ip, vxSystem.Port, true, LicenseKey);
                        var vxResult = tempSystem.Login(vxSystem.Username, vxSystem.Password);
                        switch (vxResult)
                        {
                            case Results.Value.OK:
                                break;
                            case Results.Value.GracePeriod:
                                break;
                            default:
                                if (vxResult == Results.Value.GraceExpired)
                                {
                                    vxSystem.GraceLicenseActive = true;
                                    vxSystem.LicenseExpired = true;
                                    vxSystem.GraceLicenseExpiration = tempSystem.GraceLicenseExpirationTime;
                                    foreach (var accountInfo in serverConfig.Accounts)
                                        foreach (var stream in accountInfo.Streams.Where(stream =>
                                            stream.Source.SystemId == vxSystem.Id))
                                            if (!stream.LicenseExpired)
                                            {
                                                stream.LicenseExpired = true;
                                                EditStream(accountInfo.Id, stream, true);
                                            }
                                }

                                tempSystem.Dispose();
                                continue;
                        }

                        tempSystem.InternalEvent += VxSystemOnInternalEvent;
                        if (vxResult == Results.Value.GracePeriod)
                        {
                            vxSystem.GraceLicenseActive = true;
                            vxSystem.GraceLicenseExpiration = tempSystem.GraceLicenseExpirationTime;
                        }

                        if (vxResult == Results.Value.OK)
                        {
                            vxSystem.GraceLicenseActive = false;
                            vxSystem.LicenseExpired = false;
                            //update streams
                            foreach (var accountInfo in serverConfig.Accounts)
                                foreach (var stream in accountInfo.Streams.Where(stream =>
                                    stream.Source.SystemId == vxSystem.Id))
                                    if (stream.LicenseExpired)
                                    {
                                        stream.LicenseExpired = false;
                                        EditStream(accountInfo.Id, stream, true);
                                    }
                        }

                        // The connection is added only for OK and GracePeriod; other results
                        // disposed it and moved to the next system.
                        Instance.Systems.Add(tempSystem);
                    }
                }

                // Saved once after all systems, carrying the updated flags.
                Helpers.WriteServerConfig(serverConfig);
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }

        /// <summary>
        /// Refreshes license flags for every stored system using throwaway connections, without
        /// changing Systems. GraceExpired marks the system and its streams expired. OK or
        /// GracePeriod clears LicenseExpired, sets the grace flag only for GracePeriod and revives
        /// expired streams. Other results, such as a failed login, leave the stored flags
        /// untouched. Each connection is disposed, and the config is saved at the end.
        /// </summary>
        public void RefreshSystemsStatus()
        {
            try
            {
                var serverConfig = Helpers.ReadServerConfig();
                foreach (var vxSystem in serverConfig.VxSystems)
                {
                    var tempSystem = new VXSystem(vxSystem.Ip, vxSystem.Port, true, LicenseKey);
                    var vxResult = tempSystem.Login(vxSystem.Username, vxSystem.Password);
                    if (vxResult == Results.Value.GraceExpired)
                    {
                        vxSystem.GraceLicenseActive = true;
                        vxSystem.LicenseExpired = true;
                        vxSystem.GraceLicenseExpiration = tempSystem.GraceLicenseExpirationTime;
                        //update streams
                        foreach (var accountInfo in serverConfig.Accounts)
                            foreach (var stream in accountInfo.Streams.Where(stream =>
                                stream.Source.SystemId == vxSystem.Id))
                                if (!stream.LicenseExpired)
                                {
                                    stream.LicenseExpired = true;
                                    EditStream(accountInfo.Id, stream, true);
                                }
                    }
                    else if (vxResult == Results.Value.OK || vxResult == Results.Value.GracePeriod)
                    {
                        // GraceLicenseActive is true only for GracePeriod; OK clears it.
                        vxSystem.GraceLicenseActive = (vxResult == Results.Value.GracePeriod);
                        vxSystem.LicenseExpired = false;
                        //update streams
                        foreach (var accountInfo in serverConfig.Accounts)
                            foreach (var stream in accountInfo.Streams.Where(stream =>
                                stream.Source.SystemId == vxSystem.Id))
                                if (stream.LicenseExpired)
                                {
                                    stream.LicenseExpired = false;
                                    EditStream(accountInfo.Id, stream, true);
                                }
                    }

                    tempSystem.Dispose();
                }

                Helpers.WriteServerConfig(serverConfig);
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }

        /// <summary>
        /// Handles SDK events from a live system. Only license-status and recording-quota events
        /// are acted on. Either one marks the system's config entry LicenseExpired, expires each of
        /// its streams through EditStream and drops the live connection. Events for a system not in
        /// the config are ignored.
        /// </summary>
        private void VxSystemOnInternalEvent(InternalEvent sdkevent)
        {
            if (sdkevent.Type != InternalEvent.EventType.EventSystemLicenseStatus &&
                sdkevent.Type != InternalEvent.EventType.EventSystemRecodingQuotaReached)
                return;
            var serverConfig = Helpers.ReadServerConfig();
            var vxSystem = serverConfig.VxSystems.FirstOrDefault(sys => sys.Id == sdkevent.SystemId);
            if (vxSystem == null)
                return;
            vxSystem.LicenseExpired = true;
            // The system flag is saved before the stream loop; each EditStream call saves its own
            // stream change.
            Helpers.WriteServerConfig(serverConfig);
            //find streams for this system and update states
            foreach (var accountInfo in serverConfig.Accounts)
                foreach (var stream in accountInfo.Streams.Where(stream =>
                    stream.Source.SystemId == sdkevent.SystemId))
                    if (!stream.LicenseExpired)
                    {
                        stream.LicenseExpired = true;
                        EditStream(accountInfo.Id, stream, true);
                    }

            // The connection is removed from Systems, detached from this handler and disposed. Its
            // config entry remains, so GetSystems opens a new connection to it on its next pass.
            var system = Instance.Systems.FirstOrDefault(sys => sys.Id == sdkevent.SystemId);
            if (system != null)
            {
                Instance.Systems.Remove(system);
                system.InternalEvent -= VxSystemOnInternalEvent;
                system.Dispose();
            }
        }

        /// <summary>
        /// Loads every *.dll in the Plugins folder beside the executable, creates each concrete
        /// type implementing IPlugin, initialises it and merges its settings into the stored plugin
        /// entries. Returns false only when the folder is missing; an empty folder returns true
        /// with no plugins. Exceptions from loading, reflection or plugin code are not caught here
        /// and reach the caller.
        /// </summary>
        public bool LoadPlugins()
        {
            string[] pluginFiles = null;
            var path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Plugins");
            if (System.IO.Directory.Exists(path))
                pluginFiles = System.IO.Directory.GetFiles(path, "*.dll");
            if (pluginFiles == null) return false;
            ICollection<Assembly> assemblies = new List<Assembly>(pluginFiles.Length);
            foreach (var file in pluginFiles)
            {
                // Each file's assembly name is read, and the assembly is loaded through
                // Assembly.Load with that name.
                var assembly = Assembly.Load(AssemblyName.GetAssemblyName(file));
                assemblies.Add(assembly);
            }

            var pluginType = typeof(IPlugin);
            ICollection<Type> pluginTypes = new List<Type>();
            foreach (var assembly in assemblies)
            {
                if (assembly == null) continue;
                // GetTypes throws ReflectionTypeLoadException if some types can't be loaded. A
                // type qualifies when it is concrete and implements an interface with IPlugin's
                // full name.
                var types = assembly.GetTypes();
                foreach (var type in types)
                    if (!type.IsInterface && !type.IsAbstract && type.GetInterface(pluginType.FullName) != null)
                        pluginTypes.Add(type);
            }

            // Cleared so a repeated load replaces the earlier instances in the list.
            if (Plugins.Count > 0)
                Plugins.Clear();

            // GetPlugins creates and saves an empty list if the config has none.
            var currentPlugins = GetPlugins();
            foreach (var plugin in pluginTypes)
            {
                // Activator.CreateInstance needs a public parameterless constructor. Init runs
                // before the instance is added to Plugins.
                var instance = (IPlugin) Activator.CreateInstance(plugin);
                Log.Info("Found " + instance.Name + " [" + string.Join(", ", instance.AvailableTypes) + "]");
                instance.Init();
                Plugins.Add(instance);
                // An entry with the same Id is reused; otherwise a new one is made. The runtime
                // values below overwrite stored ones, while fields not set here, such as
                // LoggingLevel, keep their stored values.
                var pluginInfo = currentPlugins.FirstOrDefault(plg => plg.Id == instance.Id);
                var newPlugin = pluginInfo == null;
                if (newPlugin)
                    pluginInfo = new PluginInfo();
                pluginInfo.Id = instance.Id;
                pluginInfo.Enabled = instance.Enabled;
                pluginInfo.MacAddress = instance.MacAddress;
                pluginInfo.Description = instance.Description;
                pluginInfo.Name = instance.Name;
                pluginInfo.LogName = instance.LogName;
                pluginInfo.Version = instance.Version;
                pluginInfo.Port = instance.Port;
                pluginInfo.AvailableTypes = new List<PluginInfo.Types>();
                // Types are converted by a plain enum cast, so each value keeps its underlying
                // number.
                foreach (var type in instance.AvailableTypes)
                    pluginInfo.AvailableTypes.Add((PluginInfo.Types) type);
                if (plugin.FullName == "Ntcip.Plugin")
                {
                    // Blocks, polling InitComplete with no delay, until the plugin reports its
                    // initialisation done, then copies its Ntcip-specific settings into the entry.
                    while (!((INtcipPlugin) instance).InitComplete)
                    {
                    }

                    // A new entry is wrapped into NtcipPluginInfo; a stored entry is cast, so it
                    // must already have that type.
                    if (newPlugin)
                        pluginInfo = new NtcipPluginInfo(pluginInfo);
                    ((NtcipPluginInfo) pluginInfo).CommString = ((INtcipPlugin) instance).CommString;
                    ((NtcipPluginInfo) pluginInfo).RwCommString = ((INtcipPlugin) instance).RwCommString;
                    ((NtcipPluginInfo) pluginInfo).TrapCommString = ((INtcipPlugin) instance).TrapCommString;
                    ((NtcipPluginInfo) pluginInfo).SnmpUser = ((INtcipPlugin) instance).SnmpUser;
                    ((NtcipPluginInfo) pluginInfo).AuthString = ((INtcipPlugin) instance).AuthString;
                    ((NtcipPluginInfo) pluginInfo).PrivacyString = ((INtcipPlugin) instance).PrivacyString;
                    ((NtcipPluginInfo) pluginInfo).AuthType = ((INtcipPlugin) instance).AuthType;
                    ((NtcipPluginInfo) pluginInfo).PrivacyType = ((INtcipPlugin) instance).PrivacyType;
                    ((NtcipPluginInfo) pluginInfo).StreamConfig = ((INtcipPlugin) instance).StreamConfig;
                }

                if (plugin.FullName == "Onvif.Plugin")
                {
                    // Same wait as for Ntcip.Plugin, on the Onvif plugin's InitComplete.
                    while (!((IOnvifPlugin) instance).InitComplete)
                    {
                    }

                    // A new entry is wrapped into OnvifPluginInfo; a stored entry is cast, so it
                    // must already have that type.
                    if (newPlugin)
                        pluginInfo = new OnvifPluginInfo(pluginInfo);
                    ((OnvifPluginInfo) pluginInfo).EndpointUuid = ((IOnvifPlugin) instance).EndpointUuid;
                    ((OnvifPluginInfo) pluginInfo).ConfigurableScopes = ((IOnvifPlugin) instance).ConfigurableScopes;
                    ((OnvifPluginInfo) pluginInfo).Discoverable = ((IOnvifPlugin) instance).Discoverable;
                }


                // New entries are appended with AddPlugin; existing ones go through EditPlugin,
                // which also raises ConfigChanged.
                if (newPlugin)
                    AddPlugin(pluginInfo);
                else
                    EditPlugin(pluginInfo);
                // A file rule for the plugin's LogName starts at Off. SetLogLevel then applies the
                // stored LoggingLevel to it, matching by that same pattern.
                var fileTarget = LogManager.Configuration.FindTargetByName("file");
                var rule = new LoggingRule(instance.LogName, LogLevel.Off, fileTarget);
                LogManager.Configuration.LoggingRules.Add(rule);
                SetLogLevel(pluginInfo.LoggingLevel, instance.LogName);
            }

            return true;
        }

        /// <summary>
        /// Copies a loaded plugin's current Enabled, MacAddress, Port and type-specific settings
        /// into its stored entry and saves. Returns silently when either the instance or the stored
        /// entry is missing or has an empty Id. Unlike EditPlugin, no ConfigChanged event is
        /// raised.
        /// </summary>
        public void UpdatePluginConfig(string id)
        {
            var config = Helpers.ReadServerConfig();
            var instancePlugin = Plugins.FirstOrDefault(plg => plg.Id == id);
            var pluginInfo = config.Plugins.FirstOrDefault(plg => plg.Id == id);
            if (string.IsNullOrEmpty(pluginInfo?.Id) || string.IsNullOrEmpty(instancePlugin?.Id))
                return;
            pluginInfo.Enabled = instancePlugin.Enabled;
            pluginInfo.MacAddress = instancePlugin.MacAddress;
            pluginInfo.Port = instancePlugin.Port;
            // The casts assume the stored entry was saved as NtcipPluginInfo, which is how
            // LoadPlugins stores this type.
            if (instancePlugin.GetType().FullName == "Ntcip.Plugin")
            {
                ((NtcipPluginInfo) pluginInfo).CommString = ((INtcipPlugin) instancePlugin).CommString;
                ((NtcipPluginInfo) pluginInfo).RwCommString = ((INtcipPlugin) instancePlugin).RwCommString;
                ((NtcipPluginInfo) pluginInfo).TrapCommString = ((INtcipPlugin) instancePlugin).TrapCommString;
                ((NtcipPluginInfo) pluginInfo).SnmpUser = ((INtcipPlugin) instancePlugin).SnmpUser;
                ((NtcipPluginInfo) pluginInfo).AuthString = ((INtcipPlugin) instancePlugin).AuthString;
                ((NtcipPluginInfo) pluginInfo).PrivacyString = ((INtcipPlugin) instancePlugin).PrivacyString;
                ((NtcipPluginInfo) pluginInfo).AuthType = ((INtcipPlugin) instancePlugin).AuthType;
                ((NtcipPluginInfo) pluginInfo).PrivacyType = ((INtcipPlugin) instancePlugin).PrivacyType;
                ((NtcipPluginInfo) pluginInfo).StreamConfig = ((INtcipPlugin) instancePlugin).StreamConfig;
            }

            // The casts assume the stored entry was saved as OnvifPluginInfo, which is how
            // LoadPlugins stores this type.
            if (instancePlugin.GetType().FullName == "Onvif.Plugin")
            {
                ((OnvifPluginInfo) pluginInfo).EndpointUuid = ((IOnvifPlugin) instancePlugin).EndpointUuid;
                ((OnvifPluginInfo) pluginInfo).ConfigurableScopes = ((IOnvifPlugin) instancePlugin).ConfigurableScopes;
                ((OnvifPluginInfo) pluginInfo).Discoverable = ((IOnvifPlugin) instancePlugin).Discoverable;
            }

            Helpers.WriteServerConfig(config);
        }

        /// <summary>
        /// True only when the system's current user has a role named exactly 'administrator'. A
        /// null system, user or role list gives false.
        /// </summary>
        private static bool ValidateUser(VXSystem vxSystem)
        {
            var roles = vxSystem?.Currentuser?.Roles;
            if (roles == null) return false;
            foreach (var role in roles)
                if (role.Name == "administrator")
                    return true;
            return false;
        }
        #endregion
    }
}
