/*
 * WCF duplex service contract for the server. Clients call ICore to log in, to read and change the
 * server config, and to manage accounts with their users and streams, plugins and VxSystem
 * entries. They also read network, data source and stream server endpoint info through it, while
 * the service pushes stream status back through ICallback. A client reaches it through a channel
 * built with an object that implements ICallback.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using VxConnect.Config;

namespace VxConnect.Framework
{
    /// <summary>
    /// The client implements this and the server calls it. Because it is one-way, the server does
    /// not wait for the client to handle it. expireTime is nullable, so a status can be sent with
    /// no time.
    /// </summary>
    [ServiceContract]
    public interface ICallback
    {
        [OperationContract(IsOneWay = true)]
        void StreamStatusCallback(StatusCodes code, string endpoint, DateTime? expireTime);
    }

    /// <summary>
    /// CallbackContract ties ICallback to this contract, so it needs a binding that supports
    /// duplex, such as NetTcpBinding or WSDualHttpBinding.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(ICallback))]
    public interface ICore
    {
        #region Account methods

        [OperationContract]
        Helpers.ValidationResponses Login(string username, string password);

        /// <summary>
        /// One-way: the call returns at once without a reply, so a failure in the service is not
        /// reported back through it.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SubscribeClient();

        [OperationContract]
        VxConnect.Config.ServerConfig GetConfig();

        [OperationContract]
        VxConnect.Config.ServerConfig SetConfig(VxConnect.Config.ServerConfig newConfig);

        [OperationContract]
        VxConnect.Config.AccountInfo GetAccount(string id);

        [OperationContract]
        System.Collections.Generic.List<VxConnect.Config.AccountInfo> GetAccounts();

        [OperationContract]
        VxConnect.Config.NetworkInfo GetNetworkInfo();

        [OperationContract]
        VxConnect.Config.AccountInfo AddAccount(VxConnect.Config.AccountInfo accountInfo);

        [OperationContract]
        VxConnect.Config.AccountInfo EditAccount(VxConnect.Config.AccountInfo accountInfo);

        [OperationContract]
        bool DeleteAccount(VxConnect.Config.AccountInfo accountInfo);

        /// <summary>
        /// sendUpdates defaults to true only for callers compiled against this interface. WCF
        /// metadata carries no default values, so a generated proxy makes the parameter required.
        /// </summary>
        [OperationContract]
        VxConnect.Config.AccountInfo AddUser(string accountId,
            VxConnect.Config.UserInfo userInfo, bool sendUpdates = true);

        [OperationContract]
        VxConnect.Config.AccountInfo EditUser(string accountId,
            VxConnect.Config.UserInfo newUserInfo, bool sendUpdates = true);

        [OperationContract]
        bool DeleteUser(string accountId, string userId, bool sendUpdates = true);

        [OperationContract]
        VxConnect.Config.AccountInfo AddUsers(string accountId,
            System.Collections.Generic.List<VxConnect.Config.UserInfo> userInfo);

        [OperationContract]
        VxConnect.Config.AccountInfo EditUsers(string accountId,
            System.Collections.Generic.List<VxConnect.Config.UserInfo> newUserInfo);

        /// <summary>
        /// DeleteUsers takes full UserInfo objects, while DeleteUser takes only a user id.
        /// </summary>
        [OperationContract]
        bool DeleteUsers(string accountId,
            System.Collections.Generic.List<VxConnect.Config.UserInfo> userInfo);

        [OperationContract]
        VxConnect.Config.AccountInfo AddStream(string accountId,
            VxConnect.Config.StreamInfo streamInfo, bool sendUpdates = true);

        [OperationContract]
        VxConnect.Config.AccountInfo EditStream(string accountId,
            VxConnect.Config.StreamInfo newStreamInfo, bool sendUpdates = true);

        /// <summary>
        /// Unlike AddStream and EditStream, DeleteStream takes no sendUpdates flag, and it takes
        /// the stream by id rather than as a StreamInfo.
        /// </summary>
        [OperationContract]
        bool DeleteStream(string accountId, string streamId);

        [OperationContract]
        VxConnect.Config.AccountInfo AddStreams(string accountId,
            System.Collections.Generic.List<VxConnect.Config.StreamInfo> streamInfo);

        [OperationContract]
        VxConnect.Config.AccountInfo EditStreams(string accountId,
            System.Collections.Generic.List<VxConnect.Config.StreamInfo> newStreamInfo);

        [OperationContract]
        VxConnect.Config.StreamInfo GetStream(string endpoint);

        [OperationContract]
        System.Collections.Generic.List<VxConnect.Config.UserInfo> GetUsers(string accountId);

        [OperationContract]
        System.Collections.Generic.List<VxConnect.Config.StreamInfo> GetStreams(string accountId);

        #endregion

        #region Plugin methods

        [OperationContract]
        VxConnect.Config.PluginInfo GetPlugin(string id);

        [OperationContract]
        System.Collections.Generic.List<VxConnect.Config.PluginInfo> GetPlugins();

        [OperationContract]
        VxConnect.Config.PluginInfo AddPlugin(VxConnect.Config.PluginInfo pluginInfo);

        [OperationContract]
        VxConnect.Config.PluginInfo EditPlugin(VxConnect.Config.PluginInfo pluginInfo);

        #endregion

        #region VxSystem methods

        [OperationContract]
        System.Collections.Generic.List<VxConnect.Config.VxSystem> GetVxSystems(bool refresh);

        [OperationContract]
        VxConnect.Config.VxSystem AddVxSystem(VxConnect.Config.VxSystem vxSystem);

        [OperationContract]
        VxConnect.Config.VxSystem EditVxSystem(VxConnect.Config.VxSystem vxSystem);

        [OperationContract]
        bool DeleteVxSystem(string vxSystemId);

        [OperationContract]
        void SetLogLevel(VxConnect.Config.LogLevels logLevel, string namePattern);

        [OperationContract]
        string StreamServerEndpoint();

        [OperationContract]
        VxConnect.Config.DataSources GetDataSources();

        #endregion
    }
}
