// Stand-in for the video-management system's SDK (CPPCli): not the real SDK. The described
// systems come from systems.json beside this assembly, or from the file that the environment
// variable VXSDK_SYSTEMS_FILE names. Users, roles and privileges live in memory per system.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace CPPCli
{
    /// <summary>One described system of the data file, with its in-memory state.</summary>
    internal class SystemData
    {
        [JsonProperty("id")] public string Id;
        [JsonProperty("name")] public string Name;
        [JsonProperty("ip")] public string Ip;
        [JsonProperty("port")] public int Port;
        [JsonProperty("timeServer")] public string TimeServer;
        [JsonProperty("ptzPort")] public int PtzPort;
        [JsonProperty("users")] public List<UserData> Users = new List<UserData>();
        [JsonProperty("roles")] public List<string> Roles = new List<string>();
        [JsonProperty("devices")] public List<DeviceData> Devices = new List<DeviceData>();
        [JsonProperty("dataSources")] public List<DataSourceData> DataSources = new List<DataSourceData>();

        [JsonIgnore] public readonly List<User> UserList = new List<User>();
        [JsonIgnore] public readonly List<Role> RoleList = new List<Role>();
        [JsonIgnore] public List<Device> DeviceList;
        [JsonIgnore] public List<DataSource> DataSourceList;
        [JsonIgnore] public readonly object Sync = new object();

        internal void Build()
        {
            foreach (var name in Roles.Union(Users.SelectMany(u => u.Roles)).Distinct())
                RoleList.Add(new Role(this, name));
            foreach (var u in Users)
            {
                var user = new User(this, u.Name, u.Password, null);
                foreach (var r in u.Roles) user.AddToRole(RoleList.First(role => role.Name == r));
                UserList.Add(user);
            }
            DeviceList = Devices.Select(d => new Device(d)).ToList();
            DataSourceList = DataSources.Select(d => new DataSource(this, d)).ToList();
        }
    }

    internal class UserData
    {
        [JsonProperty("name")] public string Name;
        [JsonProperty("password")] public string Password;
        [JsonProperty("roles")] public List<string> Roles = new List<string>();
    }

    internal class DeviceData
    {
        [JsonProperty("id")] public string Id;
        [JsonProperty("model")] public string Model;
        [JsonProperty("version")] public string Version;
        [JsonProperty("serial")] public string Serial;
        [JsonProperty("alarmInputs")] public int AlarmInputs;
        [JsonProperty("relayOutputs")] public int RelayOutputs;
    }

    internal class DataSourceData
    {
        [JsonProperty("id")] public string Id;
        [JsonProperty("name")] public string Name;
        [JsonProperty("ip")] public string Ip;
        [JsonProperty("number")] public int Number;
        [JsonProperty("deviceId")] public string DeviceId;
        [JsonProperty("ptz")] public bool Ptz;
        [JsonProperty("online")] public bool Online = true;
        [JsonProperty("interfaces")] public List<InterfaceData> Interfaces = new List<InterfaceData>();
    }

    internal class InterfaceData
    {
        [JsonProperty("endpoint")] public string Endpoint;
        [JsonProperty("encoding")] public string EncodingId;
        [JsonProperty("format")] public DataInterface.StreamFormats Format;
        [JsonProperty("protocol")] public DataInterface.StreamProtocols Protocol;
        [JsonProperty("multicast")] public bool Multicast;
        [JsonProperty("width")] public int Width;
        [JsonProperty("height")] public int Height;
        [JsonProperty("framerate")] public float Framerate;
        [JsonProperty("bitrate")] public int Bitrate;
    }

    /// <summary>Loads the data file once; every VXSystem of the same ip:port shares one SystemData.</summary>
    internal static class SystemStore
    {
        private static List<SystemData> _systems;
        private static readonly object Sync = new object();

        internal static SystemData Find(string ip, int port)
        {
            lock (Sync)
            {
                if (_systems == null)
                {
                    var path = Environment.GetEnvironmentVariable("VXSDK_SYSTEMS_FILE");
                    if (string.IsNullOrEmpty(path))
                        path = Path.Combine(Path.GetDirectoryName(typeof(SystemStore).Assembly.Location) ?? ".", "systems.json");
                    _systems = File.Exists(path)
                        ? JsonConvert.DeserializeObject<List<SystemData>>(File.ReadAllText(path)) ?? new List<SystemData>()
                        : new List<SystemData>();
                    foreach (var system in _systems) system.Build();
                }

                return _systems.FirstOrDefault(s => s.Ip == ip && s.Port == port);
            }
        }
    }
}
