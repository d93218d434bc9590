// Stand-in for the SDK's data sources, data interfaces and devices: not the real SDK. They are
// read from the data file; alarm inputs and relay outputs keep their state in memory.
using System.Collections.Generic;
using System.Linq;

namespace CPPCli
{
    public class DataSource
    {
        private readonly SystemData _system;
        private readonly DataSourceData _data;

        public enum Types
        {
            Video,
            Audio
        }

        public enum States
        {
            Online,
            Offline
        }

        internal DataSource(SystemData system, DataSourceData data)
        {
            _system = system;
            _data = data;
            DataInterfaces = data.Interfaces.Select(i => new DataInterface(i)).ToList();
        }

        public string Id => _data.Id;
        public string Name => _data.Name;
        public string Ip => _data.Ip;
        public int Number => _data.Number;
        public int Index => _system.DataSources.IndexOf(_data);
        public bool IsPTZ => _data.Ptz;
        public bool IsCapturing => _data.Online;
        /// <summary>
        /// Fixed at false in this stub whatever the data file holds, as are HasRecordedVideo below;
        /// SnapshotUri is always null.
        /// </summary>
        public bool IsRecording => false;
        public bool HasLiveStream => DataInterfaces.Count > 0;
        public bool HasRecordedVideo => false;
        public Types Type => Types.Video;
        public States State => _data.Online ? States.Online : States.Offline;
        public string SnapshotUri => null;
        public List<DataInterface> DataInterfaces { get; }
        public string PrimaryDataInterface => DataInterfaces.FirstOrDefault()?.DataEncodingId;
        public Device HostDevice => _system.DeviceList.FirstOrDefault(d => d.Id == _data.DeviceId);

        /// <summary>The PTZ controller resource that PtzServer serves for a PTZ camera, else null.</summary>
        public string PTZControllerEndpoint =>
            _data.Ptz && _system.PtzPort > 0 ? $"http://127.0.0.1:{_system.PtzPort}/ptz/{_data.Id}" : null;
    }

    public class DataInterface
    {
        private readonly InterfaceData _data;

        public enum StreamFormats
        {
            Unknown,
            H264,
            H265,
            MPEG4,
            JPEG,
            G711
        }

        public enum StreamProtocols
        {
            Unknown,
            HTTP,
            RTSP
        }

        public enum RenderTypes
        {
            Unknown,
            Evo,
            Optera180,
            Optera270,
            Optera360,
            Standard
        }

        internal DataInterface(InterfaceData data)
        {
            _data = data;
        }

        public string DataEndpoint => _data.Endpoint;
        public string DataEncodingId => _data.EncodingId;
        public StreamFormats Format => _data.Format;
        public StreamProtocols Protocol => _data.Protocol;
        public RenderTypes RenderType => RenderTypes.Standard;
        public bool SupportsMulticast => _data.Multicast;
        public string MulticastTestIp => null;
        public int MulticastTestPort => 0;
        public int XResolution => _data.Width;
        public int YResolution => _data.Height;
        public float Framerate => _data.Framerate;
        public int Bitrate => _data.Bitrate;
    }

    public class Device
    {
        internal Device(DeviceData data)
        {
            Id = data.Id;
            Model = data.Model;
            Version = data.Version;
            Serial = data.Serial;
            AlarmInputs = Enumerable.Range(0, data.AlarmInputs).Select(i => new AlarmInput()).ToList();
            RelayOutputs = Enumerable.Range(0, data.RelayOutputs).Select(i => new RelayOutput()).ToList();
        }

        public string Id { get; }
        public string Model { get; }
        public string Version { get; }
        public string Serial { get; }
        public List<AlarmInput> AlarmInputs { get; }
        public List<RelayOutput> RelayOutputs { get; }
    }

    public class AlarmInput
    {
        public enum AlarmStates
        {
            OFF,
            ON
        }

        public AlarmStates State { get; internal set; }

        /// <summary>
        /// This stub reads nothing from the device: State changes only through its internal setter,
        /// so it stays OFF unless set in process.
        /// </summary>
        public Results.Value Refresh()
        {
            return Results.Value.OK;
        }
    }

    public class RelayOutput
    {
        public enum RelayStates
        {
            OFF,
            ON
        }

        public RelayStates State { get; set; }

        public Results.Value Refresh()
        {
            return Results.Value.OK;
        }
    }
}
