// Stand-in for the SDK's VXSystem: not the real SDK. A login with the right credentials always
// answers LicenseExpired (this stand-in has no valid licence key and accepts none); wrong
// credentials or an unknown system answer a failure. The data calls work without a session.
using System;
using System.Collections.Generic;
using System.Linq;

namespace CPPCli
{
    public class Results
    {
        public enum Value
        {
            OK,
            Failed,
            LicenseExpired,
            GraceExpired,
            GracePeriod,
            CredentialsNoLongerValid,
            InvalidCredentials,
            SystemNotFound
        }
    }

    public class VXSystem : IDisposable
    {
        private readonly SystemData _data;

        public delegate void InternalEventDelegate(InternalEvent sdkEvent);

        public event InternalEventDelegate InternalEvent;

        /// <summary>
        /// This stub ignores useSsl and licenseKey; the system is found by ip and port alone.
        /// </summary>
        public VXSystem(string ip, int port, bool useSsl, string licenseKey)
        {
            _data = SystemStore.Find(ip, port);
            if (_data != null)
                PtzServer.Start(_data);
        }

        public string Id => _data?.Id;

        public string Name => _data?.Name;

        public DateTime GraceLicenseExpirationTime => DateTime.MinValue;

        /// <summary>The signed-in user; no login succeeds here, so there is none.</summary>
        public User Currentuser { get; private set; }

        public ClusterConfig ClusterConfig => _data == null ? null : new ClusterConfig { TimeConfig = new TimeConfig { TimeServerAddress = _data.TimeServer } };

        public Results.Value Login(string username, string password)
        {
            if (_data == null)
                return Results.Value.SystemNotFound;
            lock (_data.Sync)
            {
                if (!_data.UserList.Any(u => u.Name == username && u.Password == password))
                    return Results.Value.InvalidCredentials;
            }

            return Results.Value.LicenseExpired;
        }

        public Results.Value Refresh()
        {
            return _data == null ? Results.Value.SystemNotFound : Results.Value.LicenseExpired;
        }

        public List<User> GetUsers()
        {
            if (_data == null) return new List<User>();
            lock (_data.Sync) return _data.UserList.ToList();
        }

        public Results.Value AddUser(NewUser newUser)
        {
            if (_data == null) return Results.Value.SystemNotFound;
            lock (_data.Sync)
            {
                if (_data.UserList.Any(u => u.Name == newUser.Name)) return Results.Value.Failed;
                _data.UserList.Add(new User(_data, newUser.Name, newUser.Password, newUser.EmployeeId));
            }

            return Results.Value.OK;
        }

        public Results.Value DeleteUser(User user)
        {
            if (_data == null) return Results.Value.SystemNotFound;
            lock (_data.Sync) return _data.UserList.RemoveAll(u => u.Name == user?.Name) > 0 ? Results.Value.OK : Results.Value.Failed;
        }

        public List<Role> GetRoles()
        {
            if (_data == null) return new List<Role>();
            lock (_data.Sync) return _data.RoleList.ToList();
        }

        public Results.Value AddRole(string name)
        {
            if (_data == null) return Results.Value.SystemNotFound;
            lock (_data.Sync)
            {
                if (_data.RoleList.Any(r => r.Name == name)) return Results.Value.Failed;
                _data.RoleList.Add(new Role(_data, name));
            }

            return Results.Value.OK;
        }

        public Results.Value DeleteRole(Role role)
        {
            if (_data == null) return Results.Value.SystemNotFound;
            lock (_data.Sync)
            {
                foreach (var user in _data.UserList) user.RoleList.Remove(role);
                return _data.RoleList.Remove(role) ? Results.Value.OK : Results.Value.Failed;
            }
        }

        public List<DataSource> GetDataSources()
        {
            return _data?.DataSourceList.ToList() ?? new List<DataSource>();
        }

        public DataSource GetDataSourceById(string id)
        {
            return _data?.DataSourceList.FirstOrDefault(d => d.Id == id);
        }

        public List<Device> GetDevices()
        {
            return _data?.DeviceList.ToList() ?? new List<Device>();
        }

        /// <summary>
        /// This stub never raises InternalEvent, so clearing the handlers is all there is to
        /// release.
        /// </summary>
        public void Dispose()
        {
            InternalEvent = null;
        }
    }

    public class ClusterConfig
    {
        public TimeConfig TimeConfig { get; set; }
    }

    public class TimeConfig
    {
        public string TimeServerAddress { get; set; }
    }

    public class InternalEvent
    {
        public enum EventType
        {
            Unknown,
            EventSystemLicenseStatus,
            EventSystemRecodingQuotaReached
        }

        public EventType Type { get; set; }

        public string SystemId { get; set; }
    }
}
