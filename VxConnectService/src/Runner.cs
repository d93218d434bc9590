namespace VxConnect.Service
{
    using System;
    using System.ComponentModel;
    using System.Configuration.Install;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.ServiceModel.Description;
    using System.ServiceProcess;
    using System.Threading.Tasks;

    using NLog;

    using VxConnect.Config;
    using VxConnect.Framework;

    /// <inheritdoc />
    /// <summary>
    /// Class Runner.
    /// Implements the <see cref="ServiceBase" />
    /// </summary>
    /// <seealso cref="ServiceBase" />
    public class Runner : ServiceBase
    {
        #region Static Fields

        /// <summary>
        /// The log
        /// </summary>
        private static readonly Logger Log = LogManager.GetLogger("Service.Runner");

        /// <summary>
        /// The components
        /// </summary>
        private IContainer components;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Runner" /> class.
        /// </summary>
        public Runner()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Methods

        /// <inheritdoc />
        /// <summary>
        /// Called when the service defined by a <see cref="T:System.ServiceProcess.ServiceBase" /> derived class is
        /// started.
        /// </summary>
        /// <param name="args">An array of strings that the service should use when starting.</param>
        protected override void OnStart(string[] args)
        {
            // Close any previous service host instance
            Framework.Core.Instance.Host?.Close();

            try
            {
                var config = Framework.Helpers.ReadServerConfig();
                Framework.Core.Instance.SetLogLevel(config.LoggingLevel, "*.*");
                Framework.Core.Instance.SetLogLevel(config.StreamLoggingLevel, "StreamServer");

                if (config.VxSdkLoggingLevel != LogLevels.NoChange)
                {
                    Framework.Core.Instance.SetLogLevel(config.VxSdkLoggingLevel, "VxSdk");
                }

                Log.Info($"Initializing VxConnect service (v.{Framework.Helpers.GetVersion()})");

                var address = System.Net.IPAddress.Parse("0.0.0.0");
                if (!string.IsNullOrEmpty(config?.MacAddress) && config.MacAddress != "localhost")
                {
                    address = Framework.Helpers.GetIpAddress(config.MacAddress);
                }

                // Make sure they are setup correctly
                if (config != null && config.Port <= 0)
                {
                    config.Port = 8523;
                }

                if (config != null)
                {
                    config.MacAddress =
                        address.ToString() == "0.0.0.0"
                            ? "localhost"
                            : Framework.Helpers.GetMacAddress(address.ToString());

                    Framework.Helpers.WriteServerConfig(config);

                    // Create new service host
                    var baseAddr = $"net.tcp://{(address.ToString() == "0.0.0.0" ? "localhost" : address.ToString())}:{config.Port}/VxConnect";
                    var baseAddress = new Uri(baseAddr);
                    Log.Debug("Creating service host: " + baseAddr);
                    Framework.Core.Instance.Host = new ServiceHost(Framework.Core.Instance, baseAddress);

                    var binding = new NetTcpBinding(SecurityMode.Transport)
                                      {
                                          CloseTimeout = new TimeSpan(0, 1, 0),
                                          OpenTimeout = new TimeSpan(0, 1, 0),
                                          ReceiveTimeout = new TimeSpan(24, 0, 0),
                                          SendTimeout = new TimeSpan(0, 1, 0),
                                          TransactionFlow = false,
                                          TransferMode = TransferMode.Buffered,
                                          TransactionProtocol = TransactionProtocol.OleTransactions,
                                          HostNameComparisonMode = HostNameComparisonMode.StrongWildcard,
                                          ListenBacklog = 10,
                                          MaxBufferPoolSize = int.MaxValue,
                                          MaxBufferSize = int.MaxValue,
                                          MaxConnections = 10,
                                          MaxReceivedMessageSize = int.MaxValue
                                      };

                    var endpoint = Framework.Core.Instance.Host.AddServiceEndpoint(
                        typeof(ICore),
                        binding,
                        string.Empty);

                    endpoint.Address = new EndpointAddress(
                        baseAddress,
                        EndpointIdentity.CreateDnsIdentity("VxConnect"));

                    var smb = new ServiceMetadataBehavior { HttpGetEnabled = false, HttpsGetEnabled = false };
                    smb.MetadataExporter.ExportEndpoint(
                        new ServiceMetadataEndpoint(new EndpointAddress(baseAddr + "/mex")));

                    Framework.Core.Instance.Host.Description.Behaviors.Add(smb);
                }

                // Open host
                Log.Debug("Opening service host");
                Framework.Core.Instance.Host?.Open();
            }
            catch (Exception exception)
            {
                Log.Error(exception);
            }

            // Start media streaming server
            try
            {
                Log.Debug("Starting stream server");
                Framework.Core.Instance.Media.Start();
            }
            catch (Exception exception)
            {
                Log.Error(exception);
            }

            // cache systems
            try
            {
                Log.Debug("Caching Vx Systems");
                Framework.Core.Instance.GetSystems();

                Log.Info("Loading Plugins");
                Framework.Core.Instance.LoadPlugins();
            }
            catch (Exception exception)
            {
                Log.Error(exception);
            }

            Log.Info("VxConnect service Initialized");
        }

        /// <inheritdoc />
        /// <summary>
        /// When implemented in a derived class, executes when a Stop command is sent to the service by the Service Control Manager (SCM). Specifies actions to take when a service stops running.
        /// </summary>
        protected override void OnStop()
        {
            // stop stream server
            Log.Info("Stopping stream server");
            Framework.Core.Instance.Media.Stop();

            if (Framework.Core.Instance.Host == null)
            {
                return;
            }

            // close host
            Log.Info("Closing service host");
            Framework.Core.Instance.Host.Close();
            Framework.Core.Instance.Host = null;
        }

        /// <summary>
        /// Call from UI debugger to invoke OnStart
        /// </summary>
        public void OnDebugStart()
        {
            Task.Run(() => this.OnStart(null));
        }

        /// <summary>
        /// Call from UI debugger to invoke OnStop.
        /// Need to close down an error state and allow restart without relaunching application
        /// </summary>
        public void OnDebugStop()
        {
            Task.Run(() => this.OnStop()).Wait();
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ServiceName = "VxConnect Service";
        }

        #endregion
    }
}
