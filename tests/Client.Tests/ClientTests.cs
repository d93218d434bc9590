/*
 * Runs the client's WinForms windows end to end against a WCF host opened inside the test process
 * on Core.Instance. HostFixture snapshots the two config files, writes a fresh config, registers a
 * VXSystem with Core, starts media and opens a net.tcp endpoint. Its Dispose aborts the host and
 * restores each file, or deletes it if it did not exist before. Each test starts from a fresh
 * config written by the constructor and usually signs in through Client. It then invokes private
 * event handlers by reflection and checks both the controls and the config read back from disk.
 * Prompts are answered by a timer that polls for a visible PromptForm.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using CPPCli;
using VxConnect.Client;
using VxConnect.Config;
using VxConnect.Framework;
using Xunit;

using Core = VxConnect.Framework.Core;
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VxConnect.Client.Tests
{
    /// <summary>
    /// Hosts Core on net.tcp://localhost:28523/VxConnect as the service does, behind the licence:
    /// the stand-in system is put into Core.Systems by hand. Keeps and restores the config files.
    /// </summary>
    public sealed class HostFixture : IDisposable
    {
        /// <summary>
        /// LoginForm tests type "localhost" and port 28523, so those values must match this
        /// address.
        /// </summary>
        public const string Uri = "net.tcp://localhost:28523/VxConnect";
        /// <summary>
        /// Maps each full config path to the bytes it held when the fixture started, or to null
        /// when the file was absent, so Dispose can tell a restore from a delete.
        /// </summary>
        private readonly Dictionary<string, byte[]> _saved = new Dictionary<string, byte[]>();
        private readonly ServiceHost _host;

        public HostFixture()
        {
            // The snapshot is taken before FreshConfig below overwrites either file.
            foreach (var name in new[] { "datastore.dat", "Config.xml" })
            {
                var path = Path.Combine(Helpers.GetConfigPath(), name);
                _saved[path] = File.Exists(path) ? File.ReadAllBytes(path) : null;
            }

            ClientTests.FreshConfig(true);
            // Tests later read VMS users through Core.Instance.Systems[0], so this must be the
            // first entry.
            Core.Instance.Systems.Add(new VXSystem("127.0.0.1", 443, true, "x"));
            // Media is stopped again in Dispose, after the host is aborted.
            Core.Instance.Media.Start();

            // Hosting the existing Core.Instance object means calls made through Client act on the
            // same object that the tests inspect and call directly.
            _host = new ServiceHost(Core.Instance, new Uri(Uri));
            // The empty relative address puts the endpoint at the base Uri itself, with transport
            // security over net.tcp.
            var endpoint = _host.AddServiceEndpoint(typeof(ICore), new NetTcpBinding(SecurityMode.Transport), string.Empty);
            // The address is replaced so that it carries the DNS identity "VxConnect" rather than
            // an identity derived from the host name.
            endpoint.Address = new EndpointAddress(new Uri(Uri), EndpointIdentity.CreateDnsIdentity("VxConnect"));
            _host.Open();
        }

        public void Dispose()
        {
            // Abort tears the host down without waiting for open sessions, so a client left
            // connected by a failing test cannot hang teardown.
            _host.Abort();
            Core.Instance.Media.Stop();
            foreach (var file in _saved)
            {
                // A null snapshot means the file did not exist before the fixture ran, so the file
                // is removed rather than written back empty.
                if (file.Value == null) File.Delete(file.Key);
                else File.WriteAllBytes(file.Key, file.Value);
            }
        }
    }

    /// <summary>
    /// xUnit builds one HostFixture for the whole class but a new ClientTests for every test, so
    /// the constructor and Dispose run around each test.
    /// </summary>
    public class ClientTests : IClassFixture<HostFixture>, IDisposable
    {
        public ClientTests()
        {
            // The config is rewritten before every test because earlier tests leave accounts,
            // streams, plugins and ports behind in it. StatusList is replaced so status codes from
            // an earlier test do not carry over.
            FreshConfig(true);
            Global.StatusList = new Dictionary<string, StatusCodes>();
        }

        public void Dispose()
        {
            // Disconnecting and disposing the windows lets the next test create a new MainWindow.
            // The null-conditional calls cover tests that never create one of the windows.
            Client.Disconnect();
            Global.MainForm?.Dispose();
            Global.LoginWindow?.Dispose();
        }

        #region Helpers

        /// <summary>
        /// With withLogin false the service login stays unset, which the first-login test relies
        /// on. With withSystem false the VxSystems list stays empty, so the VxSystem grid starts
        /// with no rows. The streaming port 28554 is the base that the streaming-settings test
        /// moves to 28555.
        /// </summary>
        public static void FreshConfig(bool withLogin, bool withSystem = true)
        {
            var config = new ServerConfig { StreamingPort = 28554, StreamingMacAddress = "localhost", IncomingStreamMacAddress = "localhost" };
            if (withLogin)
            {
                config.Username = "admin";
                config.Password = "secret123";
            }
            if (withSystem)
                config.VxSystems.Add(new VxSystem { Id = "vx-system-1", Ip = "127.0.0.1", Port = 443, Username = "admin", Password = "admin" });
            Helpers.WriteServerConfig(config);
        }

        /// <summary>
        /// Each access reads the file again, so every assertion sees what was last written to disk
        /// rather than a cached object.
        /// </summary>
        private static ServerConfig Saved => Helpers.ReadServerConfig();

        /// <summary>
        /// The lookup is by name only, so an overloaded name would throw AmbiguousMatchException
        /// and an unknown name a NullReferenceException. Exceptions thrown by the handler arrive
        /// wrapped in TargetInvocationException.
        /// </summary>
        private static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);

        /// <summary>
        /// Passes a null sender and EventArgs.Empty, which is the shape every click handler named
        /// here takes.
        /// </summary>
        private static void Click(object target, string handler) => Call(target, handler, null, EventArgs.Empty);

        /// <summary>
        /// Reads designer fields that the form does not expose, such as grids and numeric inputs.
        /// </summary>
        private static T Field<T>(object target, string name) =>
            (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);

        /// <summary>
        /// Runs the action and answers the PromptForm it shows; returns the prompt's title.
        /// </summary>
        private static string Answer(DialogResult result, Action action)
        {
            // The title stays null when no prompt appears, which the rule tests use to mean the
            // input was valid.
            string title = null;
            // A Windows Forms timer ticks on the UI thread even while a modal dialog runs its own
            // message loop. The tick can therefore reach the prompt while action() is blocked in
            // ShowDialog; it polls every 50 ms.
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // Only a visible prompt is answered, so a PromptForm that was created but not
                    // yet shown is skipped until a later tick.
                    var prompt = Application.OpenForms.OfType<PromptForm>().FirstOrDefault(f => f.Visible);
                    if (prompt == null) return;
                    title = prompt.Text;
                    // Setting DialogResult on a modal form closes it, which returns control to the
                    // code inside action().
                    prompt.DialogResult = result;
                };
                timer.Start();
                // If the action shows no prompt it simply returns, and the timer is disposed
                // before it ever fires.
                action();
            }
            return title;
        }

        /// <summary>
        /// Signs in as Program and LoginForm do and shows the main window with the accounts.
        /// </summary>
        private static void SignIn()
        {
            Global.MainForm = new MainWindow();
            Assert.True(Client.Create(HostFixture.Uri));
            Assert.Equal(Helpers.ValidationResponses.Success, Client.Login("admin", "secret123"));
            Global.MainForm.Show();
            // Filling the accounts grid here is what lets AddAccount and the tests select rows in
            // it.
            Global.AccountCtrl.LoadAccounts();
        }

        private static AccountInfo AddAccount(params StreamInfo[] streams)
        {
            // The account is created through Client, not through the UI. Its prefix "acme" is the
            // one Stream builds its URIs from.
            var account = Client.AddAccount(new AccountInfo { Name = "Acme", StreamPrefix = "acme" });
            foreach (var stream in streams)
                Client.AddStream(account.Id, stream);
            // The grid is reloaded and row 0 selected so that the stream and settings controls act
            // on this account, including the streams just added.
            Global.AccountCtrl.LoadAccounts();
            Global.AccountCtrl.dgvAccounts.Rows[0].Selected = true;
            return account;
        }

        private static StreamInfo Stream(string name, DataSources.Info source = null) => new StreamInfo
        {
            Name = name, Uri = Client.StreamServerEndpoint() + "acme/" + name, Enabled = true, LiveEnabled = true,
            PlaybackEnabled = true, PtzEnabled = true, Source = source ?? new DataSources.Info { Name = "None" }
        };

        /// <summary>
        /// Setting CurrentCell can move the selection, so the row is marked Selected after it.
        /// ClearSelection first leaves that row as the only one selected.
        /// </summary>
        private static void SelectRow(DataGridView grid, int row)
        {
            grid.ClearSelection();
            grid.CurrentCell = grid.Rows[row].Cells[1];
            grid.Rows[row].Selected = true;
        }

        #endregion

        [Fact]
        public void FirstLoginSetsServiceLogin_WrongLoginIsRefused_RightOneOpensMainWindow()
        {
            // With no login stored, the first credentials typed into LoginForm are accepted and
            // saved as the service login, as the assertions below check.
            FreshConfig(false);
            Global.MainForm = new MainWindow();
            var login = new LoginForm();
            login.Show();
            login.cbxServer.Text = "localhost";
            login.nudPort.Value = 28523;
            login.tbxUsername.Text = "admin";
            login.tbxPassword.Text = "secret123";

            Click(login, "ButtonLogin_Click");
            Assert.Equal("admin", Saved.Username);
            Assert.Equal("secret123", Saved.Password);
            Assert.True(Global.MainForm.Visible);
            Assert.False(login.Visible);
            // A successful login also records the server, port and username in the client config.
            Assert.Contains(Helpers.ReadClientConfig().Servers, s => s.Ip == "localhost" && s.Port == 28523 && s.Username == "admin");

            // Logging out shows the login window again, where a wrong password is then tried.
            Global.MainForm.LogOut();
            Assert.True(login.Visible);
            login.tbxPassword.Text = "wrong";
            // The wrong password yields a "Login Failed" prompt, keeps the main window hidden and
            // leaves the stored password unchanged.
            Assert.Equal("Login Failed", Answer(DialogResult.OK, () => Click(login, "ButtonLogin_Click")));
            Assert.False(Global.MainForm.Visible);
            Assert.Equal("secret123", Saved.Password);

            login.tbxPassword.Text = "secret123";
            Click(login, "ButtonLogin_Click");
            Assert.True(Global.MainForm.Visible);
        }

        [Fact]
        public void LoginToPortWithoutService_SaysServiceCannotBeReached()
        {
            Global.MainForm = new MainWindow();
            var login = new LoginForm();
            login.cbxServer.Text = "localhost";
            // Nothing listens on port 28599, so the login fails at connect time with a different
            // prompt title from a refused password.
            login.nudPort.Value = 28599;
            login.tbxUsername.Text = "admin";
            login.tbxPassword.Text = "secret123";
            Assert.Equal("Connection Failed", Answer(DialogResult.OK, () => Click(login, "ButtonLogin_Click")));
            Assert.False(Global.MainForm.Visible);
        }

        [Fact]
        public void AccountsAreAddedEditedAndDeleted()
        {
            SignIn();
            var accounts = Global.AccountCtrl;
            accounts.tbxAccountName.Text = "Acme";
            accounts.tbxStreamPrefix.Text = "acme";
            Click(accounts, "ButtonAddAccount_Click");
            // The new account reaches both the saved config and the grid.
            Assert.Equal("acme", Saved.Accounts.Single().StreamPrefix);
            Assert.Equal(1, accounts.dgvAccounts.Rows.Count);
            // Core carries no prefix change to the streams, so only a new account takes one.
            Assert.True(accounts.tbxStreamPrefix.ReadOnly);

            accounts.tbxAccountName.Text = "Acme West";
            Click(accounts, "ButtonSaveAccount_Click");
            Assert.Equal("Acme West", Saved.Accounts.Single().Name);
            Assert.Equal("Acme West", accounts.dgvAccounts.Rows[0].Cells[0].Value);

            // Delete asks for confirmation first; answering OK removes the account and makes the
            // prefix box editable again for the next new account.
            Answer(DialogResult.OK, () => Click(accounts, "ButtonDeleteAccount_Click"));
            Assert.Empty(Saved.Accounts);
            Assert.Equal(0, accounts.dgvAccounts.Rows.Count);
            Assert.False(accounts.tbxStreamPrefix.ReadOnly);
        }

        [Theory]
        [InlineData("Other", "a b")]
        [InlineData("ACME", "other")]
        [InlineData("", "other")]
        public void AccountNameAndPrefixRules(string name, string prefix)
        {
            // With one account named Acme already present, each case is refused: a prefix
            // containing a space, a name equal to Acme ignoring case, and an empty name.
            SignIn();
            AddAccount();
            // Clearing the selection makes the click add a new account rather than act on the
            // selected one.
            Global.AccountCtrl.dgvAccounts.ClearSelection();
            Global.AccountCtrl.tbxAccountName.Text = name;
            Global.AccountCtrl.tbxStreamPrefix.Text = prefix;
            Assert.Equal("Invalid Account", Answer(DialogResult.OK, () => Click(Global.AccountCtrl, "ButtonAddAccount_Click")));
            Assert.Single(Saved.Accounts);
        }

        [Fact]
        public void StreamsAreAddedEditedEnabledAndDeleted()
        {
            SignIn();
            var account = AddAccount();
            var settings = Global.SettingsCtrl;
            var streams = Global.StreamCtrl.dgvStreams;

            // Starting an Add clears the settings panel for a new stream.
            Click(Global.StreamCtrl, "btnAdd_Click");
            settings.tbxStreamName.Text = "lobby";
            // With a null argument the form lists the sources of the registered VMS, Dome and
            // Lobby in that order; row 1 picks Lobby.
            using (var select = new SelectDataSourceForm(null))
            {
                var grid = Field<DataGridView>(select, "dgvSources");
                Assert.Equal(new[] { "Dome", "Lobby" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
                SelectRow(grid, 1);
                Click(select, "ButtonOk_Click");
                // These three assignments copy the picked source into the settings control by
                // hand, as its own caller would after the dialog returns OK.
                settings.SourceModified = true;
                settings.SelectedInfo = select.SelectedInfo;
                settings.SelectedIface = select.SelectedIface;
            }
            Click(settings, "ButtonStreamSave_Click");
            var saved = Saved.Accounts.Single().Streams.Single();
            Assert.Equal(Client.StreamServerEndpoint() + "acme/lobby", saved.Uri);
            Assert.Equal("Lobby", saved.Source.Name);
            // The interface chosen with the source is saved too; "lobby-h264" is its encoding id.
            Assert.Equal("lobby-h264", saved.Source.SelectedInterface.DataEncodingId);
            // Cell 2 of the account row shows the account's stream count.
            Assert.Equal(1, Global.AccountCtrl.dgvAccounts.Rows[0].Cells[2].Value);

            SelectRow(streams, 0);
            // A click in column 1 loads the stream into the settings panel for editing. Column 0
            // toggles Enabled, and column 8 deletes after a confirmation.
            Call(Global.StreamCtrl, "dgvStreams_CellClick", streams, new DataGridViewCellEventArgs(1, 0));
            Assert.Equal("lobby", settings.tbxStreamName.Text);
            settings.tbxStreamName.Text = "hall";
            // Unchecking Recorded is saved as PlaybackEnabled false.
            settings.cbxStreamRecorded.Checked = false;
            Click(settings, "ButtonStreamSave_Click");
            saved = Saved.Accounts.Single().Streams.Single();
            Assert.Equal(Client.StreamServerEndpoint() + "acme/hall", saved.Uri);
            Assert.False(saved.PlaybackEnabled);

            // A source picked before Cancel is not applied by the next save.
            settings.SourceModified = true;
            settings.SelectedInfo = new DataSources.Info { Name = "Dome" };
            Click(settings, "ButtonStreamCancel_Click");
            SelectRow(streams, 0);
            Call(Global.StreamCtrl, "dgvStreams_CellClick", streams, new DataGridViewCellEventArgs(1, 0));
            Click(settings, "ButtonStreamSave_Click");
            Assert.Equal("Lobby", Saved.Accounts.Single().Streams.Single().Source.Name);

            // Nor one picked before another Add is started.
            Click(Global.StreamCtrl, "btnAdd_Click");
            settings.SourceModified = true;
            settings.SelectedInfo = new DataSources.Info { Name = "Dome" };
            Click(Global.StreamCtrl, "btnAdd_Click");
            settings.tbxStreamName.Text = "yard";
            Click(settings, "ButtonStreamSave_Click");
            // The second Add discards the Dome pick, so yard keeps the default "None" source.
            Assert.Equal("None", Saved.Accounts.Single().Streams.Single(s => s.Name == "yard").Source.Name);

            // Nor one picked while editing hall, once the row of yard is clicked.
            SelectRow(streams, 0);
            Call(Global.StreamCtrl, "dgvStreams_CellClick", streams, new DataGridViewCellEventArgs(1, 0));
            settings.SourceModified = true;
            settings.SelectedInfo = new DataSources.Info { Name = "Dome" };
            SelectRow(streams, 1);
            Call(Global.StreamCtrl, "dgvStreams_CellClick", streams, new DataGridViewCellEventArgs(1, 1));
            Click(settings, "ButtonStreamSave_Click");
            Assert.Equal("None", Saved.Accounts.Single().Streams.Single(s => s.Name == "yard").Source.Name);
            // Deleting yard in row 1 leaves a single stream, which the Single() calls below rely
            // on.
            Answer(DialogResult.OK, () => Call(Global.StreamCtrl, "dgvStreams_CellClick", streams, new DataGridViewCellEventArgs(8, 1)));

            Call(Global.StreamCtrl, "dgvStreams_CellClick", streams, new DataGridViewCellEventArgs(0, 0));
            // The column 0 click toggled hall off, and the change is saved straight to disk.
            Assert.False(Saved.Accounts.Single().Streams.Single().Enabled);

            SelectRow(Global.AccountCtrl.dgvAccounts, 0);
            Answer(DialogResult.OK, () => Call(Global.StreamCtrl, "dgvStreams_CellClick", streams, new DataGridViewCellEventArgs(8, 0)));
            // The delete reaches the service, not just the grid, and the account's stream count
            // drops to 0.
            Assert.Empty(Client.GetStreams(account.Id));
            Assert.Equal(0, streams.Rows.Count);
            Assert.Equal(0, Global.AccountCtrl.dgvAccounts.Rows[0].Cells[2].Value);
        }

        [Theory]
        [InlineData("LOBBY", "Duplicate Name")]
        [InlineData("", "Invalid Name")]
        [InlineData("a/b", "Invalid Name")]
        [InlineData("a b", "Invalid Name")]
        [InlineData("cam-2", null)]
        public void StreamNameRules(string name, string prompt)
        {
            SignIn();
            AddAccount(Stream("lobby"));
            Global.SettingsCtrl.tbxStreamName.Text = name;
            object valid = null;
            Assert.Equal(prompt, Answer(DialogResult.OK, () => valid = Call(Global.SettingsCtrl, "ValidateStreamName", true)));
            Assert.Equal(prompt == null, valid);
        }

        [Fact]
        public void UsersWithStreamPermissionsAreAddedEditedEnabledAndDeleted()
        {
            SignIn();
            var account = AddAccount(Stream("lobby"));
            var settings = Global.SettingsCtrl;
            var users = Global.StreamCtrl.dgvUsers;
            // Switches the config tabs to the second page before working with users.
            Global.StreamCtrl.tcfgConfig.SelectedIndex = 1;

            Click(Global.StreamCtrl, "btnAddUser_Click");
            settings.tbxUserName.Text = "alice";
            settings.tbxUserPassword.Text = "password1";
            // With a null argument the form lists every stream of the selected account, each
            // enabled; clearing cell 1 disables lobby for alice.
            using (var form = new StreamPermissionsForm(null))
            {
                Assert.Equal("lobby", form.dgvPermissions.Rows.Cast<DataGridViewRow>().Single().Cells[0].Value);
                form.dgvPermissions.Rows[0].Cells[1].Value = false;
                Click(form, "ButtonOk_Click");
                settings.SelectedPermissions = form.SelectedPermissions;
            }
            Assert.Equal("0 Streams", settings.lblUserAssignments.Text);
            Click(settings, "ButtonUserSave_Click");
            var saved = Saved.Accounts.Single().Users.Single();
            Assert.False(saved.UseAllStreams);
            Assert.False(saved.StreamPermissions.Single().Enabled);
            Assert.Equal(Client.GetStreams(account.Id).Single().Id, saved.StreamPermissions.Single().StreamId);
            // Saving also creates a user on the VMS, named from the account prefix and the
            // username joined by an underscore.
            Assert.Contains(Core.Instance.Systems[0].GetUsers(), u => u.Name == "acme_alice");
            // Cell 2 of the users grid holds the number of permitted streams as text, "0" here.
            Assert.Equal("0", users.Rows[0].Cells[2].Value);

            SelectRow(users, 0);
            Call(Global.StreamCtrl, "dgvUsers_CellClick", users, new DataGridViewCellEventArgs(1, 0));
            Assert.Equal("0 Streams", settings.lblUserAssignments.Text);
            settings.nudUserPtzPriority.Value = 5;
            Click(settings, "ButtonUserSave_Click");
            Assert.Equal(5, Saved.Accounts.Single().Users.Single().PtzPriority);

            // Column 0 toggles Enabled and column 7 deletes after a confirmation, which also
            // removes the VMS user.
            Call(Global.StreamCtrl, "dgvUsers_CellClick", users, new DataGridViewCellEventArgs(0, 0));
            Assert.False(Saved.Accounts.Single().Users.Single().Enabled);

            Answer(DialogResult.OK, () => Call(Global.StreamCtrl, "dgvUsers_CellClick", users, new DataGridViewCellEventArgs(7, 0)));
            Assert.Empty(Saved.Accounts.Single().Users);
            Assert.DoesNotContain(Core.Instance.Systems[0].GetUsers(), u => u.Name == "acme_alice");

            // The list picked for alice does not reach the next user saved.
            Click(Global.StreamCtrl, "btnAddUser_Click");
            settings.tbxUserName.Text = "bob";
            settings.tbxUserPassword.Text = "password2";
            Click(settings, "ButtonUserSave_Click");
            // After alice is deleted, bob is saved with no permission list at all.
            Assert.Empty(Saved.Accounts.Single().Users.Single().StreamPermissions);

            // Nor a list picked before another Add is started, or while editing bob once the row
            // of carol is clicked.
            var picked = new List<StreamPermission> { new StreamPermission { StreamId = Client.GetStreams(account.Id).Single().Id } };
            Click(Global.StreamCtrl, "btnAddUser_Click");
            settings.SelectedPermissions = picked;
            Click(Global.StreamCtrl, "btnAddUser_Click");
            settings.tbxUserName.Text = "carol";
            settings.tbxUserPassword.Text = "password3";
            Click(settings, "ButtonUserSave_Click");
            SelectRow(users, 0);
            Call(Global.StreamCtrl, "dgvUsers_CellClick", users, new DataGridViewCellEventArgs(1, 0));
            settings.SelectedPermissions = picked;
            SelectRow(users, 1);
            Call(Global.StreamCtrl, "dgvUsers_CellClick", users, new DataGridViewCellEventArgs(1, 1));
            Click(settings, "ButtonUserSave_Click");
            // Neither the list set before the second Add nor the one set while editing bob is
            // saved; every user ends with no permissions.
            Assert.All(Saved.Accounts.Single().Users, u => Assert.Empty(u.StreamPermissions));
        }

        [Theory]
        [InlineData("ALICE", "password1", "Duplicate Name")]
        [InlineData("bob", "", "Invalid Password")]
        [InlineData("bob", "short77", "Invalid Password")]
        [InlineData("", "password1", "Invalid Username")]
        [InlineData("bob", "password", null)]
        public void UserNameAndPasswordRules(string name, string password, string prompt)
        {
            SignIn();
            var account = AddAccount();
            // Alice is added through Client, and the grid is reloaded and reselected so the
            // duplicate check sees her.
            Client.AddUser(account.Id, new UserInfo { Username = "alice", Password = "password1", UseAllStreams = true });
            Global.AccountCtrl.LoadAccounts();
            Global.AccountCtrl.dgvAccounts.Rows[0].Selected = true;
            Global.SettingsCtrl.tbxUserName.Text = name;
            Global.SettingsCtrl.tbxUserPassword.Text = password;
            object valid = null;
            // In these cases "ALICE" clashes with alice ignoring case, an empty password and the
            // 7-character "short77" are refused, an empty username is refused, and the 8-character
            // "password" passes.
            Assert.Equal(prompt, Answer(DialogResult.OK, () => valid = Call(Global.SettingsCtrl, "ValidateUserSettings", true)));
            Assert.Equal(prompt == null, valid);
        }

        [Theory]
        [InlineData(true, true, "All Streams")]
        [InlineData(true, false, "1 Streams")]
        public void PermissionsLabelIsAllStreamsOnlyWhenEveryStreamIsEnabled(bool first, bool second, string label)
        {
            SignIn();
            AddAccount(Stream("lobby"), Stream("hall"));
            var account = (AccountInfo)Global.AccountCtrl.dgvAccounts.Rows[0].Tag;
            // Hall takes the first flag and lobby the second. Both true gives "All Streams"; one
            // false gives "1 Streams", counting the enabled ones.
            var existing = account.Streams.Select(s => new StreamPermission { StreamId = s.Id, UserId = "u-1", Enabled = s.Name == "hall" ? first : second }).ToList();
            using (var form = new StreamPermissionsForm(existing))
            {
                Click(form, "ButtonOk_Click");
                // OK keeps the UserId of the permissions it was given, and it updates the label on
                // SettingsCtrl directly.
                Assert.All(form.SelectedPermissions, p => Assert.Equal("u-1", p.UserId));
                Assert.Equal(label, Global.SettingsCtrl.lblUserAssignments.Text);
            }
        }

        [Fact]
        public void StreamStatusIconFollowsServiceCallback()
        {
            SignIn();
            // A source with no endpoint keeps the stream server from reporting on its own.
            AddAccount(Stream("gate", new DataSources.Info { Name = "Lobby", Id = "ds-1", SystemId = "vx-system-1" }));
            var cell = (TextAndImageCell)Global.StreamCtrl.dgvStreams.Rows[0].Cells[1];
            // A new stream shows the loading image until a status arrives.
            Assert.Same(StreamControl.LoadingImage, cell.Image);

            foreach (var (code, image) in new[] { (StatusCodes.Success, StreamControl.OnlineImage), (StatusCodes.ConnectionLost, StreamControl.OfflineImage) })
            {
                // The callback is called directly on Core, without going over the service.
                Core.Instance.StreamStatusCallback(code, "acme/gate", null);
                // Waits up to 100 rounds of 50 ms, about 5 seconds, pumping messages with DoEvents
                // so the image update queued for the UI thread can run.
                for (var i = 0; i < 100 && cell.Image != image; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                Assert.Same(image, cell.Image);
                Assert.Equal(code, Global.StatusList["acme/gate"]);
            }
        }

        [Fact]
        public void StreamingSettingsSaveRestartsServerAndRewritesStreamUris()
        {
            SignIn();
            AddAccount(Stream("lobby"));
            using (var form = new StreamingSettingsForm())
            {
                form.Show();
                Field<NumericUpDown>(form, "nudStreamingPort").Value = 28555;
                Assert.Equal("Streaming Server Modified", Answer(DialogResult.OK, () => Click(form, "ButtonSave_Click")));
            }
            Assert.Equal(28555, Saved.StreamingPort);
            Assert.Equal("rtsp://localhost:28555/acme/lobby", Saved.Accounts.Single().Streams.Single().Uri);
            Assert.Equal("rtsp://localhost:28555/", Client.StreamServerEndpoint());
            // RefreshSettings loaded the accounts again.
            Assert.Equal("rtsp://localhost:28555/acme/lobby", ((AccountInfo)Global.AccountCtrl.dgvAccounts.Rows[0].Tag).Streams.Single().Uri);
        }

        [Fact]
        public void PluginSettingsSaveNtcipPanelAndPorts()
        {
            // The plugin is written into the config before signing in, so the client sees it on
            // its first read.
            var config = Saved;
            config.Plugins.Add(new NtcipPluginInfo
            {
                Id = "ntcip", Name = "NTCIP", Version = "1.0", Port = 161, Enabled = true, MacAddress = "localhost", CommString = "public",
                StreamConfig = { new NtcipStreamConfig { StreamId = "s-1", SourceName = "Lobby", Endpoint = "acme/lobby", Port = 30161 } }
            });
            Helpers.WriteServerConfig(config);
            SignIn();

            using (var form = new PluginSettingsForm())
            {
                form.Show();
                // Selecting the plugin in the list puts its NtcipPluginControl into the panel.
                Field<ListView>(form, "lvPlugins").Items[0].Selected = true;
                var panel = Field<Panel>(form, "pnlPluginControl").Controls.OfType<NtcipPluginControl>().Single();
                Assert.Equal("public", panel.tbxCommString.Text);
                panel.tbxCommString.Text = "private";
                Click(form, "ButtonSave_Click");
            }
            var saved = (NtcipPluginInfo)Saved.Plugins.Single();
            Assert.Equal("private", saved.CommString);

            using (var ports = new NtcipPortsForm(saved))
            {
                Assert.Equal("acme/lobby", ports.dgvPorts.Rows[0].Cells[2].Value);
                // The port is typed as text in column 3 and saved as the integer 30200.
                ports.dgvPorts.Rows[0].Cells[3].Value = "30200";
                Click(ports, "ButtonSave_Click");
            }
            Assert.Equal(30200, ((NtcipPluginInfo)Saved.Plugins.Single()).StreamConfig.Single().Port);
        }

        [Fact]
        public void AddingVxSystemShowsItsLicenceRefused_WrongLoginIsNotAdded()
        {
            // No VxSystem is configured, so the grid starts empty.
            FreshConfig(true, false);
            SignIn();
            using (var settings = new VxSystemSettingsForm())
            {
                var grid = settings.dgvVxSystems;
                using (var form = new VxSystemForm(grid, true))
                {
                    form.tbxName.Text = "VxLab";
                    form.tbxIp.Text = "127.0.0.1";
                    form.tbxUsername.Text = "admin";
                    form.tbxPassword.Text = "wrong";
                    // A wrong password yields a prompt with this title and adds no row.
                    Assert.Equal("VideoXpert System", Answer(DialogResult.OK, () => Click(form, "ButtonSave_Click")));
                    Assert.Equal(0, grid.Rows.Count);

                    form.tbxPassword.Text = "admin";
                    Click(form, "ButtonSave_Click");
                }
                var system = (VxSystem)grid.Rows.Cast<DataGridViewRow>().Single().Tag;
                // The right password adds the row even though the system is marked LicenseExpired.
                Assert.True(system.LicenseExpired);
                Assert.Equal("VxLab", grid.Rows[0].Cells[0].Value);
                Assert.NotNull(grid.Rows[0].Cells[3].Value);
            }
        }
    }
}
