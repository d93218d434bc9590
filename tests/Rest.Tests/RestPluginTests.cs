/*
 * Runs the REST plug-in for each test in the same way the ONVIF tests run theirs: a fresh config
 * with one system and the plug-in entry, an account with op and viewer users and a PTZ dome
 * stream, then LoadPlugins. Dispose restores the config read when the instance was built. Send
 * makes HTTP calls with Basic credentials under the account's stream prefix and keeps error
 * answers. Camera and CameraPreset read the controller state so each test can check what a request
 * changed. Some tests instead build PtzControl directly and call it in-process.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel.Web;
using System.Text;
using CPPCli;
using Newtonsoft.Json.Linq;
using NLog;
using NLog.Config;
using NLog.Targets;
using VxConnect.Config;
using VxConnect.Framework;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Rest.Tests
{
    /// <summary>
    /// Each test begins behind the licence (the stand-in VXSystem in Core.Systems, the VxSystem in a fresh saved
    /// config), sets up an account with users and a PTZ stream on the Dome camera through Core, and lets Core
    /// load and start the REST plug-in from the Plugins folder. Requests go to the plug-in on 127.0.0.1.
    /// </summary>
    public class RestPluginTests : IDisposable
    {
        /// <summary>
        /// RestPort is used for the plug-in's config entry, for Send's URL and for the raw socket
        /// in the relay test.
        /// </summary>
        private const int RestPort = 18000;
        private const string PluginId = "57115928-13D2-4849-8684-E9AFC6CA948C";
        private readonly ServerConfig _saved = Helpers.ReadServerConfig();
        /// <summary>
        /// Kept for its Id and Streams, which the permission test uses to add a user restricted on
        /// the dome stream.
        /// </summary>
        private readonly AccountInfo _account;

        public RestPluginTests()
        {
            var log = new LoggingConfiguration();
            log.AddTarget(new NullTarget("file"));
            LogManager.Configuration = log;
            var config = new ServerConfig();
            config.VxSystems.Add(new VxSystem { Id = "vx-system-1", Name = "VxLab", Ip = "127.0.0.1", Port = 443, Username = "admin", Password = "admin" });
            config.Plugins.Add(new PluginInfo { Id = PluginId, MacAddress = "localhost", Port = RestPort, Enabled = true });
            Helpers.WriteServerConfig(config);
            Core.Instance.Systems.Clear();
            Core.Instance.Systems.Add(new VXSystem("127.0.0.1", 443, true, "x"));

            _account = Core.Instance.AddAccount(new AccountInfo { Name = "Acct", StreamPrefix = "acct" });
            // op has PTZ rights; viewer has no PtzEnabled set, which the permission test expects
            // to be refused.
            Core.Instance.AddUser(_account.Id, new UserInfo { Username = "op", Password = "op-pass", Enabled = true, PtzEnabled = true }, false);
            Core.Instance.AddUser(_account.Id, new UserInfo { Username = "viewer", Password = "viewer-pass", Enabled = true }, false);
            var dome = Core.Instance.GetDataSources().Collection.First(d => d.Name == "Dome");
            dome.SelectedInterface = dome.DataInterfaces[0];
            // The account returned by AddStream holds the new dome stream, so _account.Streams[0]
            // is that stream.
            _account = Core.Instance.AddStream(_account.Id, new StreamInfo { Name = "dome", Uri = "rtsp://127.0.0.1:18554/acct/dome", Source = dome, Enabled = true, PtzEnabled = true }, false);
            Core.Instance.LoadPlugins();
        }

        public void Dispose()
        {
            foreach (var plugin in Core.Plugins)
                plugin.Dispose();
            Core.Plugins.Clear();
            Core.Instance.Systems.Clear();
            Helpers.WriteServerConfig(_saved);
        }

        /// <summary>Sends a request to the plug-in with Basic credentials (none if user is null).</summary>
        private static Tuple<int, string, WebHeaderCollection> Send(string method, string path, string user = "op", string password = "op-pass")
        {
            // Every path sits under /acct/, the account's StreamPrefix.
            var request = (HttpWebRequest)WebRequest.Create($"http://127.0.0.1:{RestPort}/acct/{path}");
            request.Method = method;
            request.Proxy = null;
            // A null user sends no Authorization header at all.
            if (user != null)
                request.Headers["Authorization"] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password));
            // These methods send no body, so a zero Content-Length is set explicitly.
            if (method == "POST" || method == "PUT" || method == "PATCH")
                request.ContentLength = 0;
            HttpWebResponse response;
            try
            {
                // As in the ONVIF Post: error statuses come back as responses, and failures with
                // no response throw.
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e) when (e.Response != null)
            {
                response = (HttpWebResponse)e.Response;
            }

            using (response)
            using (var reader = new StreamReader(response.GetResponseStream()))
                return Tuple.Create((int)response.StatusCode, reader.ReadToEnd(), response.Headers);
        }

        /// <summary>The Dome camera's controller as the system's PTZ endpoint holds it.</summary>
        private static JObject Camera()
        {
            using (var client = new WebClient { Proxy = null })
            {
                client.Headers["X-Serenity-User"] = Convert.ToBase64String(Encoding.UTF8.GetBytes("admin"));
                client.Headers["X-Serenity-Password"] = Convert.ToBase64String(Encoding.UTF8.GetBytes("admin"));
                return JObject.Parse(client.DownloadString("http://127.0.0.1:8601/ptz/ds-2"));
            }
        }

        private static JToken CameraPreset(int index)
        {
            // FirstOrDefault gives null when no preset has the index, which the presets test
            // checks after a delete.
            return Camera()["_embedded"]["/dranetia/rel/presets"]["ptz_presets"].FirstOrDefault(p => (int)p["index"] == index);
        }

        [Fact]
        public void Options_AnswersTheAllowedMethods()
        {
            var response = Send("OPTIONS", "dome/presets");
            Assert.Equal(200, response.Item1);
            // Compared as an exact string, so the method order matters.
            Assert.Equal("GET, PUT, POST, DELETE, PATCH", response.Item3["Allow"]);
        }

        [Fact]
        public void Focus_SetsAndStopsTheFocusSpeed()
        {
            Assert.Equal(200, Send("POST", "dome/focus/near").Item1);
            // Focus near reads back as -1 on the controller.
            Assert.Equal(-1, (int)Camera()["vfocus"]);
            Send("POST", "dome/focus/stop");
            Assert.Equal(0, (int)Camera()["vfocus"]);
        }

        [Fact]
        public void Iris_SetsTheIrisSpeed()
        {
            Assert.Equal(200, Send("POST", "dome/iris/open").Item1);
            // Iris open reads back as 1; the stop that follows is not checked.
            Assert.Equal(1, (int)Camera()["viris"]);
            Send("POST", "dome/iris/stop");
        }

        [Fact]
        public void Lock_ReadsTheControllerLock()
        {
            var response = Send("GET", "dome/lock");
            Assert.Equal(200, response.Item1);
            // An exact JSON match: the controller is not locked, with ExpireTime 0.
            Assert.Equal("{\"ExpireTime\":0,\"IsLocked\":false}", response.Item2);
        }

        /// <summary>Speeds are scaled against the velocity limit on their own side (-1000..1000); zoom is passed as is.</summary>
        [Fact]
        public void Move_ScalesTheSpeedsAgainstTheLimits()
        {
            Assert.Equal(200, Send("POST", "dome/move?speedX=-50&speedY=25&zoom=3").Item1);
            var camera = Camera();
            // speedX -50 is half of the negative limit, so -500; speedY 25 is a quarter of the
            // positive limit, so 250; zoom 3 stays 3.
            Assert.Equal(new[] { -500, 250, 3 }, new[] { (int)camera["vx"], (int)camera["vy"], (int)camera["vz"] });
        }

        [Fact]
        public void Stop_ZeroesAllSpeeds()
        {
            // Non-zero speeds on all three axes first, so the zeroes below come from the stop.
            Send("POST", "dome/move?speedX=50&speedY=50&zoom=5");
            Assert.Equal(200, Send("POST", "dome/stop").Item1);
            var camera = Camera();
            Assert.Equal(new[] { 0, 0, 0 }, new[] { (int)camera["vx"], (int)camera["vy"], (int)camera["vz"] });
        }

        [Fact]
        public void Patterns_ListsAndTriggers()
        {
            Assert.Contains("\"Name\":\"Tour\"", Send("GET", "dome/patterns").Item2);
            Assert.Equal(200, Send("POST", "dome/patterns/Tour").Item1);
            Assert.Equal("Tour", (string)Camera()["pattern"]);
            // An unknown pattern name gives 400, not 404.
            Assert.Equal(400, Send("POST", "dome/patterns/Nope").Item1);
        }

        [Fact]
        public void Position_MovesAndReads()
        {
            Assert.Equal(200, Send("POST", "dome/position?x=9000&y=3000&z=500").Item1);
            Assert.Equal(9000, (int)Camera()["x"]);
            // The GET must give back exactly the values just set, as JSON.
            Assert.Equal("{\"X\":9000,\"Y\":3000,\"Z\":500}", Send("GET", "dome/position").Item2);
        }

        [Fact]
        public void Presets_AddListRecallRepositionDelete()
        {
            // Trace: at x 3000, PUT by index 5 creates PRESET5; after a move to 20000, POST by
            // index 5 recalls x 3000; at x 4000, PATCH by name repositions the preset to 4000;
            // DELETE by name removes it.
            Send("POST", "dome/position?x=3000&y=1000&z=200");
            Assert.Equal(200, Send("PUT", "dome/presets/5").Item1);
            Assert.Contains("\"Name\":\"PRESET5\"", Send("GET", "dome/presets").Item2);
            Send("POST", "dome/position?x=20000&y=2000&z=0");
            Assert.Equal(200, Send("POST", "dome/presets/5").Item1);
            Assert.Equal(3000, (int)Camera()["x"]);
            Send("POST", "dome/position?x=4000&y=1000&z=200");
            Assert.Equal(200, Send("PATCH", "dome/presets/PRESET5").Item1);
            Assert.Equal(4000, (int)CameraPreset(5)["x"]);
            Assert.Equal(200, Send("DELETE", "dome/presets/PRESET5").Item1);
            Assert.Null(CameraPreset(5));
        }

        [Fact]
        public void Refresh_RefreshesTheController()
        {
            var before = (int)Camera()["refreshes"];
            Assert.Equal(200, Send("POST", "dome/refresh").Item1);
            Assert.Equal(before + 1, (int)Camera()["refreshes"]);
        }

        [Fact]
        public void View_MovesByPercentOfTheView()
        {
            // The view move starts from a known position: x 18000, y 4500, no zoom.
            Send("POST", "dome/position?x=18000&y=4500&z=0");
            Assert.Equal(200, Send("POST", "dome/view?percentX=10&percentY=-10").Item1);
            var camera = Camera();
            // 10 percent across adds 300 to x, and -10 percent up takes 170 from y.
            Assert.Equal(new[] { 18300, 4330 }, new[] { (int)camera["x"], (int)camera["y"] });
        }

        /// <summary>PtzControl's checks: stream, credentials, user and per-stream PTZ rights; the system checks the password.</summary>
        [Fact]
        public void PtzControl_ChecksStreamUserAndPermissions()
        {
            var stream = _account.Streams[0];
            // The user has PTZ in general but not on this stream, so only the per-stream
            // permission refuses them.
            Core.Instance.AddUser(_account.Id, new UserInfo
            {
                Username = "limited", Password = "limited-pass", Enabled = true, PtzEnabled = true,
                StreamPermissions = { new StreamPermission { StreamId = stream.Id, PtzEnabled = false } }
            }, false);

            // An unknown stream gives 404, even with valid credentials.
            Assert.Equal(404, Send("GET", "nope/position").Item1);
            // No credentials, an unknown user, a user without PTZ and a user without PTZ on this
            // stream all give 403.
            Assert.Equal(403, Send("GET", "dome/position", null).Item1);
            Assert.Equal(403, Send("GET", "dome/position", "stranger", "x").Item1);
            Assert.Equal(403, Send("GET", "dome/position", "viewer", "viewer-pass").Item1);
            var limited = Send("GET", "dome/position", "limited", "limited-pass");
            Assert.Equal(403, limited.Item1);
            Assert.Contains("User is not authorized to use this resource.", limited.Item2);
            // Only a known user with a wrong password gives 401, the result of the system's
            // password check.
            Assert.Equal(401, Send("GET", "dome/position", "op", "wrong").Item1);
            // The direct constructor takes "prefix/stream" and throws the same NotFound fault for
            // an unknown stream.
            var notFound = Assert.Throws<WebFaultException<ErrorResponse>>(() => new PtzControl("acct/nope", "op", "op-pass"));
            Assert.Equal(HttpStatusCode.NotFound, notFound.StatusCode);
        }

        /// <summary>A PUT with an empty Content-Type is relayed as one without: it is answered and the plug-in stays up.</summary>
        [Fact]
        public void Relay_TakesAnEmptyContentTypeAsMissing()
        {
            using (var client = new TcpClient("127.0.0.1", RestPort))
            {
                var stream = client.GetStream();
                // Written over a raw socket so that the header line "Content-Type:" goes out with
                // no value and without credentials.
                var request = Encoding.ASCII.GetBytes("PUT /acct/dome/presets/5 HTTP/1.1\r\nHost: 127.0.0.1\r\nContent-Type:\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                stream.Write(request, 0, request.Length);
                // 403 is the answer a request without credentials gets, so the request was relayed
                // and checked.
                Assert.StartsWith("HTTP/1.1 403", new StreamReader(stream).ReadLine());
            }
            // A normal request afterwards shows the plug-in is still answering.
            Assert.Equal(200, Send("GET", "dome/position").Item1);
        }

        /// <summary>AbsoluteMove sends the position as given and each speed as a positive share of the maximum.</summary>
        [Fact]
        public void PtzControl_AbsoluteMoveScalesSpeedsPositive()
        {
            // y and z are null and so not sent. Speed 50 gives 500 and speed -25 gives 250, both
            // positive.
            new PtzControl("acct/dome", "op", "op-pass").AbsoluteMove(12000, null, null, 50, -25);
            var camera = Camera();
            Assert.Equal(new[] { 12000, 500, 250 }, new[] { (int)camera["x"], (int)camera["vx"], (int)camera["vy"] });
        }

        /// <summary>A slot the camera cannot store (it fails to communicate) falls back to a digital preset
        /// PRESET{index} at the mapped position; any other failure is passed on.</summary>
        [Fact]
        public void PtzControl_AddPresetFallsBackToDigital()
        {
            var ptz = new PtzControl("acct/dome", "op", "op-pass");
            ptz.AbsoluteMove(9000, 4500, 5000);
            // Slot 40 is one the summary's fallback applies to; the index returned is that of the
            // digital preset.
            var index = ptz.AddPreset(40);
            var preset = ptz.GetPresets().Single(p => p.Name == "PRESET40");
            // Deleted before the asserts, so the preset is gone even if one of them fails.
            ptz.DeletePreset(index);
            Assert.Equal(index, preset.Index);
            Assert.True(preset.IsDigital);
            // The controller position 9000, 4500, 5000 is stored on the preset as -90, 90, 50.
            Assert.Equal(new[] { -90f, 90f, 50f }, new[] { preset.X, preset.Y, preset.Z });
            // Slot 0 fails for some other reason, so there is no fallback: the failure comes
            // through as 400.
            var error = Assert.Throws<WebFaultException<ErrorResponse>>(() => ptz.AddPreset(0));
            Assert.Equal(HttpStatusCode.BadRequest, error.StatusCode);
        }
    }
}
