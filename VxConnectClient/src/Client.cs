/*
 * Keeps one shared, static WCF duplex net.tcp connection to a service behind the ICore contract,
 * and wraps its calls. Create builds the binding, endpoint, factory and channel. Login then
 * authenticates, hooks the channel's Faulted event, subscribes, and saves the credentials for
 * reuse. When the channel faults, Channel_Faulted clears the shared channel and queues
 * HandleDisconnect on the main form's UI thread. HandleDisconnect repeats Disconnect, Create and
 * Login until a login succeeds or the user chooses to exit. The call order is Create, then Login,
 * then the wrapper methods; before that, or after a disconnect, Channel is null and every wrapper
 * falls into its catch.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Windows.Forms;

using VxConnect.Config;
using VxConnect.Framework;
using static VxConnect.Framework.Helpers;

namespace VxConnect.Client
{
    public sealed class Client
    {
        #region Public Fields

        /// <summary>
        /// One logger named "Client" is shared by every static member, so all connection messages
        /// appear under that name.
        /// </summary>
        public static readonly Logger Log = LogManager.GetLogger("Client");

        #endregion Public Fields

        #region Public Properties

        /// <summary>
        /// Null before the first Create and after Disconnect or a fault; the wrappers dereference
        /// it without a null check, so a null here becomes their catch-branch result.
        /// </summary>
        public static ICore Channel { get; set; }

        /// <summary>
        /// Replaced on every Create, so each new channel gets a fresh ServiceCallback instance to
        /// receive service callbacks.
        /// </summary>
        public static InstanceContext Context { get; set; }

        /// <summary>
        /// Aborted and replaced on each successful Create; Disconnect leaves it alone.
        /// </summary>
        public static DuplexChannelFactory<ICore> ChannelFactory { get; set; }

        /// <summary>
        /// Written only at the end of a successful Create, so a failed Create keeps the last good
        /// address for the empty-string reuse path.
        /// </summary>
        public static string HostUri { get; set; }

        /// <summary>
        /// Written only after Login and SubscribeClient both succeed; Login reads it back when
        /// given an empty username.
        /// </summary>
        public static string HostUsername { get; set; }

        /// <summary>
        /// Same rule as HostUsername: set only on a fully successful login and reused when Login
        /// gets an empty password.
        /// </summary>
        public static string HostPassword { get; set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Returns true once the factory and channel exist and false after logging any exception.
        /// CreateChannel does not contact the host, so an unreachable server shows up at the first
        /// service call, normally Login. A null uri, or an empty one before any HostUri is saved,
        /// makes new Uri throw, and Create returns false.
        /// </summary>
        public static bool Create(string uri)
        {
            try
            {
                // empty string, reuse the previously used host uri
                if (uri == string.Empty)
                    uri = HostUri;

                // Context is assigned just below, before the Uri is parsed, so a bad uri still
                // replaces Context but leaves the previous factory and channel in place.
                Log.Trace("Creating client using {0}", uri);

                // create our instance context to pass to the service
                Context = new InstanceContext(new ServiceCallback());

                // create our net tcp binding & allow full transfer size of objects
                NetTcpBinding binding
                    = new NetTcpBinding(SecurityMode.Transport, false)
                    {
                        CloseTimeout = new TimeSpan(0, 1, 0),
                        OpenTimeout = new TimeSpan(0, 1, 0),
                        ReceiveTimeout = new TimeSpan(0, 1, 0),
                        SendTimeout = new TimeSpan(0, 1, 0),
                        TransactionFlow = false,
                        TransferMode = TransferMode.Buffered,
                        TransactionProtocol = System.ServiceModel.TransactionProtocol.OleTransactions,
                        HostNameComparisonMode = HostNameComparisonMode.StrongWildcard,
                        ListenBacklog = 10,
                        MaxBufferPoolSize = int.MaxValue,
                        MaxBufferSize = int.MaxValue,
                        MaxConnections = 10,
                        MaxReceivedMessageSize = int.MaxValue
                    };

                //create our endpoint address & identity
                EndpointIdentity endpointIdentity
                    = EndpointIdentity.CreateDnsIdentity("VxConnect");

                // Under Transport security, the DNS identity "VxConnect" is what the client
                // expects the server's certificate to identify as when the connection opens; a
                // mismatch fails that first call, not this constructor.
                EndpointAddress endpointAddress
                    = new EndpointAddress(new Uri(uri),
                        endpointIdentity);

                // create our channel factory and channel for WCF communication, releasing the
                // previous factory and its channel (Mono's factory Abort leaves the channel open)
                (Channel as ICommunicationObject)?.Abort();
                // The old channel is aborted first, then its factory, and only then is the
                // replacement built, so the old and new connections never run together in these
                // properties.
                ChannelFactory?.Abort();
                // The binding keeps a one-minute limit for open, close, send and receive, and
                // int.MaxValue for message and buffer sizes, so large account lists are not
                // rejected for their size.
                ChannelFactory = new DuplexChannelFactory<ICore>(Context, binding, endpointAddress);
                Channel = ChannelFactory.CreateChannel(Context);

                // Saved only after the channel exists, so HandleDisconnect's Create(HostUri)
                // always retries the last address that built a channel.
                HostUri = uri;

                return true;
            }
            catch (Exception ex)
            {
                // Any exception from the steps above is logged and Create falls through to return
                // false.
                Log.Error(ex);
            }

            return false;
        }

        /// <summary>
        /// Log into server via service channel
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static ValidationResponses Login(string username, string password)
        {
            // empty strings are used by client to signal we want to use the credentials
            // previously entered for reconnecting to the server
            if (username == string.Empty)
                username = HostUsername;

            // Username and password are replaced separately, so a caller may pass a new username
            // and still reuse the saved password.
            if (password == string.Empty)
                password = HostPassword;

            try
            {
                Log.Info("Logging in to service as {0}", username);
                // With a null Channel this throws NullReferenceException, and the catch below
                // turns it into Unknown.
                ValidationResponses validation = Channel.Login(username, password);
                // Any result other than Success is returned as is: no fault handler, no
                // subscription, and the saved credentials stay unchanged.
                if (validation != ValidationResponses.Success)
                    return validation;

                ICommunicationObject channel = Channel as ICommunicationObject;
                // The handler is attached to the current channel object, which Create replaces, so
                // each reconnect hooks the new channel.
                if (channel != null)
                    channel.Faulted += Channel_Faulted;

                // If this throws, the catch returns Unknown even though Login succeeded, and the
                // credentials are not saved.
                Channel.SubscribeClient();

                // save username & password for reconnecting
                HostUsername = username;
                HostPassword = password;
                return validation;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                // Unknown marks a transport or other exception, as opposed to a refusal returned
                // by the service.
                return ValidationResponses.Unknown;
            }
        }

        /// <summary>
        /// Logout of server via service channel
        /// </summary>
        public static void Disconnect()
        {
            Log.Trace("Disconnecting Client");

            // Only the channel is shut down here; ChannelFactory and Context stay until the next
            // Create aborts or replaces them.
            if (Channel != null)
            {
                ICommunicationObject channel = (ICommunicationObject)Channel;
                // Close on a faulted communication object throws, so a faulted channel goes
                // straight to Abort.
                if (channel.State == CommunicationState.Faulted)
                    channel.Abort();
                else
                {
                    // Mono's net.tcp Close() waits out CloseTimeout and then throws, so a close
                    // that does not finish at once falls back to Abort.
                    try { channel.Close(TimeSpan.FromSeconds(1)); }
                    catch (Exception) { channel.Abort(); }
                }
            }

            // Cleared even if Close or Abort took another path, so later wrapper calls fail into
            // their catch blocks instead of using a closed channel.
            Channel = null;
        }
                
        /// <summary>
        /// Runs on a WCF thread, not the UI thread. Channel is cleared first so wrapper calls made
        /// meanwhile fail at once, and BeginInvoke queues the reconnect on the main form's thread
        /// without waiting.
        /// </summary>
        public static void Channel_Faulted(object sender, EventArgs e)
        {
            Channel = null;
            // Disconnect no longer sees the faulted channel, so it is aborted here.
            ((ICommunicationObject)sender).Abort();
            Log.Error("Channel faulted");
            Global.MainForm.BeginInvoke(new MethodInvoker(HandleDisconnect));
        }

        /// <summary>
        /// Runs on the UI thread and blocks it until the loop ends. Each pass makes one automatic
        /// attempt and, if that fails, shows a modal prompt that can lead to one more attempt. For
        /// example, Fail, then Retry, then Fail again starts a new pass with another automatic
        /// attempt. Create's return value is ignored: if Create fails, Channel is still null from
        /// Disconnect, so Login returns Unknown and the user is prompted.
        /// </summary>
        private static void HandleDisconnect()
        {
            ValidationResponses loginResult = ValidationResponses.Fail;
            while (loginResult != ValidationResponses.Success)
            {
                try
                {
                    Log.Trace("Disconnected, attempting to reconnect");
                    Disconnect();
                    Create(HostUri);
                    // Empty strings make Login reuse HostUsername and HostPassword from the last
                    // successful login.
                    loginResult = Login(string.Empty, string.Empty);
                    if (loginResult != ValidationResponses.Success)
                    {
                        Log.Trace("Unable to reconnect, prompting user");
                        DialogResult dialogResult;
                        using (PromptForm prompt = new PromptForm("Connection Lost", "The connection to the VxConnect service has been lost.", true, "Exit", "Retry", false))
                            dialogResult = prompt.ShowDialog(Global.MainForm);

                        // OK is handled as Retry; any other dialog result, including closing the
                        // dialog, is handled as Exit.
                        if (dialogResult == DialogResult.OK)
                        {
                            Log.Trace("Retrying connection based on user input");
                            Disconnect();
                            Create(HostUri);
                            loginResult = Login(string.Empty, string.Empty);
                        }
                        else
                        {
                            Log.Trace("Exiting based on user input");
                            Global.MainForm.LogOut();
                            // Success is used here only to end the loop after logging out; no
                            // login happened.
                            loginResult = ValidationResponses.Success;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception thrown anywhere in a pass, including by the prompt, is logged
                    // and the loop starts another pass straight away without prompting.
                    Log.Error(ex);
                }
            }
        }

        #endregion Public Methods


        #region Service Callback Handler

        /// <summary>
        /// With UseSynchronizationContext false, callbacks run on WCF threads and are not posted to
        /// the UI thread, so a callback can arrive while the UI thread is blocked on a synchronous
        /// service call.
        /// </summary>
        [CallbackBehavior(UseSynchronizationContext = false)]
        public class ServiceCallback : ICallback
        {
            #region ICallback Implementation
            
            public void StreamStatusCallback(StatusCodes code, string endpoint, DateTime? expireTime)
            {
                try
                {
                    // Any exception thrown while updating the stream control is caught below, so
                    // it does not return to the service's callback call.
                    Global.StreamCtrl.UpdateStreamStatus(code, endpoint, expireTime);
                }
                catch(Exception e)
                {
                    // Only the message is logged, through MainWindow's logger rather than
                    // Client.Log, so the stack trace is lost.
                    MainWindow.Log.Error("Error Updating Stream Status: " + e.Message);
                }
            }
            #endregion ICallback Implementation
        }

        #endregion Service Callback Handler


        #region Service Call Wrappers

        #region Service: Session Functionality

        /// <summary>
        /// Each object-returning wrapper turns any exception, including a null or faulted Channel,
        /// into null, so a null result cannot tell "not found" from a failed call.
        /// </summary>
        public static AccountInfo AddAccount(AccountInfo accountInfo)
        {
            try { return Channel.AddAccount(accountInfo); }
            catch (Exception) { return null; }
        }

        public static PluginInfo AddPlugin(PluginInfo pluginInfo)
        {
            try { return Channel.AddPlugin(pluginInfo); }
            catch (Exception) { return null; }
        }

        public static AccountInfo AddStream(string accountId, StreamInfo streamInfo, bool sendUpdates = true)
        {
            try { return Channel.AddStream(accountId, streamInfo, sendUpdates); }
            catch (Exception) { return null; }
        }

        public static AccountInfo AddStreams(string accountId, List<StreamInfo> streamInfo)
        {
            try { return Channel.AddStreams(accountId, streamInfo); }
            catch (Exception) { return null; }
        }

        public static AccountInfo AddUser(string accountId, UserInfo userInfo, bool sendUpdates = true)
        {
            try { return Channel.AddUser(accountId, userInfo, sendUpdates); }
            catch (Exception) { return null; }
        }

		public static AccountInfo AddUsers(string accountId, List<UserInfo> userInfo)
        {
            try { return Channel.AddUsers(accountId, userInfo); }
            catch (Exception) { return null; }
        }

		public static VxSystem AddVxSystem(VxSystem vxSystem)
		{
			try { return Channel.AddVxSystem(vxSystem); }
			catch (Exception) { return null; }
		}

		/// <summary>
		/// The bool wrappers return false on any exception, the same value the service returns when
		/// it refuses.
		/// </summary>
		public static bool DeleteAccount(AccountInfo accountInfo)
        {
            try { return Channel.DeleteAccount(accountInfo); }
            catch (Exception) { return false; }
        }

        public static bool DeleteStream(string accountId, string streamId)
        {
            try { return Channel.DeleteStream(accountId, streamId); }
            catch (Exception) { return false; }
        }

        public static bool DeleteUser(string accountId, string userId, bool sendUpdates = true)
        {
            try { return Channel.DeleteUser(accountId, userId, sendUpdates); }
            catch (Exception) { return false; }
        }

		public static bool DeleteUsers(string accountId, List<UserInfo> userInfo)
		{
			try { return Channel.DeleteUsers(accountId, userInfo); }
			catch (Exception) { return false; }
		}

		public static bool DeleteVxSystem(string vxSystemId)
		{
			try { return Channel.DeleteVxSystem(vxSystemId); }
			catch (Exception) { return false; }
		}

		public static AccountInfo EditAccount(AccountInfo accountInfo)
        {
            try { return Channel.EditAccount(accountInfo); }
            catch (Exception) { return null; }
        }

        public static PluginInfo EditPlugin(PluginInfo pluginInfo)
        {
            try { return Channel.EditPlugin(pluginInfo); }
            catch (Exception) { return null; }
        }

        public static AccountInfo EditStream(string accountId, StreamInfo newStreamInfo, bool sendUpdates = true)
        {
            try { return Channel.EditStream(accountId, newStreamInfo, sendUpdates); }
            catch (Exception) { return null; }
        }

        public static AccountInfo EditStreams(string accountId, List<StreamInfo> newStreamInfo)
        {
            try { return Channel.EditStreams(accountId, newStreamInfo); }
            catch (Exception) { return null; }
        }

        public static AccountInfo EditUser(string accountId, UserInfo newUserInfo, bool sendUpdates = true)
        {
            try { return Channel.EditUser(accountId, newUserInfo, sendUpdates); }
            catch (Exception) { return null; }
        }

		public static AccountInfo EditUsers(string accountId, List<UserInfo> newUserInfo)
		{
			try { return (Channel.EditUsers(accountId, newUserInfo)); }
			catch (Exception) { return null; }
		}

		public static VxSystem EditVxSystem(VxSystem vxSystem)
		{
			try { return Channel.EditVxSystem(vxSystem); }
			catch (Exception) { return null; }
		}

		public static AccountInfo GetAccount(string id)
        {
            try { return Channel.GetAccount(id); }
            catch (Exception) { return null; }
        }

        /// <summary>
        /// Returns a list of all accounts and their streams
        /// </summary>
        /// <returns></returns>
        public static List<AccountInfo> GetAccounts()
        {
            // Null here means the call failed, not that there are no accounts.
            try { return Channel.GetAccounts(); }
            catch (Exception) { return null; }
        }

        public static ServerConfig GetConfig()
        {
            try { return Channel.GetConfig(); }
            catch (Exception) { return null; }
        }

        public static DataSources GetDataSources()
        {
            try { return Channel.GetDataSources(); }
            catch (Exception) { return null; }
        }

        public static NetworkInfo GetNetworkInfo()
        {
            try { return Channel.GetNetworkInfo(); }
            catch (Exception) { return null; }
        }

        public static PluginInfo GetPlugin(string id)
        {
            try { return Channel.GetPlugin(id); }
            catch (Exception) { return null; }
        }

        public static List<PluginInfo> GetPlugins()
        {
            try { return Channel.GetPlugins(); }
            catch (Exception) { return null; }
        }

        public static StreamInfo GetStream(string endpoint)
        {
            try { return Channel.GetStream(endpoint); }
            catch (Exception) { return null; }
        }

        /// <summary>
        /// Returns a list of all streams for specified accountId
        /// </summary>
        /// <param name="accountId"></param>
        /// <returns></returns>
        public static List<StreamInfo> GetStreams(string accountId)
        {
            try { return Channel.GetStreams(accountId); }
            catch (Exception) { return null; }
        }

        /// <summary>
        /// Returns a list of all users for the specified accountId
        /// </summary>
        /// <param name="accountId"></param>
        /// <returns></returns>
        public static List<UserInfo> GetUsers(string accountId)
        {
            try { return Channel.GetUsers(accountId); }
            catch (Exception) { return null; }
        }

        /// <summary>
        /// refresh is passed on unchanged; what it changes on the service side is decided by the
        /// service.
        /// </summary>
        public static List<VxSystem> GetVxSystems(bool refresh = false)
        {
            try { return Channel.GetVxSystems(refresh); }
            catch (Exception) { return null; }
        }

        public static ServerConfig SetConfig(ServerConfig newConfig)
        {
            try { return Channel.SetConfig(newConfig); }
            catch (Exception) { return null; }
        }

        /// <summary>
        /// Exceptions are dropped without logging, so the caller cannot learn whether the level was
        /// changed.
        /// </summary>
        public static void SetLogLevel(LogLevels logLevel, string namePattern)
        {
            try { Channel.SetLogLevel(logLevel, namePattern); }
			catch (Exception) { }
        }

        public static string StreamServerEndpoint()
        {
            try { return Channel.StreamServerEndpoint(); }
            catch (Exception) { return null; }
        }
        
        /// <summary>
        /// This wrapper logs its exception, unlike the others; Login calls Channel.SubscribeClient
        /// directly and does not use it.
        /// </summary>
        public static void SubscribeClient()
        {
            try { Channel.SubscribeClient(); }
            catch (Exception ex) { Log.Error(ex); }
        }

        #endregion Service: Session Functionality

        #endregion Service Call Wrappers
    }
}
