/*
 * Exercises the ONVIF services end to end over HTTP and UDP, on the plug-in that OnvifHost's
 * constructor starts before each test. Each test writes its SOAP bodies by hand. It sends them
 * with Call where success is expected, or with Post where a fault or HTTP status is checked, and
 * then checks the answer or the controller state read through Camera. Every test starts from the
 * base's account: the op administrator, the viewer user, the enabled dome and lobby streams and
 * the disabled spare stream. Some tests change that state in Core by adding users, rebooting or
 * disposing plug-ins.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using VxConnect.Config;
using VxConnect.Framework;
using Xunit;

namespace Onvif.Tests
{
    /// <summary>The ONVIF services, called on the plug-in's host as Core starts it.</summary>
    public class OnvifServiceTests : OnvifHost
    {
        [Fact]
        public void Device_AnswersInformationCapabilitiesAndServicesWithItsAddresses()
        {
            // The manufacturer is checked against the fixed string the plug-in reports.
            Assert.Equal("Dranetia", Value(Call("device_service", "<tds:GetDeviceInformation/>"), "Manufacturer"));
            // Each capability XAddr must be Base plus the service path, so the addresses follow
            // the host and port the plug-in was started on.
            var capabilities = Call("device_service", "<tds:GetCapabilities><tds:Category>All</tds:Category></tds:GetCapabilities>");
            Assert.Equal(Base + "media_service", capabilities.Descendants(Tt + "Media").First().Element(Tt + "XAddr").Value);
            Assert.Equal(Base + "event_service", capabilities.Descendants(Tt + "Events").First().Element(Tt + "XAddr").Value);
            var services = Call("device_service", "<tds:GetServices><tds:IncludeCapability>false</tds:IncludeCapability></tds:GetServices>");
            // All XAddr values are gathered whatever their namespace; only the device and PTZ
            // entries are checked.
            var addresses = services.Descendants().Where(e => e.Name.LocalName == "XAddr").Select(e => e.Value).ToList();
            Assert.Contains(Base + "device_service", addresses);
            Assert.Contains(Base + "ptz_service", addresses);
        }

        [Fact]
        public void Media_GivesAProfilePerStreamAndItsRtspUri()
        {
            // Profiles are matched by local name, since the check does not depend on their
            // namespace.
            var profiles = Call("media_service", "<trt:GetProfiles/>").Descendants().Where(e => e.Name.LocalName == "Profiles").ToList();
            // The tokens are sorted before comparing, so the order of the answer does not matter;
            // exactly two tokens means the disabled spare stream gives no profile.
            Assert.Equal(new[] { "dome", "lobby" }, profiles.Select(p => (string)p.Attribute("token")).OrderBy(t => t));
            // The RTSP URI for dome must be the Uri given to AddStream in the base constructor.
            var uri = Call("media_service", "<trt:GetStreamUri><trt:StreamSetup><tt:Stream>RTP-Unicast</tt:Stream><tt:Transport><tt:Protocol>RTSP</tt:Protocol></tt:Transport></trt:StreamSetup><trt:ProfileToken>dome</trt:ProfileToken></trt:GetStreamUri>");
            Assert.Equal("rtsp://127.0.0.1:18554/acct/dome", Value(uri, "Uri"));
        }

        [Fact]
        public void Profiles_HavePtzOnlyForPtzCamerasAndNoneForDisabledStreams()
        {
            var profiles = Call("media_service", "<trt:GetProfiles/>").Descendants().Where(e => e.Name.LocalName == "Profiles").ToList();
            Assert.DoesNotContain(profiles, p => (string)p.Attribute("token") == "spare");
            // Every stream was added with PtzEnabled true, so only the camera decides here: dome
            // has a PTZConfiguration and lobby has none.
            Assert.Contains(profiles.First(p => (string)p.Attribute("token") == "dome").Elements(), e => e.Name.LocalName == "PTZConfiguration");
            Assert.DoesNotContain(profiles.First(p => (string)p.Attribute("token") == "lobby").Elements(), e => e.Name.LocalName == "PTZConfiguration");
        }

        [Fact]
        public void Ptz_MovesTheCameraAndSetsAndGoesToPresets()
        {
            // The first position, with 0.5 on every axis, is snapshotted as moved and later serves
            // as the preset's position.
            Call("ptz_service", "<tptz:AbsoluteMove><tptz:ProfileToken>dome</tptz:ProfileToken><tptz:Position><tt:PanTilt x=\"0.5\" y=\"0.5\"/><tt:Zoom x=\"0.5\"/></tptz:Position></tptz:AbsoluteMove>");
            var moved = Camera();
            // SetPreset stores the current position; its token is reused by GotoPreset and
            // GetPresets below.
            var token = Value(Call("ptz_service", "<tptz:SetPreset><tptz:ProfileToken>dome</tptz:ProfileToken><tptz:PresetName>door</tptz:PresetName></tptz:SetPreset>"), "PresetToken");
            Assert.Contains(Camera()["_embedded"]["/dranetia/rel/presets"]["ptz_presets"], p => (string)p["name"] == "door");
            Call("ptz_service", "<tptz:AbsoluteMove><tptz:ProfileToken>dome</tptz:ProfileToken><tptz:Position><tt:PanTilt x=\"-0.5\" y=\"-0.5\"/><tt:Zoom x=\"0\"/></tptz:Position></tptz:AbsoluteMove>");
            // The second move must change the controller's x, otherwise the GotoPreset check below
            // would prove nothing.
            Assert.NotEqual((int)moved["x"], (int)Camera()["x"]);
            Call("ptz_service", $"<tptz:GotoPreset><tptz:ProfileToken>dome</tptz:ProfileToken><tptz:PresetToken>{token}</tptz:PresetToken></tptz:GotoPreset>");
            Assert.Equal((int)moved["x"], (int)Camera()["x"]);
            // the preset is listed at the position it was set at
            var preset = Call("ptz_service", "<tptz:GetPresets><tptz:ProfileToken>dome</tptz:ProfileToken></tptz:GetPresets>").Descendants().Single(e => e.Name.LocalName == "Preset" && (string)e.Attribute("token") == token);
            // Assert.Equal with precision 2 compares rounded to two decimal places, so a small
            // rounding error from the controller's units is allowed.
            Assert.Equal(0.5, (double)preset.Descendants(Tt + "PanTilt").Single().Attribute("x"), 2);
            Assert.Equal(0.5, (double)preset.Descendants(Tt + "PanTilt").Single().Attribute("y"), 2);
            Assert.Equal(0.5, (double)preset.Descendants(Tt + "Zoom").Single().Attribute("x"), 2);
            // a tenth of a tilt translation moves a tenth of the tilt range (0..9000)
            Call("ptz_service", "<tptz:RelativeMove><tptz:ProfileToken>dome</tptz:ProfileToken><tptz:Translation><tt:PanTilt x=\"0\" y=\"0.1\"/></tptz:Translation></tptz:RelativeMove>");
            // GotoPreset has just returned to moved, so the relative move starts from moved["y"]:
            // 0.1 of the 9000 range gives moved["y"] + 900.
            Assert.Equal((int)moved["y"] + 900, (int)Camera()["y"]);
        }

        [Fact]
        public void Ptz_NodesAndConfigurationsPassOverProfilesWithoutPtz()
        {
            var nodes = Call("ptz_service", "<tptz:GetNodes/>").Descendants().Where(e => e.Name.LocalName == "PTZNode").ToList();
            // Single node, because the dome is the only PTZ camera.
            var node = (string)nodes.Single().Attribute("token");
            // GetNode with that token must give back the same node.
            Assert.Equal(node, (string)Call("ptz_service", $"<tptz:GetNode><tptz:NodeToken>{node}</tptz:NodeToken></tptz:GetNode>").Descendants().Single(e => e.Name.LocalName == "PTZNode").Attribute("token"));
            // One PTZConfiguration in all, since the lobby profile has none.
            Assert.Single(Call("ptz_service", "<tptz:GetConfigurations/>").Descendants().Where(e => e.Name.LocalName == "PTZConfiguration"));
            // Post rather than Call, because a fault is expected: GetStatus on a profile without
            // PTZ is refused as an invalid argument.
            var status = Post(Base + "ptz_service", Envelope("<tptz:GetStatus><tptz:ProfileToken>lobby</tptz:ProfileToken></tptz:GetStatus>", "op", AdminPassword));
            Assert.Equal("InvalidArgVal", Subcode(status.Item2));
        }

        [Fact]
        public void Device_CreatedOperatorsAndAdministratorsGetPtz()
        {
            // Creates one user at each level, Operator, User and Administrator, in a single
            // request.
            Call("device_service", "<tds:CreateUsers><tds:User><tt:Username>op2</tt:Username><tt:Password>op2-pass1</tt:Password><tt:UserLevel>Operator</tt:UserLevel></tds:User>"
                + "<tds:User><tt:Username>guest</tt:Username><tt:Password>guest-pass1</tt:Password><tt:UserLevel>User</tt:UserLevel></tds:User>"
                + "<tds:User><tt:Username>admin2</tt:Username><tt:Password>admin2-pass</tt:Password><tt:UserLevel>Administrator</tt:UserLevel></tds:User></tds:CreateUsers>");
            // The base created exactly one account, so Single finds it, with the new users added
            // to it.
            var users = VxConnect.Framework.Core.Instance.GetAccounts().Single().Users;
            Assert.True(users.Single(u => u.Username == "op2").PtzEnabled);
            Assert.True(users.Single(u => u.Username == "admin2").PtzEnabled);
            Assert.False(users.Single(u => u.Username == "guest").PtzEnabled);
            // The client's PTZ Priority box takes 1 to 250; the levels keep their order.
            var priorities = new[] { "admin2", "op2", "guest" }.Select(n => users.Single(u => u.Username == n).PtzPriority).ToList();
            Assert.All(priorities, p => Assert.InRange(p, 1, 250));
            Assert.Equal(priorities.OrderBy(p => p), priorities);
        }

        [Fact]
        public void Imaging_MovesTheFocus()
        {
            var profiles = Call("media_service", "<trt:GetProfiles/>").Descendants().Where(e => e.Name.LocalName == "Profiles").ToList();
            // Maps a profile token to its VideoSourceConfiguration token, which the imaging
            // service takes instead of a profile token.
            Func<string, string> source = profile => profiles.First(e => (string)e.Attribute("token") == profile)
                .Elements().First(e => e.Name.LocalName == "VideoSourceConfiguration").Attribute("token").Value;
            Call("imaging_service", $"<timg:Move><timg:VideoSourceToken>{source("dome")}</timg:VideoSourceToken><timg:Focus><tt:Continuous><tt:Speed>0.5</tt:Speed></tt:Continuous></timg:Focus></timg:Move>");
            // Read straight after Move returns, with no wait, so the focus speed must already be
            // on the controller when the call answers.
            Assert.Equal(1, (int)Camera()["vfocus"]);
            Call("imaging_service", $"<timg:Stop><timg:VideoSourceToken>{source("dome")}</timg:VideoSourceToken></timg:Stop>");
            Assert.Equal(0, (int)Camera()["vfocus"]);
            // the Lobby camera has no PTZ controller, so no imaging
            var lobby = Post(Base + "imaging_service", Envelope($"<timg:GetOptions><timg:VideoSourceToken>{source("lobby")}</timg:VideoSourceToken></timg:GetOptions>", "op", AdminPassword));
            Assert.Equal("ActionNotSupported", Subcode(lobby.Item2));
        }

        [Fact]
        public void Events_PullsThePresetInvokedEvent()
        {
            // The prefix of the WS-Addressing Action URIs for the event calls; only these calls
            // pass an action and To to Envelope.
            const string wsdl = "http://www.onvif.org/ver10/events/wsdl/";
            var created = Post(Base + "event_service", Envelope("<tev:CreatePullPointSubscription><tev:InitialTerminationTime>PT60S</tev:InitialTerminationTime></tev:CreatePullPointSubscription>",
                "op", AdminPassword, wsdl + "EventPortType/CreatePullPointSubscriptionRequest", Base + "event_service"));
            Assert.True(created.Item1 == 200, created.Item2?.ToString());
            // The subscription address from the answer becomes both the URL and the To header of
            // PullMessages.
            var subscription = Value(created.Item2, "Address");
            Assert.StartsWith(Base + "event_service/", subscription);
            // The preset is set and invoked after the subscription exists, so the Invoked event
            // falls within what the pull returns.
            var token = Value(Call("ptz_service", "<tptz:SetPreset><tptz:ProfileToken>dome</tptz:ProfileToken><tptz:PresetName>gate</tptz:PresetName></tptz:SetPreset>"), "PresetToken");
            Call("ptz_service", $"<tptz:GotoPreset><tptz:ProfileToken>dome</tptz:ProfileToken><tptz:PresetToken>{token}</tptz:PresetToken></tptz:GotoPreset>");
            // Waits at most one second and takes at most ten messages.
            var pulled = Post(subscription, Envelope("<tev:PullMessages><tev:Timeout>PT1S</tev:Timeout><tev:MessageLimit>10</tev:MessageLimit></tev:PullMessages>",
                "op", AdminPassword, wsdl + "PullPointSubscription/PullMessagesRequest", subscription));
            Assert.True(pulled.Item1 == 200, pulled.Item2?.ToString());
            // Topic text is trimmed, since the element may carry whitespace around the topic.
            var topics = pulled.Item2.Descendants().Where(e => e.Name.LocalName == "Topic").Select(e => e.Value.Trim()).ToList();
            Assert.Contains("tns1:PTZController/PTZPresets/Invoked", topics);
        }

        [Fact]
        public void Discovery_AnswersAProbeOnLoopback()
        {
            // A WS-Discovery Probe for the NetworkVideoTransmitter type with a new MessageID, sent
            // to the discovery port 3702 on loopback.
            var probe = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><s:Envelope xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:a=\"http://schemas.xmlsoap.org/ws/2004/08/addressing\" xmlns:d=\"http://schemas.xmlsoap.org/ws/2005/04/discovery\">"
                + $"<s:Header><a:MessageID>uuid:{Guid.NewGuid()}</a:MessageID><a:To>urn:schemas-xmlsoap-org:ws:2005:04:discovery</a:To><a:Action>http://schemas.xmlsoap.org/ws/2005/04/discovery/Probe</a:Action></s:Header>"
                + "<s:Body><d:Probe><d:Types xmlns:dn=\"http://www.onvif.org/ver10/network/wsdl\">dn:NetworkVideoTransmitter</d:Types></d:Probe></s:Body></s:Envelope>";
            // Bound to port 0, so the system picks a free local port where the answer arrives.
            using (var client = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                // A 5000 ms timeout makes Receive throw SocketException instead of blocking
                // forever when no answer comes.
                client.Client.ReceiveTimeout = 5000;
                // a datagram that is no probe first: the next probe is still answered
                client.Send(Encoding.UTF8.GetBytes("hello"), 5, new IPEndPoint(IPAddress.Loopback, 3702));
                client.Send(Encoding.UTF8.GetBytes(probe), Encoding.UTF8.GetByteCount(probe), new IPEndPoint(IPAddress.Loopback, 3702));
                var from = new IPEndPoint(IPAddress.Any, 0);
                // from is filled in with the sender's endpoint; only the text is checked.
                var answer = Encoding.UTF8.GetString(client.Receive(ref from));
                Assert.Contains("ProbeMatches", answer);
                // The match's XAddrs must point at device_service under Base.
                Assert.Contains($"<d:XAddrs>{Base}device_service</d:XAddrs>", answer);
            }
        }

        [Fact]
        public void Plugin_RebootRestartsTheServiceAndOnceDisposedItStaysStopped()
        {
            // True only on a 200. Post rethrows a WebException with no response, such as a refused
            // connection, and that counts as false here, as do faults.
            Func<bool> answers = () =>
            {
                try
                {
                    return Post(Base + "device_service", Envelope("<tds:GetDeviceInformation/>", "op", AdminPassword)).Item1 == 200;
                }
                catch (WebException)
                {
                    return false;
                }
            };
            // the reboot closes the service after a second and opens it again
            Call("device_service", "<tds:SystemReboot/>");
            // First waits up to 500 × 20 ms = 10 s for the service to stop answering, then up to
            // 50 × 200 ms = 10 s for it to answer again.
            for (var tries = 0; tries < 500 && answers(); tries++)
                Thread.Sleep(20);
            for (var tries = 0; tries < 50 && !answers(); tries++)
                Thread.Sleep(200);
            Assert.True(answers());
            // disposed (as the service stops), the plug-in does not start again on a change of its settings
            foreach (var plugin in Core.Plugins)
                plugin.Dispose();
            // Passes back the plug-in's own settings unchanged, as an edit that would otherwise
            // restart it.
            Core.Instance.EditPlugin(Core.Instance.GetPlugin(PluginId));
            Assert.False(answers());
        }

        [Fact]
        public void Auth_RefusesWrongPasswordsAndLowUserLevelsAndChallengesForHttpDigest()
        {
            // A right user with a wrong password gets a NotAuthorized fault, not an HTTP 401.
            var wrong = Post(Base + "device_service", Envelope("<tds:GetDeviceInformation/>", "op", "wrong"));
            Assert.Equal("NotAuthorized", Subcode(wrong.Item2));
            // A User-level account may not call GetUsers.
            var viewer = Post(Base + "device_service", Envelope("<tds:GetUsers/>", "viewer", "viewer-pass"));
            Assert.Equal("NotAuthorized", Subcode(viewer.Item2));
            // The Operator-level user is added while the plug-in is running and used at once,
            // without restarting it.
            Core.Instance.AddUser(Core.Instance.GetAccounts().Single().Id, new UserInfo { Username = "operator", Password = "operator-pass", Enabled = true, OnvifUserLevel = OnvifPluginInfo.UserLevels.Operator }, false);
            // SystemReboot is refused at Operator level, though an Administrator may call it.
            var reboot = Post(Base + "device_service", Envelope("<tds:SystemReboot/>", "operator", "operator-pass"));
            Assert.Equal("NotAuthorized", Subcode(reboot.Item2));
            // With no Security header at all, the answer is HTTP 401 with a Digest challenge
            // instead of a SOAP fault.
            var anonymous = Post(Base + "device_service", Envelope("<tds:GetDeviceInformation/>", null, null));
            Assert.Equal(401, anonymous.Item1);
            Assert.StartsWith("Digest ", anonymous.Item3["WWW-Authenticate"]);
            // The same bare envelope with a NetworkCredential: HttpWebRequest answers the Digest
            // challenge, and the request then passes as op.
            var digest = Post(Base + "device_service", Envelope("<tds:GetDeviceInformation/>", null, null), new NetworkCredential("op", AdminPassword));
            Assert.Equal(200, digest.Item1);
            Assert.Equal("Dranetia", Value(digest.Item2, "Manufacturer"));
        }
    }
}
