/*
 * Tests the SNMP plug-in end to end by sending real SNMP datagrams to its agent over loopback UDP.
 * Each test checks the answers the agent gives and the changes they make to the camera, read back
 * through PtzControl, or to a relay's state. The constructor writes the saved config with the dome
 * stream and loads the plug-ins. Dispose unloads them and writes back the config that was read
 * when the instance was created. Send builds v1/v2c requests on top of Exchange, which returns
 * null on timeout. Report picks apart raw v3 reports by hand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using CPPCli;
using Lextm.SharpSnmpLib;
using Lextm.SharpSnmpLib.Messaging;
using Lextm.SharpSnmpLib.Pipeline;
using Lextm.SharpSnmpLib.Security;
using NLog;
using NLog.Config;
using NLog.Targets;
using VxConnect.Config;
using VxConnect.Framework;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ntcip.Tests
{
    /// <summary>
    /// Each test writes a fresh config with the Dome PTZ stream, begins behind the licence (the stand-in
    /// system put into Core.Instance.Systems) and loads the plug-in from Plugins as Core does; SNMP goes
    /// over UDP on 127.0.0.1.
    /// </summary>
    public class NtcipTests : IDisposable
    {
        private const int Port = 16161;
        private const string Model = "1.3.6.1.4.1.1206.4.2.6.1.3.1.4.1", PositionPan = "1.3.6.1.4.1.1206.4.2.7.4.1.0";
        private const string Relay1 = "1.3.6.1.4.1.25066.1.3.2.1.3.1", TimeoutPan = "1.3.6.1.4.1.1206.4.2.7.2.1.0";
        /// <summary>
        /// This is a field initializer, so it reads the saved config before the constructor
        /// overwrites it, letting Dispose put it back.
        /// </summary>
        private readonly ServerConfig _saved = Helpers.ReadServerConfig();

        public NtcipTests()
        {
            Load(Config(null, Stream("dome", true)));
        }

        public void Dispose()
        {
            Unload();
            Helpers.WriteServerConfig(_saved);
        }

        /// <summary>
        /// PtzEnabled is always true. The ptz flag picks the source name, the PTZ URI and the host
        /// device: "dev-2" for the dome, whose relay SetSwitchesARelay uses, and "dev-1" otherwise.
        /// </summary>
        private static StreamInfo Stream(string name, bool ptz) => new StreamInfo
        {
            Id = name, Name = name, Uri = "rtsp://127.0.0.1:554/acme/" + name, PtzEnabled = true,
            Source = new DataSources.Info { Name = ptz ? "Dome" : "Lobby", IsPtz = ptz, HasLive = true, PtzUri = ptz ? "http://127.0.0.1:8601/ptz/ds-2" : null, SystemId = "vx-system-1", HostDeviceId = ptz ? "dev-2" : "dev-1" }
        };

        /// <summary>
        /// A null ports list becomes an empty StreamConfig, which leaves the plug-in to assign a
        /// port to each stream. The Get and Set helpers use the community strings set here, and
        /// V3UserWorksAsConfigured uses the v3 user and passwords.
        /// </summary>
        private static ServerConfig Config(List<NtcipStreamConfig> ports, params StreamInfo[] streams)
        {
            var config = new ServerConfig();
            config.VxSystems.Add(new VxSystem { Id = "vx-system-1", Ip = "127.0.0.1", Port = 443, Username = "admin", Password = "admin" });
            var account = new AccountInfo { Id = "acc-1", StreamPrefix = "acme", Streams = streams.ToList() };
            config.Accounts.Add(account);
            config.Plugins.Add(new NtcipPluginInfo
            {
                Id = "E7D357A2-3734-4EAA-9F07-40F10AD0F878", Enabled = true, MacAddress = "localhost", Port = Port, CommString = "public", RwCommString = "private",
                SnmpUser = "vxadmin", AuthString = "authpass123", PrivacyString = "privpass123", AuthType = NtcipPluginInfo.AuthTypes.SHA,
                PrivacyType = NtcipPluginInfo.PrivacyTypes.AES, StreamConfig = ports ?? new List<NtcipStreamConfig>()
            });
            return config;
        }

        private static void Load(ServerConfig config)
        {
            // A "file" target is added only when none exists, as a NullTarget, so log writes from
            // the plug-in go nowhere.
            if (LogManager.Configuration?.FindTargetByName("file") == null)
            {
                var logging = new LoggingConfiguration();
                logging.AddTarget(new NullTarget("file"));
                LogManager.Configuration = logging;
            }
            // Plug-ins from the previous load are disposed before the new config is written, so
            // old agents do not run alongside the new ones.
            Unload();
            Helpers.WriteServerConfig(config);
            // The system is added only once, so repeated loads within one test do not duplicate
            // it.
            if (!Core.Instance.Systems.Any(s => s.Id == "vx-system-1")) Core.Instance.Systems.Add(new VXSystem("127.0.0.1", 443, true, "x"));
            Core.Instance.LoadPlugins();
        }

        private static void Unload()
        {
            // When Core.Plugins is null, both calls are skipped.
            Core.Plugins?.ForEach(plugin => plugin.Dispose());
            Core.Plugins?.Clear();
        }

        private static PtzControllerData Camera() => new PtzControl("acme/dome", "admin", "admin", false).GetPtzControllerData();

        private static byte[] Exchange(byte[] request, int port = Port)
        {
            using (var udp = new UdpClient())
            {
                // A three-second receive timeout turns silence from the agent into the
                // SocketException below, so the method returns null instead of blocking.
                udp.Client.ReceiveTimeout = 3000;
                udp.Send(request, request.Length, new IPEndPoint(IPAddress.Loopback, port));
                try
                {
                    var from = new IPEndPoint(IPAddress.Any, 0);
                    return udp.Receive(ref from);
                }
                catch (SocketException) { return null; }
            }
        }

        /// <summary>A v1/v2c request; null when the agent gives no answer.</summary>
        private static SnmpPdu Send(VersionCode version, string community, SnmpType type, string[] oids, ISnmpData value = null, int port = Port, int nonRepeaters = 0, int maxRepetitions = 0)
        {
            // Every OID is bound to the same value. For gets this is null.
            var variables = oids.Select(o => new Variable(new ObjectIdentifier(o), value)).ToList();
            // For v1/v2c the community string travels in the UserName field, and the request id is
            // always 42.
            var request = new SnmpMessage { Version = version, Parameters = new SecurityParameters { UserName = new OctetString(community) }, Body = new SnmpPdu(type, 42, nonRepeaters, maxRepetitions, variables) };
            var answer = Exchange(request.ToBytes(), port);
            // An empty user registry and a new EngineGroup are enough to parse v1/v2c answers.
            return answer == null ? null : SnmpMessage.Parse(answer, new UserRegistry(), new EngineGroup(), out _).Pdu();
        }

        private static SnmpPdu Get(params string[] oids) => Send(VersionCode.V2, "public", SnmpType.GetRequestPdu, oids);

        private static SnmpPdu Set(string oid, ISnmpData value, VersionCode version = VersionCode.V2) => Send(version, "private", SnmpType.SetRequestPdu, new[] { oid }, value);

        /// <summary>
        /// Throws InvalidCastException if the first binding is not an OctetString.
        /// </summary>
        private static byte[] Raw(SnmpPdu pdu) => ((OctetString)pdu.Variables[0].Data).GetRaw();

        [Fact]
        public void ReadsModuleDeviceAndPositionObjects()
        {
            // The pan is read before the Get, so the expected position bytes come from the
            // camera's current state.
            var x = Camera().PositionX;
            var pdu = Get("1.3.6.1.4.1.1206.4.2.6.1.3.1.3.1", Model, "1.3.6.1.4.1.1206.4.2.6.1.3.1.4", "1.3.6.1.4.1.25066.1.1.3.0", "1.3.6.1.4.1.1206.4.2.7.1.3.0", PositionPan);
            Assert.Equal(ErrorCode.NoError, pdu.ErrorStatus.ToErrorCode());
            // Take(5) skips the position binding, which is checked byte by byte below.
            Assert.Equal(new[] { "Dranetia", "Dome PTZ", "Dome PTZ", "SN0002", "360" }, pdu.Variables.Take(5).Select(v => v.Data.ToString()));
            // Position: moving flag, speed, then the position low byte first.
            Assert.Equal(new byte[] { 0, 0, (byte)(x % 256), (byte)(x / 256) }, ((OctetString)pdu.Variables[5].Data).GetRaw());

            // The alarm status is the agent's own stream's: a stream without live video added after the dome leaves the dome's clear.
            var lobby = Stream("lobby", false);
            lobby.Source.HasLive = false;
            // Reloading rebuilds the plug-ins from a config with two streams, dome first.
            Load(Config(null, Stream("dome", true), lobby));
            Assert.Equal(new byte[] { 0 }, Raw(Get("1.3.6.1.4.1.1206.4.2.7.6.1.0")));
        }

        [Fact]
        public void WalksTheNtcipTreeInOidOrder()
        {
            var seen = new List<ObjectIdentifier>();
            // Each GetNext starts from the OID the last one returned. The loop ends when an answer
            // falls outside the subtree that the walk starts from.
            for (var id = "1.3.6.1.4.1.1206"; ;)
            {
                var v = Send(VersionCode.V2, "public", SnmpType.GetNextRequestPdu, new[] { id }).Variables[0];
                if (!v.Id.ToString().StartsWith("1.3.6.1.4.1.1206.")) break;
                seen.Add(v.Id);
                id = v.Id.ToString();
            }
            // 42 standard and 42 vendor objects; the alarm status OID is the same in both.
            Assert.Equal(83, seen.Distinct().Count());
            // Comparing the list with its sorted copy checks that the walk came back in ascending
            // OID order.
            Assert.Equal(seen.OrderBy(o => o), seen);
            Assert.Contains(new ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.8.2"), seen);
        }

        [Fact]
        public void SetMovesTheCamera()
        {
            // Absolute pan to 10000 and zoom to 1000, angles high byte first on the standard OIDs.
            Assert.Equal(ErrorCode.NoError, Set(PositionPan, new OctetString(new byte[] { 2, 0, 0x27, 0x10 })).ErrorStatus.ToErrorCode());
            Assert.Equal(ErrorCode.NoError, Set("1.3.6.1.4.1.1206.4.2.7.4.3.0", new OctetString(new byte[] { 2, 0, 0x03, 0xE8 })).ErrorStatus.ToErrorCode());
            var camera = Camera();
            Assert.Equal(10000, camera.PositionX);
            Assert.Equal(1000, camera.PositionZ);
            // The read-back stores the same 10000 low byte first, as 0x10, 0x27, after the moving
            // flag and speed.
            Assert.Equal(new byte[] { 0, 0, 0x10, 0x27 }, Raw(Get(PositionPan)));
            // Absolute tilt to -30 degrees (33000, high byte first) maps -9300..300 onto tilt 0..9000.
            Assert.Equal(ErrorCode.NoError, Set("1.3.6.1.4.1.1206.4.2.7.4.2.0", new OctetString(new byte[] { 2, 0, 0x80, 0xE8 })).ErrorStatus.ToErrorCode());
            // 0x80E8 is 33000. Read as -3000, (-3000 + 9300) * 9000 / 9600 = 5906.25, which
            // matches the asserted 5906 without the fraction.
            Assert.Equal(5906, Camera().PositionY);
        }

        [Fact]
        public void StoresAndRecallsAPreset()
        {
            // Pans to 0x1F40 = 8000 and stores that position as preset 3 on the .3.2.0 object.
            Set(PositionPan, new OctetString(new byte[] { 2, 0, 0x1F, 0x40 }));
            Set("1.3.6.1.4.1.1206.4.2.7.3.2.0", new Integer32(3));
            // Moves away to 0x0BB8 = 3000, so that recalling preset 3 through .3.1.0 has to bring
            // the pan back to 8000.
            Set(PositionPan, new OctetString(new byte[] { 2, 0, 0x0B, 0xB8 }));
            Assert.Equal(3000, Camera().PositionX);
            Assert.Equal(ErrorCode.NoError, Set("1.3.6.1.4.1.1206.4.2.7.3.1.0", new Integer32(3)).ErrorStatus.ToErrorCode());
            Assert.Equal(8000, Camera().PositionX);
            // The store object reads back the preset number that was last written to it.
            Assert.Equal("3", Get("1.3.6.1.4.1.1206.4.2.7.3.2.0").Variables[0].Data.ToString());
        }

        [Fact]
        public void SetSwitchesARelay()
        {
            // The relay object is fetched once, so the later State checks see the changes on that
            // same instance.
            var relay = Core.Instance.Systems.First(s => s.Id == "vx-system-1").GetDevices().First(d => d.Id == "dev-2").RelayOutputs[0];
            Assert.Equal(ErrorCode.NoError, Set(Relay1, new Integer32(1)).ErrorStatus.ToErrorCode());
            Assert.Equal(RelayOutput.RelayStates.ON, relay.State);
            Assert.Equal("1", Get(Relay1).Variables[0].Data.ToString());
            // Setting the relay to 0 switches it OFF again.
            Set(Relay1, new Integer32(0));
            Assert.Equal(RelayOutput.RelayStates.OFF, relay.State);
        }

        [Fact]
        public void RefusesAWrongCommunity()
        {
            // A wrong community gets no answer at all, so Send returns null rather than an error
            // PDU.
            Assert.Null(Send(VersionCode.V2, "wrong", SnmpType.GetRequestPdu, new[] { Model }));
            // A v1 set with the read-only community also goes unanswered.
            Assert.Null(Send(VersionCode.V1, "public", SnmpType.SetRequestPdu, new[] { TimeoutPan }, new Integer32(5)));
            // The read-write community can read as well.
            Assert.Equal("Dome PTZ", Send(VersionCode.V1, "private", SnmpType.GetRequestPdu, new[] { Model }).Variables[0].Data.ToString());
        }

        /// <summary>Reads the engine ID and the report OID of an unauthenticated v3 report.</summary>
        private static Tuple<OctetString, ObjectIdentifier> Report(byte[] b)
        {
            // The steps follow the SNMPv3 message layout. The engine ID is the first field of the
            // USM security parameters, and the five fields skipped after it are boots, time, user
            // name and the authentication and privacy parameters. The two skipped after the
            // scoped-PDU header are the context engine ID and context name.
            var p = 0;
            Ber.Header(b, ref p, out _);
            Ber.Int(b, ref p);
            Ber.Next(b, ref p, out _);
            Ber.Header(b, ref p, out _);
            Ber.Header(b, ref p, out _);
            var engineId = new OctetString(Ber.Next(b, ref p, out _));
            for (var i = 0; i < 5; i++) Ber.Next(b, ref p, out _);
            Ber.Header(b, ref p, out _);
            Ber.Next(b, ref p, out _);
            Ber.Next(b, ref p, out _);
            return Tuple.Create(engineId, SnmpPdu.Parse(b, ref p).Variables[0].Id);
        }

        [Fact]
        public void V3UserWorksAsConfigured()
        {
            var get = new SnmpPdu(SnmpType.GetRequestPdu, 7, 0, 0, new[] { new Variable(new ObjectIdentifier(Model)) });
            // Flags 4 marks the message reportable with no authentication or privacy. Together
            // with the empty user name, this makes the agent answer with a report carrying its
            // engine ID.
            var probe = new SnmpMessage { Version = VersionCode.V3, MessageId = 1, Flags = 4, Parameters = new SecurityParameters { UserName = new OctetString("") }, Body = get };
            var discovery = Report(Exchange(probe.ToBytes()));
            Assert.Equal(new ObjectIdentifier("1.3.6.1.6.3.15.1.1.4.0"), discovery.Item2);

            var engine = new EngineGroup { EngineId = discovery.Item1 };
            // Flags 7 asks for authentication, privacy and a report. Each call builds a new
            // AES/SHA1 provider from the privacy password and the given auth password, unless a
            // provider is passed in.
            SnmpMessage Request(string authPassword, IPrivacyProvider privacy = null) => new SnmpMessage
            {
                Version = VersionCode.V3, MessageId = 2, Flags = 7, Body = get,
                Privacy = privacy ?? new AESPrivacyProvider(new OctetString("privpass123"), new SHA1AuthenticationProvider(new OctetString(authPassword))),
                Parameters = new SecurityParameters { EngineId = engine.EngineId, EngineBoots = engine.EngineBoots, EngineTime = engine.EngineTime, UserName = new OctetString("vxadmin") }
            };
            var users = new UserRegistry();
            // The provider built with the right auth password is registered for the user and then
            // reused for the request. This lets the response be checked and decrypted with the
            // same keys.
            var user = Request("authpass123").Privacy;
            users.Add(new OctetString("vxadmin"), user);
            var response = SnmpMessage.Parse(Exchange(Request(null, user).ToBytes()), users, engine, out _);
            Assert.Equal("Dome PTZ", response.Pdu().Variables[0].Data.ToString());
            // A wrong auth password gets a report with a different OID instead of a response.
            Assert.Equal(new ObjectIdentifier("1.3.6.1.6.3.15.1.1.5.0"), Report(Exchange(Request("wrongpass1").ToBytes())).Item2);
        }

        [Fact]
        public void DecodesThePositionOpcodes()
        {
            // The vendor OID takes the angle low byte first; a delta with a negative speed moves back.
            Set("1.3.6.1.4.1.1206.4.2.7.4.1", new OctetString(new byte[] { 2, 0, 0x10, 0x27 }));
            Assert.Equal(10000, Camera().PositionX);
            // Opcode 1 is a delta. Speed 0xF0 as a signed byte is -16, and 0x03E8 is 1000, so the
            // pan moves from 10000 back to 9000.
            Set(PositionPan, new OctetString(new byte[] { 1, 0xF0, 0x03, 0xE8 }));
            Assert.Equal(9000, Camera().PositionX);
            // Continuous pan at speed 64 of 127, read back as moving, then stop.
            Set(PositionPan, new OctetString(new byte[] { 3, 0x40 }));
            Assert.Equal(503, Camera().VelocityX);
            Assert.Equal(3, Raw(Get(PositionPan))[0]);
            // A single 0 byte stops the motion. An empty value has no opcode and gets WrongType.
            Set(PositionPan, new OctetString(new byte[] { 0 }));
            Assert.Equal(0, Camera().VelocityX);
            Assert.Equal(ErrorCode.WrongType, Set(PositionPan, new OctetString(new byte[0])).ErrorStatus.ToErrorCode());
            // Zooming out reads back with the negative speed as a byte.
            Set("1.3.6.1.4.1.1206.4.2.7.4.3.0", new OctetString(new byte[] { 3, 0xFF }));
            // Speed and state are read while the zoom is still running. The stop is sent before
            // the asserts, so a failed assert does not leave the camera zooming.
            var speed = Camera().VelocityZ;
            var zoom = Get("1.3.6.1.4.1.1206.4.2.7.4.3.0");
            Set("1.3.6.1.4.1.1206.4.2.7.4.3.0", new OctetString(new byte[] { 0 }));
            Assert.Equal(ErrorCode.NoError, zoom.ErrorStatus.ToErrorCode());
            Assert.Equal(new byte[] { 3, (byte)speed }, Raw(zoom).Take(2));
        }

        [Fact]
        public void AddDevicesAssignsPortsInUriOrderAndKeepsSavedOnes()
        {
            Load(Config(null, Stream("dome", true), Stream("alobby", false)));
            var ports = ((NtcipPluginInfo)Core.Instance.GetPlugin("E7D357A2-3734-4EAA-9F07-40F10AD0F878")).StreamConfig;
            // With no saved ports, the stream whose URI sorts first, alobby, gets the configured
            // port 16161, and the dome gets the next one, 16162.
            Assert.Equal(new[] { "alobby:16161", "dome:16162" }, ports.Select(c => c.StreamId + ":" + c.Port).OrderBy(s => s));
            // The assertions expect no answer to this get on the base port, and an answer on base
            // + 1, where the dome's entry is.
            Assert.Null(Get(Model));
            Assert.NotNull(Send(VersionCode.V2, "public", SnmpType.GetRequestPdu, new[] { Model }, port: Port + 1));

            // Saved ports are kept, -1 takes the highest saved port + 1, entries of deleted streams go.
            var saved = new List<NtcipStreamConfig>
            {
                new NtcipStreamConfig { StreamId = "alobby", Endpoint = "rtsp://127.0.0.1:554/acme/alobby", Port = Port },
                new NtcipStreamConfig { StreamId = "dome", Endpoint = "rtsp://127.0.0.1:554/acme/dome", Port = -1 },
                new NtcipStreamConfig { StreamId = "gone", Endpoint = "rtsp://127.0.0.1:554/acme/gone", Port = Port + 5 }
            };
            // alobby keeps its saved 16161. The dome's -1 becomes the highest saved port plus one,
            // that is the "gone" entry's 16166 + 1 = 16167. The "gone" entry is then dropped.
            Load(Config(saved, Stream("dome", true), Stream("alobby", false)));
            ports = ((NtcipPluginInfo)Core.Instance.GetPlugin("E7D357A2-3734-4EAA-9F07-40F10AD0F878")).StreamConfig;
            Assert.Equal(new[] { "alobby:16161", "dome:16167" }, ports.Select(c => c.StreamId + ":" + c.Port).OrderBy(s => s));
            Assert.NotNull(Send(VersionCode.V2, "public", SnmpType.GetRequestPdu, new[] { Model }, port: Port + 6));
        }

        [Fact]
        public void AnswersTheV1AndV2ErrorStatuses()
        {
            var v2 = Get(Model, "1.3.6.1.4.1.1206.9");
            // For v2 the unknown OID gets a NoSuchObject value in its own binding, while the known
            // one is still answered.
            Assert.Equal(SnmpType.NoSuchObject, v2.Variables[1].Data.TypeCode);
            var v1 = Send(VersionCode.V1, "public", SnmpType.GetRequestPdu, new[] { Model, "1.3.6.1.4.1.1206.9" });
            // For v1 the whole PDU fails instead: status 2 (noSuchName) and index 2, the second
            // binding counting from 1.
            Assert.Equal(new[] { 2, 2 }, new[] { v1.ErrorStatus.ToInt32, v1.ErrorIndex.ToInt32 });
            // A GetNext past the last relay returns EndOfMibView for v2 and the NoSuchName error
            // for v1.
            Assert.Equal(SnmpType.EndOfMibView, Send(VersionCode.V2, "public", SnmpType.GetNextRequestPdu, new[] { "1.3.6.1.4.1.25066.1.3.2.1.3.2" }).Variables[0].Data.TypeCode);
            Assert.Equal(ErrorCode.NoSuchName, Send(VersionCode.V1, "public", SnmpType.GetNextRequestPdu, new[] { "1.3.6.1.4.1.25066.1.3.2.1.3.2" }).ErrorStatus.ToErrorCode());

            // Each v2 error code has a v1 counterpart. NotWritable maps to NoSuchName and
            // WrongType maps to BadValue. A set on an OID the agent does not know gets NoCreation.
            Assert.Equal(ErrorCode.NotWritable, Set(Model, new OctetString("x")).ErrorStatus.ToErrorCode());
            Assert.Equal(ErrorCode.NoSuchName, Set(Model, new OctetString("x"), VersionCode.V1).ErrorStatus.ToErrorCode());
            Assert.Equal(ErrorCode.WrongType, Set(TimeoutPan, new OctetString("x")).ErrorStatus.ToErrorCode());
            Assert.Equal(ErrorCode.BadValue, Set(TimeoutPan, new OctetString("x"), VersionCode.V1).ErrorStatus.ToErrorCode());
            Assert.Equal(ErrorCode.NoCreation, Set("1.3.6.1.4.1.1206.9", new Integer32(1)).ErrorStatus.ToErrorCode());
            Assert.Equal(ErrorCode.NoError, Set(TimeoutPan, new Integer32(5)).ErrorStatus.ToErrorCode());
            Assert.Equal("5", Get(TimeoutPan).Variables[0].Data.ToString());

            // GETBULK: one non-repeater, then two rows for the other binding.
            var bulk = Send(VersionCode.V2, "public", SnmpType.GetBulkRequestPdu, new[] { "1.3.6.1.4.1.25066.1.1.1.0", "1.3.6.1.4.1.25066.1.1.7.0" }, nonRepeaters: 1, maxRepetitions: 2);
            Assert.Equal(new[] { "1.3.6.1.4.1.25066.1.1.2.0", "1.3.6.1.4.1.25066.1.1.8.0", "1.3.6.1.4.1.25066.1.1.9.0" }, bulk.Variables.Select(v => v.Id.ToString()));
        }
    }
}
