/*
 * Tests the ICore operations through the client held by a shared ServiceFixture, and judges the
 * stream server by the RTSP status codes that ServiceFixture.Describe returns. In these tests 200
 * means the stream is served, 401 wrong or missing credentials, 403 a user without permission, and
 * 404 an unknown, disabled or unserved path. Describe throws SocketException when nothing listens
 * on the port. Some tests first register a VXSystem on Core.Instance and a matching VxSystem in
 * the config. Status callbacks gathered in _service.Callbacks are read under a lock and polled
 * with WaitFor.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using CPPCli;
using VxConnect.Config;
using VxConnect.Framework;
using Xunit;

namespace Core.Tests
{
    /// <summary>The ICore jobs, called over net.tcp on the Core that the service's Runner hosts.</summary>
    [Collection("service")]
    public class CoreTests
    {
        /// <summary>
        /// xUnit passes the same fixture to every test of the "service" collection, so Reset runs
        /// at the start of each test to clear what earlier tests left.
        /// </summary>
        private readonly ServiceFixture _service;

        public CoreTests(ServiceFixture service)
        {
            _service = service;
            _service.Reset();
        }

        private static StreamInfo Stream(string prefix, string name, string source, bool enabled = true) => new StreamInfo
        {
            Name = name, Uri = $"rtsp://localhost:{ServiceFixture.RtspPort}/{prefix}/{name}", Enabled = enabled, LiveEnabled = true,
            Source = new DataSources.Info { Name = name, SelectedInterface = new InterfaceInfo { DataEndpoint = source } }
        };

        /// <summary>
        /// UseAllStreams true permits the user on every stream of the account; tests set it false
        /// to check refusals.
        /// </summary>
        private static UserInfo User(string name) => new UserInfo { Username = name, Password = "pw", Enabled = true, LiveEnabled = true, UseAllStreams = true };

        /// <summary>
        /// Tries up to 100 times, 100 ms apart, about 10 seconds in all. On timeout it returns
        /// silently and leaves the failure to the assertions that follow.
        /// </summary>
        private static void WaitFor(Func<bool> condition)
        {
            for (var i = 0; i < 100 && !condition(); i++) Thread.Sleep(100);
        }

        private void BeginBehindLicence()
        {
            // The system goes into Core.Instance directly, and the config entry below is written
            // separately.
            VxConnect.Framework.Core.Instance.Systems.Add(new VXSystem("127.0.0.1", 443, true, "test"));
            var config = Helpers.ReadServerConfig();
            // The Id "vx-system-1" is what streams name as their SystemId, and "VxLab" is the
            // SystemName the data-source test expects.
            config.VxSystems.Add(new VxSystem { Id = "vx-system-1", Name = "VxLab", Ip = "127.0.0.1", Port = 443, Username = "admin", Password = "admin" });
            Helpers.WriteServerConfig(config);
        }

        [Fact]
        public void LoginAndSettings()
        {
            // With no login stored, Login answers NoAccount. After one is set, a wrong password or
            // nulls give Fail.
            Assert.Equal(Helpers.ValidationResponses.NoAccount, _service.Client.Login("admin", "secret"));
            var config = _service.Client.GetConfig();
            config.Username = "admin";
            config.Password = "secret";
            _service.Client.SetConfig(config);
            Assert.Equal(Helpers.ValidationResponses.Fail, _service.Client.Login("admin", "wrong"));
            Assert.Equal(Helpers.ValidationResponses.Fail, _service.Client.Login(null, null));
            Assert.Equal(Helpers.ValidationResponses.Success, _service.Client.Login("admin", "secret"));
        }

        [Fact]
        public void AccountsAreAddedEditedAndDeleted()
        {
            var account = _service.Client.AddAccount(new AccountInfo { Name = "North", StreamPrefix = "north" });
            Assert.False(string.IsNullOrEmpty(account.Id));
            account.Name = "North Gate";
            _service.Client.EditAccount(account);
            Assert.Equal("North Gate", _service.Client.GetAccount(account.Id).Name);
            Assert.True(_service.Client.DeleteAccount(account));
            Assert.Empty(_service.Client.GetAccounts());
            // Deleting the same account a second time returns false.
            Assert.False(_service.Client.DeleteAccount(account));
        }

        [Fact]
        public void StreamsAnswerOverRtspToPermittedUsers()
        {
            BeginBehindLicence();
            var account = _service.Client.AddAccount(new AccountInfo { Name = "East", StreamPrefix = "east" });
            _service.Client.AddUser(account.Id, User("bob"));
            var denied = User("eve");
            denied.UseAllStreams = false;
            // Eve has neither UseAllStreams nor any per-stream permission, so she gets 403 rather
            // than 401.
            _service.Client.AddUser(account.Id, denied);
            account = _service.Client.AddStream(account.Id, Stream("east", "cam1", "rtsp://127.0.0.1:1/none"));
            var stream = account.Streams.Single();

            Assert.Equal(200, ServiceFixture.Describe("east/cam1", "bob", "pw"));
            // The username may also carry the account prefix and a backslash.
            Assert.Equal(200, ServiceFixture.Describe("east/cam1", "east\\bob", "pw"));
            Assert.Equal(401, ServiceFixture.Describe("east/cam1", "bob", "bad"));
            Assert.Equal(401, ServiceFixture.Describe("east/cam1"));
            Assert.Equal(403, ServiceFixture.Describe("east/cam1", "eve", "pw"));
            Assert.Equal(404, ServiceFixture.Describe("east/cam2", "bob", "pw"));

            stream.Enabled = false;
            _service.Client.EditStream(account.Id, stream);
            // A disabled stream answers 404, the same as an unknown path.
            Assert.Equal(404, ServiceFixture.Describe("east/cam1", "bob", "pw"));
            stream.Enabled = true;
            _service.Client.EditStream(account.Id, stream);
            Assert.Equal(200, ServiceFixture.Describe("east/cam1", "bob", "pw"));

            var bob = _service.Client.GetUsers(account.Id).Single(u => u.Username == "bob");
            bob.Password = "new";
            _service.Client.EditUser(account.Id, bob);
            Assert.Equal(401, ServiceFixture.Describe("east/cam1", "bob", "pw"));
            Assert.Equal(200, ServiceFixture.Describe("east/cam1", "bob", "new"));

            Assert.True(_service.Client.DeleteUser(account.Id, bob.Id));
            // Once bob is deleted his credentials give 401; once the stream is deleted even eve
            // gets 404 rather than 403.
            Assert.Equal(401, ServiceFixture.Describe("east/cam1", "bob", "new"));
            Assert.True(_service.Client.DeleteStream(account.Id, stream.Id));
            Assert.Equal(404, ServiceFixture.Describe("east/cam1", "eve", "pw"));
        }

        [Fact]
        public void PerStreamPermissionNeedsUserEntryAndStreamToAllowLive()
        {
            BeginBehindLicence();
            var account = _service.Client.AddAccount(new AccountInfo { Name = "West", StreamPrefix = "west" });
            account = _service.Client.AddStream(account.Id, Stream("west", "cam1", "rtsp://127.0.0.1:1/none"));
            var stream = account.Streams.Single();
            var user = User("ann");
            user.UseAllStreams = false;
            // The per-stream entry alone gives ann access; it needs both Enabled and LiveEnabled
            // for live viewing.
            user.StreamPermissions.Add(new StreamPermission { StreamId = stream.Id, Enabled = true, LiveEnabled = true });
            _service.Client.AddUser(account.Id, user);
            Assert.Equal(200, ServiceFixture.Describe("west/cam1", "ann", "pw"));

            user = _service.Client.GetUsers(account.Id).Single();
            // Turning off the user's own LiveEnabled refuses live access with 403 although the
            // stream entry still allows it.
            user.LiveEnabled = false;
            _service.Client.EditUser(account.Id, user);
            Assert.Equal(403, ServiceFixture.Describe("west/cam1", "ann", "pw"));
        }

        [Fact]
        public void UserEditsReachTheStreamServerWithoutVxSystem()
        {
            // No VMS is registered here, yet password and name changes still reach the stream
            // server.
            var account = _service.Client.AddAccount(new AccountInfo { Name = "Solo", StreamPrefix = "solo" });
            _service.Client.AddUser(account.Id, User("bob"));
            _service.Client.AddStream(account.Id, Stream("solo", "cam1", "rtsp://127.0.0.1:1/none"));
            var bob = _service.Client.GetUsers(account.Id).Single();
            bob.Password = "new";
            _service.Client.EditUser(account.Id, bob);
            Assert.Equal(401, ServiceFixture.Describe("solo/cam1", "bob", "pw"));
            Assert.Equal(200, ServiceFixture.Describe("solo/cam1", "bob", "new"));

            bob.Username = "rob";
            _service.Client.EditUser(account.Id, bob);
            // After the rename the old username is refused and the new one is accepted with the
            // same password.
            Assert.Equal(401, ServiceFixture.Describe("solo/cam1", "bob", "new"));
            Assert.Equal(200, ServiceFixture.Describe("solo/cam1", "rob", "new"));
        }

        [Fact]
        public void StreamServerRestartsOnNewSettings()
        {
            // Port 0 lets the OS pick a free port; the listener accepts connections as the camera.
            var camera = new TcpListener(IPAddress.Loopback, 0);
            camera.Start();
            var source = $"rtsp://127.0.0.1:{((IPEndPoint) camera.LocalEndpoint).Port}/up";
            // Waits for the first callback of an endpoint, then one more second, and counts them
            // so the two streams can be compared.
            int Calls(string endpoint)
            {
                WaitFor(() => { lock (_service.Callbacks) return _service.Callbacks.Any(c => c.Item2 == endpoint); });
                Thread.Sleep(1000);
                lock (_service.Callbacks) return _service.Callbacks.Count(c => c.Item2 == endpoint);
            }

            _service.Client.SubscribeClient();
            var account = _service.Client.AddAccount(new AccountInfo { Name = "Restart", StreamPrefix = "restart" });
            _service.Client.AddStream(account.Id, Stream("restart", "before", source));
            var callsBefore = Calls("restart/before");
            var config = _service.Client.GetConfig();
            config.StreamingPort = ServiceFixture.RtspPort + 1;
            _service.Client.SetConfig(config);
            try
            {
                Assert.Equal($"rtsp://localhost:{ServiceFixture.RtspPort + 1}/", _service.Client.StreamServerEndpoint());
                Assert.Equal(404, ServiceFixture.Describe("x/y", port: ServiceFixture.RtspPort + 1));
                // After the restart the old port has no listener, while the new one answers 404
                // for an unknown path.
                Assert.Throws<SocketException>(() => ServiceFixture.Describe("x/y"));

                // A stream's status is called back as often after the restart as before it.
                _service.Client.AddStream(account.Id, Stream("restart", "after", source));
                Assert.Equal(callsBefore, Calls("restart/after"));
            }
            finally
            {
                // The port is put back in finally so later tests in the collection find the server
                // on RtspPort.
                config.StreamingPort = ServiceFixture.RtspPort;
                _service.Client.SetConfig(config);
                camera.Stop();
            }
        }

        [Fact]
        public void StreamOfLicenceExpiredSystemIsNotServed()
        {
            var config = Helpers.ReadServerConfig();
            config.VxSystems.Add(new VxSystem { Id = "vx-system-1", Ip = "127.0.0.1", Port = 443, LicenseExpired = true });
            Helpers.WriteServerConfig(config);
            var account = _service.Client.AddAccount(new AccountInfo { Name = "Old", StreamPrefix = "old" });
            _service.Client.AddUser(account.Id, User("bob"));
            var stream = Stream("old", "cam1", "rtsp://127.0.0.1:1/none");
            stream.Source.SystemId = "vx-system-1";
            // A stream whose SystemId names a system with LicenseExpired is flagged on add, and is
            // not served even to a permitted user.
            Assert.True(_service.Client.AddStream(account.Id, stream).Streams.Single().LicenseExpired);
            Assert.Equal(404, ServiceFixture.Describe("old/cam1", "bob", "pw"));
        }

        [Fact]
        public void VxSystemLoginIsRefusedByTheLicence()
        {
            var system = _service.Client.AddVxSystem(new VxSystem { Ip = "127.0.0.1", Port = 443, Username = "admin", Password = "admin" });
            // A correct login returns the system marked LicenseExpired, but GetVxSystems(false)
            // does not list it and Core.Instance.Systems stays empty.
            Assert.True(system.LicenseExpired);
            Assert.Empty(_service.Client.GetVxSystems(false));
            // A wrong password and an unreachable address both return null.
            Assert.Null(_service.Client.AddVxSystem(new VxSystem { Ip = "127.0.0.1", Port = 443, Username = "admin", Password = "bad" }));
            Assert.Null(_service.Client.AddVxSystem(new VxSystem { Ip = "127.0.0.2", Port = 9, Username = "admin", Password = "admin" }));
            Assert.Empty(VxConnect.Framework.Core.Instance.Systems);
        }

        [Fact]
        public void DataSourcesAndVmsUsersBehindTheLicence()
        {
            BeginBehindLicence();
            var sources = _service.Client.GetDataSources().Collection;
            var dome = sources.Single(s => s.Name == "Dome");
            Assert.True(dome.IsPtz);
            Assert.Equal("http://127.0.0.1:8601/ptz/ds-2", dome.PtzUri);
            Assert.Equal("dev-2", dome.HostDeviceId);
            Assert.Equal("VxLab", dome.SystemName);
            // Dome has two interfaces in this order, RTSP over RTP and then MJPEG pull, the second
            // in JPEG format.
            Assert.Equal(new[] { InterfaceInfo.StreamProtocols.RtspRtp, InterfaceInfo.StreamProtocols.MjpegPull }, dome.DataInterfaces.Select(i => i.Protocol).ToArray());
            Assert.Equal(InterfaceInfo.StreamFormats.Jpeg, dome.DataInterfaces[1].Format);

            var account = _service.Client.AddAccount(new AccountInfo { Name = "South", StreamPrefix = "south" });
            var user = User("pat");
            user.PtzEnabled = true;
            _service.Client.AddUser(account.Id, user);
            // A separate VXSystem connection reads the VMS directly, to check the user and role
            // that AddUser created under the name south_pat.
            var vms = new VXSystem("127.0.0.1", 443, true, "test");
            var role = vms.GetUsers().Single(u => u.Name == "south_pat").Roles.Single();
            Assert.Equal("south_pat", role.Name);
            Assert.Contains(role.Privileges, p => p.PermissionId == Privilege.PermissionIds.PermissionPTZ);

            user = _service.Client.GetUsers(account.Id).Single();
            user.PtzEnabled = false;
            _service.Client.EditUser(account.Id, user);
            // Clearing PtzEnabled removes the PTZ privilege from the role, and deleting the user
            // removes both the user and the role.
            Assert.DoesNotContain(vms.GetRoles().Single(r => r.Name == "south_pat").Privileges, p => p.PermissionId == Privilege.PermissionIds.PermissionPTZ);

            _service.Client.DeleteUser(account.Id, user.Id);
            Assert.DoesNotContain(vms.GetUsers(), u => u.Name == "south_pat");
            Assert.DoesNotContain(vms.GetRoles(), r => r.Name == "south_pat");
        }

        [Fact]
        public void PluginEditRaisesConfigChanged()
        {
            string changed = null;
            // ConfigChanged is a static event, so the handler is removed in finally and cannot
            // fire during later tests.
            VxConnect.Framework.Core.ConfigChangedHandler handler = id => changed = id;
            VxConnect.Framework.Core.ConfigChanged += handler;
            try
            {
                _service.Client.AddPlugin(new PluginInfo { Id = "p1", Name = "Test", Port = 1 });
                // Adding a plugin does not raise the event; only the edit does, with the plugin's
                // id.
                Assert.Null(changed);
                var plugin = _service.Client.GetPlugins().Single();
                plugin.Port = 2;
                _service.Client.EditPlugin(plugin);
                Assert.Equal("p1", changed);
                Assert.Equal(2, _service.Client.GetPlugin("p1").Port);
                // Editing an unknown id returns null.
                Assert.Null(_service.Client.EditPlugin(new PluginInfo { Id = "p2" }));
            }
            finally
            {
                VxConnect.Framework.Core.ConfigChanged -= handler;
            }
        }

        [Fact]
        public void StreamStatusIsCalledBack()
        {
            // The listener accepts connections, so "status/up" is expected to report Success while
            // "status/down" on port 1 reports ConnectionLost.
            var camera = new TcpListener(IPAddress.Loopback, 0);
            camera.Start();
            try
            {
                _service.Client.SubscribeClient();
                var account = _service.Client.AddAccount(new AccountInfo { Name = "Status", StreamPrefix = "status" });
                _service.Client.AddStream(account.Id, Stream("status", "up", $"rtsp://127.0.0.1:{((IPEndPoint) camera.LocalEndpoint).Port}/up"));
                _service.Client.AddStream(account.Id, Stream("status", "down", "rtsp://127.0.0.1:1/down"));
                WaitFor(() => { lock (_service.Callbacks) return _service.Callbacks.Any(c => c.Item2 == "status/down"); });
                WaitFor(() => { lock (_service.Callbacks) return _service.Callbacks.Any(c => c.Item2 == "status/up"); });
                // Callbacks arrive on other threads, so the list is read under the same lock they
                // are added with.
                lock (_service.Callbacks)
                {
                    Assert.Contains(Tuple.Create(StatusCodes.Success, "status/up"), _service.Callbacks);
                    Assert.Contains(Tuple.Create(StatusCodes.ConnectionLost, "status/down"), _service.Callbacks);
                }
            }
            finally
            {
                camera.Stop();
            }
        }
    }
}
