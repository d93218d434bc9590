/*
 * Runs an SNMP agent for one PTZ camera stream, built on SharpSnmpLib. The Device constructor
 * looks up the stream's PTZ controller, system and host device and stores them in static
 * properties. It then calls StartEngine, which builds an ObjectStore of nested scalar and table
 * objects and binds an SnmpEngine listener to the configured address and port. The nested objects
 * copy those static values when they are constructed, so the store can only be built after the
 * constructor has filled them. GETs on limit, position, alarm and relay objects query the
 * controller or device live, and SETs on the position and preset objects decode byte commands into
 * controller moves. CreatePrivacyProvider turns plugin settings into SNMPv3 authentication and
 * privacy for both the user registry and SendTrap.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using VxConnect.Config;
using VxConnect.Framework;
using Ntcip;
using Lextm.SharpSnmpLib;
using Lextm.SharpSnmpLib.Messaging;
using Lextm.SharpSnmpLib.Security;
using Lextm.SharpSnmpLib.Pipeline;

namespace Ntcip
{
    /// <summary>
    /// Each instance owns its engine, address and port, but the controller, stream, system and
    /// device are static and shared by all instances. A later constructor replaces them for objects
    /// built after it, while objects already in a store keep the references they copied.
    /// </summary>
    public class Device
    {
        #region PTZ Control && Settings
        /// <summary>
        /// Stays null when the constructor returns before StartEngine, or when CreateStoreObjects
        /// fails; StopEngine and StartListeners depend on this.
        /// </summary>
        private SnmpEngine _engine;

        /// <summary>
        /// UDP port handed to IPEndPoint in StartListeners; it is set once in the constructor and
        /// not range-checked here.
        /// </summary>
        private int Port { get; }
        private string IpAddress { get; }
        /// <summary>
        /// Copied into a readonly field by every limit, position and preset object at construction,
        /// so it must be set before CreateStoreObjects runs.
        /// </summary>
        private static PtzControl PTZControl { get; set; }
        /// <summary>
        /// Assigned by every constructor before any early return, so it changes even for a stream
        /// that never gets an engine; AlarmStatus copies it.
        /// </summary>
        private static StreamInfo Stream { get; set; }
        /// <summary>
        /// Found by the stream's SystemId and used only to reach VxDevice.
        /// </summary>
        private static CPPCli.VXSystem VxSystem { get; set; }
        /// <summary>
        /// Supplies model, version, serial, alarm inputs and relay outputs to the status and GPIO
        /// objects, all read while those objects are being constructed.
        /// </summary>
        private static CPPCli.Device VxDevice { get; set; }
        #endregion


        /// <summary>
        /// Resolves the dependencies one by one and starts the engine only if every lookup
        /// succeeds. Any missing piece leaves the instance without an engine, and the failure is
        /// not reported to the caller.
        /// </summary>
        public Device(string ip, int port, StreamInfo stream)
        {
            this.IpAddress = ip;
            this.Port = port;
            Device.Stream = stream;

            // Streams that are not PTZ, or that have no PTZ URI, get no SNMP agent at all.
            if (!stream.Source.IsPtz || string.IsNullOrEmpty(stream.Source.PtzUri))
                return;

            // This lookup supplies the username and password for the PTZ controller; it uses the
            // same SystemId that the Core lookup below uses.
            var system = Plugin.SystemList.FirstOrDefault(sys => sys.Id == Device.Stream.Source.SystemId);
            if (system == null)
                return;
            var streamUriSegments = new Uri(Device.Stream.Uri).Segments;
            string serverhost = streamUriSegments[1];
            string remotedevice = streamUriSegments.Last();
            // If the stream URI has only the root segment, indexing [1] above throws before this
            // try, so only PtzControl construction errors are caught and logged.
            try
            {
                Device.PTZControl = new PtzControl(serverhost + remotedevice, system.Username, system.Password, false);
            }
            catch (Exception ex) { Plugin.Log.Error(ex); return; }

            if (Device.PTZControl == null)
                return;

            // A second lookup by the same SystemId, this time in the core system list, because the
            // device list comes from this object.
            Device.VxSystem = Core.Instance.Systems.FirstOrDefault(sys => sys.Id == Device.Stream.Source.SystemId);
            if (Device.VxSystem == null)
                return;

            // The device is matched on the stream source's HostDeviceId, not on the stream itself.
            Device.VxDevice = Device.VxSystem?.GetDevices().FirstOrDefault(dev => dev.Id == Device.Stream.Source.HostDeviceId);
            if (Device.VxDevice == null)
                return;

            // Must stay last: the nested objects built inside StartEngine read PTZControl, Stream
            // and VxDevice in their initializers.
            StartEngine();
        }
        /// <summary>
        /// Builds the store, users, handler table and membership rules, creates the engine, and
        /// binds it. If the store cannot be built it returns with _engine still null.
        /// </summary>
        private void StartEngine()
        {
            // Null means some object constructor threw; the error has already been logged inside
            // CreateStoreObjects.
            ObjectStore store = CreateStoreObjects();
            if (store == null)
                return;
            //Base User Registry
            UserRegistry users = new UserRegistry();
            // A v3 user is added only when a user name is configured; otherwise the registry stays
            // empty.
            if (!string.IsNullOrEmpty(Plugin.Instance.SnmpUser))
                users.Add(new OctetString(Plugin.Instance.SnmpUser), CreatePrivacyProvider());

            // Maps each protocol version and PDU type to a handler. v1 uses its own GET, SET and
            // GETNEXT handlers, and GETBULK is listed only for v2 and v3.
            var factory = new MessageHandlerFactory(new[]
            {
                new HandlerMapping("v1", "GET", new GetV1MessageHandler()),
                new HandlerMapping("v2,v3", "GET", new GetMessageHandler()),
                new HandlerMapping("v1", "SET", new SetV1MessageHandler()),
                new HandlerMapping("v2,v3", "SET", new SetMessageHandler()),
                new HandlerMapping("v1", "GETNEXT", new GetNextV1MessageHandler()),
                new HandlerMapping("v2,v3", "GETNEXT", new GetNextMessageHandler()),
                new HandlerMapping("v2,v3", "GETBULK", new GetBulkMessageHandler())
            });

            // v1 and v2c requests are checked against the read community CommString and the
            // read-write community RwCommString; v3 requests go to the v3 provider.
            var membershipProvider = new ComposedMembershipProvider(new IMembershipProvider[]
            {
                    new Version1MembershipProvider(new OctetString(Plugin.Instance.CommString),
                        new OctetString(Plugin.Instance.RwCommString)),
                    new Version2MembershipProvider(new OctetString(Plugin.Instance.CommString),
                        new OctetString(Plugin.Instance.RwCommString)),
                    new Version3MembershipProvider()
            });

            // Plugin.Log becomes the logger the application factory passes to the pipeline.
            var appFactory = new SnmpApplicationFactory(Plugin.Log, store, membershipProvider, factory);
            // The listener receives the user registry so that v3 messages can be matched to the
            // configured user and privacy provider.
            _engine = new SnmpEngine(appFactory, new Listener { Users = users }, new EngineGroup());
            _engine.ExceptionRaised += EngineOnExceptionRaised;
            // Binding and starting happen in StartListeners, which also attaches the logging
            // handlers.
            this.StartListeners();
        }
        /// <summary>
        /// Stops and releases the engine. It returns at once if StartEngine never created one, and
        /// only stops and clears bindings when the engine is running.
        /// </summary>
        public void StopEngine()
        {
            if (_engine == null)
                return;

            if (_engine.Active)
            {
                _engine.Stop();
                // Bindings are cleared after Stop so the listener no longer holds the endpoint
                // before Dispose.
                _engine.Listener.ClearBindings();
            }
            // _engine is not reset to null, so the instance cannot be restarted through
            // StartListeners afterwards.
            _engine.Dispose();
        }
        /// <summary>
        /// Behaves as a toggle: a running engine is stopped, and an idle one is bound to a single
        /// endpoint and started.
        /// </summary>
        private void StartListeners()
        {
            if (_engine.Active)
            {
                // Returns straight after stopping, so a call on a running engine never rebinds or
                // restarts it.
                StopListeners();
                return;
            }

            try
            {
                // Clearing first ensures the engine listens on exactly one endpoint even if
                // bindings were left over.
                _engine.Listener.ClearBindings();
                var endPoint = (this.IpAddress == "0.0.0.0") ? new IPEndPoint(IPAddress.Any, this.Port) : new IPEndPoint(IPAddress.Parse(this.IpAddress), this.Port);
                _engine.Listener.AddBinding(endPoint);

                // The current worker minimum is read only to satisfy the out parameter; the I/O
                // minimum is written back unchanged while the worker minimum becomes 2.
                ThreadPool.GetMinThreads(out var wt, out var io);
                ThreadPool.SetMinThreads(2, io);
                _engine.Start();
                // The handlers are attached after Start, so messages or errors arriving during
                // startup are not logged by them.
                _engine.Listener.MessageReceived += ListenerOnMessageReceived;
                _engine.Listener.ExceptionRaised += ListenerOnExceptionRaised;
                // Engine exceptions now reach both EngineOnExceptionRaised and this handler, so
                // each one is written to the log under both prefixes.
                _engine.ExceptionRaised += ListenerOnExceptionRaised;
            }
            catch (PortInUseException ex)
            {
                // Only PortInUseException is handled; the engine stays inactive and later calls
                // find it not running.
                Plugin.Log.Error(ex);
            }
        }
        /// <summary>
        /// Stops the engine but leaves its bindings, so StartListeners clears them before binding
        /// again.
        /// </summary>
        private void StopListeners()
        {
            _engine.Stop();
        }
        /// <summary>
        /// Writes the exception's ToString, including its stack trace, under a "LISTENER ERROR"
        /// prefix.
        /// </summary>
        private static void ListenerOnExceptionRaised(object o, ExceptionRaisedEventArgs exceptionRaisedEventArgs)
        {
            Plugin.Log.Error("LISTENER ERROR: " + exceptionRaisedEventArgs.Exception);
        }
        private static void EngineOnExceptionRaised(object sender, ExceptionRaisedEventArgs exceptionRaisedEventArgs)
        {
            Plugin.Log.Error($"ENGINE ERROR: {exceptionRaisedEventArgs.Exception}");
        }
        /// <summary>
        /// Logs every received message at trace level, using the event args' ToString.
        /// </summary>
        private static void ListenerOnMessageReceived(object o, MessageReceivedEventArgs messageReceivedEventArgs)
        {
            Plugin.Log.Trace(messageReceivedEventArgs.ToString());
        }
        /// <summary>
        /// Sends the same variables twice to one endpoint, first as a community-based v2c trap and
        /// then as a v3 trap. The ip string must parse as an IP address literal.
        /// </summary>
        static void SendTrap(string ip, int port, System.Collections.Generic.IList<Variable> variables)
        {
            // The v2c trap uses TrapCommString as its community and a timestamp of 0.
            Messenger.SendTrapV2(0, VersionCode.V2, new IPEndPoint(IPAddress.Parse(ip), port), new OctetString(Plugin.Instance.TrapCommString),
                OidConstants.OidSnmpTrap, 0, variables);

            var manager = new OctetString(Plugin.Instance.SnmpUser);
            // The v3 trap is built with the configured user as the security name, a new privacy
            // provider from CreatePrivacyProvider, a fixed engine ID and engine boots and time of
            // 0.
            new TrapV2Message(
                VersionCode.V3,
                528732060,
                1905687779,
                manager,
                OidConstants.OidSnmpTrap,
                0,
                variables,
                CreatePrivacyProvider(),
                65536,
                new OctetString(ByteTool.Convert("80001F8880E9630000D61FF449")),
                0,
                0)
                .Send(new IPEndPoint(IPAddress.Parse(ip), port));
        }
        /// <summary>
        /// Returns null instead of throwing for text that is not an integer: "42" gives 42, while
        /// "abc", "" and null give null.
        /// </summary>
        public int? TryParseNullable(string val)
        {
            return int.TryParse(val, out int outValue) ? (int?)outValue : null;
        }
        /// <summary>
        /// Maps value linearly from [oldMin, oldMax] onto [newMin, newMax]. The division is integer
        /// division, so the fraction is dropped before the float. For example, ConvertRange(0, 100,
        /// 0, 10, 55) computes 55*10 = 550, then 550/100 = 5, plus 0, giving 5.
        /// </summary>
        public int ConvertRange(int oldMin, int oldMax, int newMin, int newMax, int value)
        {
            int rangeOld = oldMax - oldMin;
            // A zero-width source range would divide by zero, so every input then maps to newMin.
            if (rangeOld == 0)
                return newMin;

            int rangeNew = newMax - newMin;
            float val = ((value - oldMin) * rangeNew) / rangeOld + newMin;
            return (int)val;
        }
        /// <summary>
        /// Position SETs use this to check the decoded payload before indexing it. The exception
        /// names "value" so it matches the Data setter that called it.
        /// </summary>
        private static void RequireLength(byte[] data, int length)
        {
            if (data.Length < length)
                throw new ArgumentException("Invalid data length.", "value");
        }
        /// <summary>
        /// Registers every managed object. The standard position and limit classes are registered
        /// twice, once per OID set, followed by the status scalars and the GPIO tables. Any
        /// constructor exception, such as a null VxDevice, is logged and turns the whole store into
        /// null.
        /// </summary>
        private static ObjectStore CreateStoreObjects()
        {
            try
            {
                ObjectStore store = new ObjectStore();
                #region 2070-03a
                //Base Object Definitions //Base OIDs defined in the standard
                store.Add(new GlobalSetIdParameter(OidConstants.NtcipOidGlobalSetIdParameter));
                // Each OID gets its own instance, so writable state such as timeouts or the last
                // preset is kept separately for the two OID sets.
                store.Add(new GlobalMaxModules(OidConstants.NtcipOidGlobalMaxModules));
                store.Add(new ModuleNumber(OidConstants.NtcipOidModuleNumber));
                store.Add(new ModuleDeviceNode(OidConstants.NtcipOidModuleDeviceNode));
                store.Add(new ModuleMake(OidConstants.NtcipOidModuleMake));
                store.Add(new ModuleModel(OidConstants.NtcipOidModuleModel));
                store.Add(new ModuleVersion(OidConstants.NtcipOidModuleVersion));
                store.Add(new ModuleType(OidConstants.NtcipOidModuleType));
                store.Add(new RangeMaximumPreset(OidConstants.NtcipOidRangeMaximumPreset));
                store.Add(new RangePanLeftLimit(OidConstants.NtcipOidRangePanLeftLimit));
                store.Add(new RangePanRightLimit(OidConstants.NtcipOidRangePanRightLimit));
                store.Add(new RangePanHomePosition(OidConstants.NtcipOidRangePanHomePosition));
                store.Add(new RangeTrueNorthOffset(OidConstants.NtcipOidRangeTrueNorthOffset));
                store.Add(new RangeTiltUpLimit(OidConstants.NtcipOidRangeTiltUpLimit));
                store.Add(new RangeTiltDownLimit(OidConstants.NtcipOidRangeTiltDownLimit));
                store.Add(new RangeZoomLimit(OidConstants.NtcipOidRangeZoomLimit));
                store.Add(new RangeFocusLimit(OidConstants.NtcipOidRangeFocusLimit));
                store.Add(new RangeIrisLimit(OidConstants.NtcipOidRangeIrisLimit));
                store.Add(new RangeMinimumPanStepAngle(OidConstants.NtcipOidRangeMinimumPanStepAngle));
                store.Add(new RangeMinimumTiltStepAngle(OidConstants.NtcipOidRangeMinimumTiltStepAngle));
                store.Add(new TimeoutPan(OidConstants.NtcipOidTimeoutPan));
                store.Add(new TimeoutTilt(OidConstants.NtcipOidTimeoutTilt));
                store.Add(new TimeoutZoom(OidConstants.NtcipOidTimeoutZoom));
                store.Add(new TimeoutFocus(OidConstants.NtcipOidTimeoutFocus));
                store.Add(new TimeoutIris(OidConstants.NtcipOidTimeoutIris));
                store.Add(new PresetGotoPosition(OidConstants.NtcipOidPresetGotoPosition));
                store.Add(new PresetStorePosition(OidConstants.NtcipOidPresetStorePosition));
                store.Add(new PositionPan(OidConstants.NtcipOidPositionPan));
                store.Add(new PositionTilt(OidConstants.NtcipOidPositionTilt));
                store.Add(new PositionZoomLens(OidConstants.NtcipOidPositionZoomLens));
                store.Add(new PositionFocusLens(OidConstants.NtcipOidPositionFocusLens));
                store.Add(new PositionIrisLens(OidConstants.NtcipOidPositionIrisLens));
                store.Add(new SystemCameraFeatureControl(OidConstants.NtcipOidSystemCameraFeatureControl));
                store.Add(new SystemCameraFeatureStatus(OidConstants.NtcipOidSystemCameraFeatureStatus));
                store.Add(new SystemCameraEquipped(OidConstants.NtcipOidSystemCameraEquipped));
                store.Add(new SystemLensFeatureControl(OidConstants.NtcipOidSystemLensFeatureControl));
                store.Add(new SystemLensFeatureStatus(OidConstants.NtcipOidSystemLensFeatureStatus));
                store.Add(new SystemLensEquipped(OidConstants.NtcipOidSystemLensEquipped));
                store.Add(new AlarmStatus(OidConstants.NtcipOidAlarmStatus));
                store.Add(new InputStatus(OidConstants.NtcipOidInputStatus));
                store.Add(new OutputStatus(OidConstants.NtcipOidOutputStatus));
                store.Add(new OutputControl(OidConstants.NtcipOidOutputControl));
                #endregion

                #region Daldetia NTCIP
                //Base Object Definitions //Base OIDs defined in the standard
                store.Add(new GlobalSetIdParameter(OidConstants.KapschOidGlobalSetIdParameter));
                // Same classes again under the second OID set. The position classes compare their
                // OID with the standard constants, so pan, tilt and zoom SETs arriving here read
                // their angle bytes low byte first.
                store.Add(new GlobalMaxModules(OidConstants.KapschOidGlobalMaxModules));
                store.Add(new ModuleNumber(OidConstants.KapschOidModuleNumber));
                store.Add(new ModuleDeviceNode(OidConstants.KapschOidModuleDeviceNode));
                store.Add(new ModuleMake(OidConstants.KapschOidModuleMake));
                store.Add(new ModuleModel(OidConstants.KapschOidModuleModel));
                store.Add(new ModuleVersion(OidConstants.KapschOidModuleVersion));
                store.Add(new ModuleType(OidConstants.KapschOidModuleType));
                store.Add(new RangeMaximumPreset(OidConstants.KapschOidRangeMaximumPreset));
                store.Add(new RangePanLeftLimit(OidConstants.KapschOidRangePanLeftLimit));
                store.Add(new RangePanRightLimit(OidConstants.KapschOidRangePanRightLimit));
                store.Add(new RangePanHomePosition(OidConstants.KapschOidRangePanHomePosition));
                store.Add(new RangeTrueNorthOffset(OidConstants.KapschOidRangeTrueNorthOffset));
                store.Add(new RangeTiltUpLimit(OidConstants.KapschOidRangeTiltUpLimit));
                store.Add(new RangeTiltDownLimit(OidConstants.KapschOidRangeTiltDownLimit));
                store.Add(new RangeZoomLimit(OidConstants.KapschOidRangeZoomLimit));
                store.Add(new RangeFocusLimit(OidConstants.KapschOidRangeFocusLimit));
                store.Add(new RangeIrisLimit(OidConstants.KapschOidRangeIrisLimit));
                store.Add(new RangeMinimumPanStepAngle(OidConstants.KapschOidRangeMinimumPanStepAngle));
                store.Add(new RangeMinimumTiltStepAngle(OidConstants.KapschOidRangeMinimumTiltStepAngle));
                store.Add(new TimeoutPan(OidConstants.KapschOidTimeoutPan));
                store.Add(new TimeoutTilt(OidConstants.KapschOidTimeoutTilt));
                store.Add(new TimeoutZoom(OidConstants.KapschOidTimeoutZoom));
                store.Add(new TimeoutFocus(OidConstants.KapschOidTimeoutFocus));
                store.Add(new TimeoutIris(OidConstants.KapschOidTimeoutIris));
                store.Add(new PresetGotoPosition(OidConstants.KapschOidPresetGotoPosition));
                store.Add(new PresetStorePosition(OidConstants.KapschOidPresetStorePosition));
                store.Add(new PositionPan(OidConstants.KapschOidPositionPan));
                store.Add(new PositionTilt(OidConstants.KapschOidPositionTilt));
                store.Add(new PositionZoomLens(OidConstants.KapschOidPositionZoomLens));
                store.Add(new PositionFocusLens(OidConstants.KapschOidPositionFocusLens));
                store.Add(new PositionIrisLens(OidConstants.KapschOidPositionIrisLens));
                store.Add(new SystemCameraFeatureControl(OidConstants.KapschOidSystemCameraFeatureControl));
                store.Add(new SystemCameraFeatureStatus(OidConstants.KapschOidSystemCameraFeatureStatus));
                store.Add(new SystemCameraEquipped(OidConstants.KapschOidSystemCameraEquipped));
                store.Add(new SystemLensFeatureControl(OidConstants.KapschOidSystemLensFeatureControl));
                store.Add(new SystemLensFeatureStatus(OidConstants.KapschOidSystemLensFeatureStatus));
                store.Add(new SystemLensEquipped(OidConstants.KapschOidSystemLensEquipped));
                store.Add(new AlarmStatus(OidConstants.KapschOidAlarmStatus));
                store.Add(new InputStatus(OidConstants.KapschOidInputStatus));
                store.Add(new OutputStatus(OidConstants.KapschOidOutputStatus));
                store.Add(new OutputControl(OidConstants.KapschOidOutputControl));
                #endregion

                #region TAC Device Status
                // These classes pass fixed OIDs to the base constructor, so each is registered
                // once and not per OID set.
                store.Add(new ModelNumber());
                store.Add(new ModelName());
                store.Add(new SerialNumber());
                store.Add(new FwVersion());
                store.Add(new SwVersion());
                store.Add(new HwVersion());
                store.Add(new Temperature());
                store.Add(new Power());
                store.Add(new Voltage());
                store.Add(new RebootDevice());
                #endregion

                #region TAC GPIO
                // Both tables read the device's relay and alarm lists once, here, so inputs or
                // outputs added later do not appear.
                store.Add(new RelayStatesTable());
                store.Add(new AlarmStatesTable());
                #endregion

                return store;
            }
            catch (Exception ex)
            {
                Plugin.Log.Error(ex);
                // A null store makes StartEngine give up without creating an engine.
                return null;
            }
        }
        /// <summary>
        /// Builds a new provider on every call from the plugin's auth and privacy settings;
        /// StartEngine and SendTrap each call it.
        /// </summary>
        public static IPrivacyProvider CreatePrivacyProvider()
        {
            IAuthenticationProvider authProvider;
            // MD5 and SHA each take AuthString as their password; None and any unlisted value
            // leave no authentication provider.
            switch (Plugin.Instance.AuthType)
            {
                case NtcipPluginInfo.AuthTypes.MD5:
                    authProvider = new MD5AuthenticationProvider(new OctetString(Plugin.Instance.AuthString));
                    break;
                case NtcipPluginInfo.AuthTypes.SHA:
                    authProvider = new SHA1AuthenticationProvider(new OctetString(Plugin.Instance.AuthString));
                    break;
                case NtcipPluginInfo.AuthTypes.None:
                    authProvider = null;
                    break;
                default:
                    authProvider = null;
                    break;
            }

            IPrivacyProvider privacyProvider;
            // AES and DES use PrivacyString as their key and wrap the chosen authentication
            // provider. None and any unlisted value fall back to DefaultPrivacyProvider, which has
            // no encryption but still carries the authentication provider, possibly null.
            switch (Plugin.Instance.PrivacyType)
            {
                case NtcipPluginInfo.PrivacyTypes.AES:
                    privacyProvider = new AESPrivacyProvider(new OctetString(Plugin.Instance.PrivacyString), authProvider);
                    break;
                case NtcipPluginInfo.PrivacyTypes.DES:
                    privacyProvider = new DESPrivacyProvider(new OctetString(Plugin.Instance.PrivacyString), authProvider);
                    break;
                case NtcipPluginInfo.PrivacyTypes.None:
                    privacyProvider = new DefaultPrivacyProvider(authProvider);
                    break;
                default:
                    privacyProvider = new DefaultPrivacyProvider(authProvider);
                    break;
            }

            return privacyProvider;
        }

        #region 2070-03a
        #region Base Object Definitions
        /// <summary>
        /// Always reports 0, and a SET throws AccessFailureException. Most of the fixed-value
        /// scalars below follow this same read-only pattern.
        /// </summary>
        public sealed class GlobalSetIdParameter : ScalarObject
        {
            private readonly Integer32 _idParam = new Integer32(0);

            public GlobalSetIdParameter(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get { return _idParam; }
                set { throw new AccessFailureException(); }
            }
        }
        /// <summary>
        /// Always reports 0; read-only.
        /// </summary>
        public sealed class GlobalMaxModules : ScalarObject
        {
            private readonly Integer32 _maxModules = new Integer32(0);

            public GlobalMaxModules(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get { return _maxModules; }
                set { throw new AccessFailureException(); }
            }
        }
        /// <summary>
        /// Always reports 1; read-only.
        /// </summary>
        public sealed class ModuleNumber : ScalarObject
        {
            private readonly Integer32 _moduleNum = new Integer32(1);

            public ModuleNumber(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get { return _moduleNum; }
                set { throw new AccessFailureException(); }
            }
        }
        /// <summary>
        /// Reports a fixed object identifier value rather than an integer or string; read-only.
        /// </summary>
        public sealed class ModuleDeviceNode : ScalarObject
        {
            private readonly ObjectIdentifier _node = new ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7");

            public ModuleDeviceNode(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get { return _node; }
                set { throw new AccessFailureException(); }
            }
        }
        /// <summary>
        /// Reports a fixed make string; read-only.
        /// </summary>
        public sealed class ModuleMake : ScalarObject
        {
            private readonly OctetString _make = new OctetString("Dranetia");

            public ModuleMake(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get { return _make; }
                set { throw new AccessFailureException(); }
            }
        }
        /// <summary>
        /// VxDevice.Model is read in the field initializer while the object is constructed, so
        /// later changes on the device are not seen, and a null VxDevice makes CreateStoreObjects
        /// fail.
        /// </summary>
        public sealed class ModuleModel : ScalarObject
        {
            private readonly OctetString _model = new OctetString(VxDevice.Model);

            public ModuleModel(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get { return _model; }
                set { throw new AccessFailureException(); }
            }
        }
        /// <summary>
        /// VxDevice.Version is copied at construction, the same way as ModuleModel copies the
        /// model; read-only.
        /// </summary>
        public sealed class ModuleVersion : ScalarObject
        {
            private readonly OctetString _version = new OctetString(VxDevice.Version);

            public ModuleVersion(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get { return _version; }
                set { throw new AccessFailureException(); }
            }
        }
        /// <summary>
        /// Always reports 2; read-only.
        /// </summary>
        public sealed class ModuleType : ScalarObject
        {
            private readonly Integer32 _type = new Integer32(2);

            public ModuleType(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get { return _type; }
                set { throw new AccessFailureException(); }
            }
        }

        /// <summary>
        /// Always reports 255; read-only.
        /// </summary>
        public sealed class RangeMaximumPreset : ScalarObject
        {
            private readonly Integer32 _rangemaxpre = new Integer32(255);

            public RangeMaximumPreset(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get { return _rangemaxpre; }
                set { throw new AccessFailureException(); }
            }
        }
        /// <summary>
        /// Reads the controller on every GET and divides its pan minimum by 100 with integer
        /// division, so a minimum of -35050 is reported as -350.
        /// </summary>
        public sealed class RangePanLeftLimit : ScalarObject
        {
            readonly PtzControl _controller = PTZControl;
            public RangePanLeftLimit(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get
                {
                    var controllerData = _controller.GetPtzControllerData();
                    return new Integer32(controllerData.Limits.Pan.Min / 100);
                }
                set { throw new AccessFailureException(); }
            }
        }
        /// <summary>
        /// Like RangePanLeftLimit but reports the pan maximum divided by 100; for example, 35050
        /// becomes 350.
        /// </summary>
        public sealed class RangePanRightLimit : ScalarObject
        {
            readonly PtzControl _controller = PTZControl;
            public RangePanRightLimit(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get
                {
                    var controllerData = _controller.GetPtzControllerData();
                    return new Integer32(controllerData.Limits.Pan.Max / 100);
                }
                set { throw new AccessFailureException(); }
            }
        }
        /// <summary>
        /// Always reports 65535; read-only.
        /// </summary>
        public sealed class RangePanHomePosition : ScalarObject
        {
            private readonly Integer32 _rangepanhome = new Integer32(65535);

            public RangePanHomePosition(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get { return _rangepanhome; }
                set { throw new AccessFailureException(); }
            }
        }
        /// <summary>
        /// Starts at 65535 and accepts an Integer32 SET. The value is stored only in this object
        /// and is not sent to the controller.
        /// </summary>
        public sealed class RangeTrueNorthOffset : ScalarObject
        {
            private Integer32 _rangetruenorth = new Integer32(65535);

            public RangeTrueNorthOffset(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get { return _rangetruenorth; }
                set
                {
                    // A null value or any type other than Integer32 is rejected before the field
                    // changes, so a failed SET leaves the previous value.
                    if (value == null)
                        throw new ArgumentNullException("value");

                    if (value.TypeCode != SnmpType.Integer32)
                        throw new ArgumentException("Invalid data type.", "value");

                    _rangetruenorth = (Integer32)value;
                }
            }
        }

        /// <summary>
        /// Up limit comes from the controller's tilt maximum divided by 100, read again on every
        /// GET.
        /// </summary>
        public sealed class RangeTiltUpLimit : ScalarObject
        {
            readonly PtzControl _controller = PTZControl;
            public RangeTiltUpLimit(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get
                {
                    var controllerData = _controller.GetPtzControllerData();
                    return new Integer32(controllerData.Limits.Tilt.Max / 100);
                }
                set { throw new AccessFailureException(); }
            }
        }
        /// <summary>
        /// Down limit comes from the controller's tilt minimum divided by 100, read again on every
        /// GET.
        /// </summary>
        public sealed class RangeTiltDownLimit : ScalarObject
        {
            readonly PtzControl _controller = PTZControl;
            public RangeTiltDownLimit(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get
                {
                    var controllerData = _controller.GetPtzControllerData();
                    return new Integer32(controllerData.Limits.Tilt.Min / 100);
                }
                set { throw new AccessFailureException(); }
            }
        }
        /// <summary>
        /// Reports the controller's zoom maximum divided by 100; there is no zoom minimum object.
        /// </summary>
        public sealed class RangeZoomLimit : ScalarObject
        {
            readonly PtzControl _controller = PTZControl;
            public RangeZoomLimit(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get
                {
                    var controllerData = _controller.GetPtzControllerData();
                    return new Integer32(controllerData.Limits.Zoom.Max / 100);
                }
                set { throw new AccessFailureException(); }
            }
        }
        /// <summary>
        /// Always reports 0; read-only.
        /// </summary>
        public sealed class RangeFocusLimit : ScalarObject
        {
            private readonly Integer32 _rangefocuslim = new Integer32(0);

            public RangeFocusLimit(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get { return _rangefocuslim; }
                set { throw new AccessFailureException(); }
            }
        }
        /// <summary>
        /// Always reports 0; read-only.
        /// </summary>
        public sealed class RangeIrisLimit : ScalarObject
        {
            private readonly Integer32 _rangeirislim = new Integer32(0);

            public RangeIrisLimit(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get { return _rangeirislim; }
                set { throw new AccessFailureException(); }
            }
        }
        /// <summary>
        /// Always reports 1; read-only.
        /// </summary>
        public sealed class RangeMinimumPanStepAngle : ScalarObject
        {
            private readonly Integer32 _rangeminpanangle = new Integer32(1);

            public RangeMinimumPanStepAngle(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get { return _rangeminpanangle; }
                set { throw new AccessFailureException(); }
            }
        }
        /// <summary>
        /// Always reports 1; read-only.
        /// </summary>
        public sealed class RangeMinimumTiltStepAngle : ScalarObject
        {
            private readonly Integer32 _rangemintiltangle = new Integer32(1);

            public RangeMinimumTiltStepAngle(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get { return _rangemintiltangle; }
                set { throw new AccessFailureException(); }
            }
        }

        /// <summary>
        /// Holds a writable Integer32 that starts at 0. A SET replaces it in memory only, and
        /// nothing here passes it to the controller. The tilt, zoom, focus and iris timeouts below
        /// work the same way.
        /// </summary>
        public sealed class TimeoutPan : ScalarObject
        {
            private Integer32 _timeoutpan = new Integer32(0);

            public TimeoutPan(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get { return _timeoutpan; }
                set
                {
                    if (value == null)
                        throw new ArgumentNullException("value");

                    if (value.TypeCode != SnmpType.Integer32)
                        throw new ArgumentException("Invalid data type.", "value");

                    _timeoutpan = (Integer32)value;
                }
            }
        }
        /// <summary>
        /// Same as TimeoutPan: an in-memory Integer32 starting at 0, changed only by a type-checked
        /// SET.
        /// </summary>
        public sealed class TimeoutTilt : ScalarObject
        {
            private Integer32 _timeouttilt = new Integer32(0);

            public TimeoutTilt(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get { return _timeouttilt; }
                set
                {
                    if (value == null)
                        throw new ArgumentNullException("value");

                    if (value.TypeCode != SnmpType.Integer32)
                        throw new ArgumentException("Invalid data type.", "value");

                    _timeouttilt = (Integer32)value;
                }
            }
        }
        /// <summary>
        /// Same as TimeoutPan, for zoom.
        /// </summary>
        public sealed class TimeoutZoom : ScalarObject
        {
            private Integer32 _timeoutzoom = new Integer32(0);

            public TimeoutZoom(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get { return _timeoutzoom; }
                set
                {
                    if (value == null)
                        throw new ArgumentNullException("value");

                    if (value.TypeCode != SnmpType.Integer32)
                        throw new ArgumentException("Invalid data type.", "value");

                    _timeoutzoom = (Integer32)value;
                }
            }
        }
        /// <summary>
        /// Same as TimeoutPan, for focus.
        /// </summary>
        public sealed class TimeoutFocus : ScalarObject
        {
            private Integer32 _timeoutfocus = new Integer32(0);

            public TimeoutFocus(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get { return _timeoutfocus; }
                set
                {
                    if (value == null)
                        throw new ArgumentNullException("value");

                    if (value.TypeCode != SnmpType.Integer32)
                        throw new ArgumentException("Invalid data type.", "value");

                    _timeoutfocus = (Integer32)value;
                }
            }
        }
        /// <summary>
        /// Same as TimeoutPan, for iris.
        /// </summary>
        public sealed class TimeoutIris : ScalarObject
        {
            private Integer32 _timeoutiris = new Integer32(0);

            public TimeoutIris(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get { return _timeoutiris; }
                set
                {
                    if (value == null)
                        throw new ArgumentNullException("value");

                    if (value.TypeCode != SnmpType.Integer32)
                        throw new ArgumentException("Invalid data type.", "value");

                    _timeoutiris = (Integer32)value;
                }
            }
        }

        /// <summary>
        /// A SET moves the camera to a preset; a GET returns the last preset number that was
        /// recalled successfully, or 0.
        /// </summary>
        public sealed class PresetGotoPosition : ScalarObject
        {
            readonly PtzControl _controller = PTZControl;
            private Integer32 _presetgoto = new Integer32(0);

            public PresetGotoPosition(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get
                {
                    return _presetgoto;
                }
                set
                {
                    if (value == null)
                        throw new ArgumentNullException("value");
                    if (value.TypeCode != SnmpType.Integer32)
                        throw new ArgumentException("Invalid data type.", "value");
                    try
                    {
                        // Integer32.ToString gives the decimal number, so parsing it recovers the
                        // preset index.
                        int preset = int.Parse(value.ToString());
                        _controller.TriggerPreset(preset);
                        // The field is updated only after TriggerPreset returns, so a preset the
                        // controller rejects is not recorded.
                        _presetgoto = (Integer32)value;
                    }
                    catch
                    {
                        // Any failure is swallowed and recorded as 0, so the manager sees the SET
                        // succeed and can detect the failure only by reading 0 back.
                        _presetgoto = new Integer32(0);
                    }
                }
            }
        }
        /// <summary>
        /// A SET saves the current position as the given preset number; a GET returns the status
        /// from the last AddPreset, or 0 after a failure.
        /// </summary>
        public sealed class PresetStorePosition : ScalarObject
        {
            private Integer32 _presetstore = new Integer32(0);
            readonly PtzControl _controller = PTZControl;

            public PresetStorePosition(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get
                {
                    return _presetstore;
                }
                set
                {
                    if (value == null)
                        throw new ArgumentNullException("value");
                    if (value.TypeCode != SnmpType.Integer32)
                        throw new ArgumentException("Invalid data type.", "value");

                    try
                    {
                        int preset = int.Parse(value.ToString());
                        // An existing preset with the same index is deleted first, so storing
                        // always overwrites rather than duplicating.
                        if (_controller.GetPresets().Any(item => item.Index == preset))
                        {
                            _controller.DeletePreset(preset);
                        }
                        var status = _controller.AddPreset(preset);
                        // The stored value is the status returned by AddPreset, not the preset
                        // number the manager wrote.
                        _presetstore = new Integer32(status);
                    }
                    catch
                    {
                        _presetstore = new Integer32(0);
                    }
                }
            }
        }

        /// <summary>
        /// A GET encodes the controller's live pan state as four bytes; a SET decodes a four-byte
        /// command and issues a stop, relative, absolute or continuous move.
        /// </summary>
        public sealed class PositionPan : ScalarObject
        {
            readonly PtzControl _controller = PTZControl;
            byte[] _positionpan = new byte[4];

            public PositionPan(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get
                {
                    var controllerData = _controller.GetPtzControllerData();
                    // Byte 0 is 3 while the pan velocity is non-zero and 0 when stopped, matching
                    // the velocity and stop opcodes that the setter accepts.
                    _positionpan[0] = Convert.ToByte((controllerData.VelocityX == 0) ? 0 : 3);
                    var range = controllerData.Limits.PanVelocity.Max - controllerData.Limits.PanVelocity.Min;
                    // Scales the velocity onto -127 to 127: the limit minimum gives -127, the
                    // maximum gives 127, and a velocity in the middle of the range gives about 0.
                    var panSpeed = (((controllerData.VelocityX - controllerData.Limits.PanVelocity.Min) * 254) / range) - 127;

                    _positionpan[1] = (byte)panSpeed;
                    // Position is written low byte first. For example, a PositionX of 18000 gives
                    // 18000 % 256 = 80 (0x50) in byte 2 and 18000 / 256 = 70 (0x46) in byte 3.
                    _positionpan[2] = (byte)(controllerData.PositionX % 256);
                    _positionpan[3] = (byte)(controllerData.PositionX / 256);

                    return new OctetString(_positionpan);
                }
                set
                {
                    if (value == null)
                        throw new ArgumentNullException("value");

                    if (value.TypeCode != SnmpType.OctetString)
                        throw new ArgumentException("Invalid data type.", "value");

                    // The standard pan OID reads angles high byte first (3); the second OID set
                    // reads them low byte first (2). With bytes 02 10 46 50, the angle is 0x4650 =
                    // 18000 under the standard OID and 0x5046 = 20550 otherwise.
                    int byteOrder = (Variable.Id == OidConstants.NtcipOidPositionPan) ? 3 : 2;
                    // ToBytes returns the BER encoding; skipping two bytes drops the type tag and
                    // a one-byte length, leaving the raw payload for strings shorter than 128
                    // bytes.
                    var val = value.ToBytes().Skip(2).ToArray();
                    // Any opcode needs at least one payload byte; the cases below check for more
                    // as they need it.
                    RequireLength(val, 1);
                    var opcode = val[0];

                    switch (opcode)
                    {
                        case 0x00: //Stop pan
                            Plugin.Log.Trace("Stop Pan");
                            // Stop is a continuous move with zero pan speed and no tilt or zoom
                            // change.
                            _controller.ContinuousMove(0, null, null, 127);
                            break;

                        case 0x01: //Delta pan
                            Plugin.Log.Trace("Delta Pan");
                            RequireLength(val, 4);
                            // Byte 1 is a signed speed: 0x10 gives 16, and 0xF0 gives (256 - 240)
                            // * -1 = -16.
                            int deltaVelocity = ((val[1] & 0x80) == 0) ? val[1] : ((0x100 - val[1]) * -1);
                            int deltaAngle = (byteOrder == 3) ? ((val[2] << 8) | val[3]) : (val[2] | (val[3] << 8));
                            // The sign bit of the speed byte also sets the direction, so 0xF0 with
                            // an angle of 500 becomes a move of -500.
                            deltaAngle = ((val[1] & 0x80) == 0) ? deltaAngle : deltaAngle * -1;

                            _controller.RelativeMove(deltaAngle, null, null, deltaVelocity, null, 127);
                            break;

                        case 0x02: //Absolute pan
                            Plugin.Log.Trace("Absolute Pan");
                            RequireLength(val, 4);
                            int absoluteVelocity = ((val[1] & 0x80) == 0) ? val[1] : ((0x100 - val[1]) * -1);
                            // Unlike the delta case, the angle is used unsigned, from 0 to 65535;
                            // only the speed keeps its sign.
                            int absoluteAngle = (byteOrder == 3) ? ((val[2] << 8) | val[3]) : (val[2] | (val[3] << 8));

                            _controller.AbsoluteMove(absoluteAngle, null, null, absoluteVelocity, null, 127);
                            break;

                        case 0x03: //Velocity Pan
                            Plugin.Log.Trace("Continuous Pan");
                            RequireLength(val, 2);
                            // Only the signed speed byte is used; bytes 2 and 3 are ignored for
                            // continuous pan.
                            int convelocity = ((val[1] & 0x80) == 0) ? val[1] : ((0x100 - val[1]) * -1);
                            _controller.ContinuousMove(convelocity, null, null, 127);
                            break;
                    }
                    // Unknown opcodes reach here with no move issued, and the payload is still
                    // copied into the buffer that GET reuses, truncated to four bytes.
                    Array.Copy(val, _positionpan, Math.Min(val.Length, _positionpan.Length));
                }
            }
        }
        /// <summary>
        /// The tilt version of PositionPan: the same byte layout for GET and the same four opcodes
        /// for SET, with tilt-specific handling of absolute angles.
        /// </summary>
        public sealed class PositionTilt : ScalarObject
        {
            readonly PtzControl _controller = PTZControl;
            byte[] _positiontilt = new byte[4];

            public PositionTilt(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get
                {
                    var controllerData = _controller.GetPtzControllerData();
                    // Byte 0 is 3 while the tilt velocity is non-zero and 0 when stopped.
                    _positiontilt[0] = Convert.ToByte((controllerData.VelocityY == 0) ? 0 : 3);
                    var range = controllerData.Limits.TiltVelocity.Max - controllerData.Limits.TiltVelocity.Min;
                    // Maps the tilt velocity between the limit minimum and maximum onto -127 to
                    // 127, like the pan speed.
                    var tiltSpeed = (((controllerData.VelocityY - controllerData.Limits.TiltVelocity.Min) * 254) / range) - 127;

                    _positiontilt[1] = (byte)(tiltSpeed);
                    // Tilt position is written low byte first, the same way as pan.
                    _positiontilt[2] = (byte)(controllerData.PositionY % 256);
                    _positiontilt[3] = (byte)(controllerData.PositionY / 256);

                    return new OctetString(_positiontilt);
                }
                set
                {
                    if (value == null)
                        throw new ArgumentNullException("value");

                    if (value.TypeCode != SnmpType.OctetString)
                        throw new ArgumentException("Invalid data type.", "value");
                    // The standard tilt OID reads angles high byte first; the second OID set reads
                    // them low byte first.
                    int byteOrder = (Variable.Id == OidConstants.NtcipOidPositionTilt) ? 3 : 2;
                    var val = value.ToBytes().Skip(2).ToArray();
                    RequireLength(val, 1);
                    var opcode = val[0];

                    switch (opcode)
                    {
                        case 0x00: //Stop tilt
                            Plugin.Log.Trace("Stop Tilt");
                            _controller.ContinuousMove(null, 0, null, 127);
                            break;

                        case 0x01: //Delta tilt
                            Plugin.Log.Trace("Delta Tilt");
                            RequireLength(val, 4);
                            // The speed byte is decoded as a signed value, and its sign bit also
                            // negates the delta angle below.
                            int deltaVelocity = ((val[1] & 0x80) == 0) ? val[1] : ((0x100 - val[1]) * -1);
                            int deltaAngle = (byteOrder == 3) ? ((val[2] << 8) | val[3]) : (val[2] | (val[3] << 8));
                            deltaAngle = ((val[1] & 0x80) == 0) ? deltaAngle : deltaAngle * -1;
                            _controller.RelativeMove(null, deltaAngle, null, null, deltaVelocity, 127);
                            break;

                        case 0x02: //Absolute tilt
                            Plugin.Log.Trace("Absolute Tilt");
                            RequireLength(val, 4);
                            int absoluteVelocity = ((val[1] & 0x80) == 0) ? val[1] : ((0x100 - val[1]) * -1);
                            int absoluteAngle = (byteOrder == 3) ? ((val[2] << 8) | val[3]) : (val[2] | (val[3] << 8));
                            // Angles above 300 are wrapped by subtracting 36000, so 35900 becomes
                            // -100 while 200 stays 200. The result is then passed through the
                            // controller's ConvertTiltRange.
                            if (absoluteAngle > 300 && absoluteAngle != 0)
                                absoluteAngle = absoluteAngle - 36000;
                            _controller.AbsoluteMove(null, _controller.ConvertTiltRange(absoluteAngle), null, null, absoluteVelocity, 127);
                            break;

                        case 0x03: //Velocity tilt
                            Plugin.Log.Trace("Continuous Tilt");
                            RequireLength(val, 2);
                            // Continuous tilt passes the signed speed directly, with pan and zoom
                            // left null.
                            int convelocity = ((val[1] & 0x80) == 0) ? val[1] : ((0x100 - val[1]) * -1);
                            _controller.ContinuousMove(null, convelocity, null, 127);
                            break;
                    }
                    // As with pan, unknown opcodes issue no move but the payload is still copied
                    // into the buffer.
                    Array.Copy(val, _positiontilt, Math.Min(val.Length, _positiontilt.Length));
                }
            }
        }
        /// <summary>
        /// Zoom follows the same four-byte protocol as pan and tilt. Relative and absolute zoom
        /// carry no speed, and continuous zoom uses only the direction.
        /// </summary>
        public sealed class PositionZoomLens : ScalarObject
        {
            readonly PtzControl _controller = PTZControl;
            byte[] _positionzoomlens = new byte[4];

            public PositionZoomLens(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get
                {
                    var controllerData = _controller.GetPtzControllerData();
                    _positionzoomlens[0] = Convert.ToByte((controllerData.VelocityZ == 0) ? 0 : 3);
                    // Byte 1 is the raw zoom velocity cast to a byte, without the -127 to 127
                    // scaling used for pan and tilt.
                    _positionzoomlens[1] = (byte)controllerData.VelocityZ;
                    _positionzoomlens[2] = (byte)(controllerData.PositionZ % 256);
                    _positionzoomlens[3] = (byte)(controllerData.PositionZ / 256);

                    return new OctetString(_positionzoomlens);
                }
                set
                {
                    if (value == null)
                        throw new ArgumentNullException("value");
                    if (value.TypeCode != SnmpType.OctetString)
                        throw new ArgumentException("Invalid data type.", "value");

                    // The standard zoom OID reads values high byte first; the second OID set reads
                    // them low byte first.
                    int byteOrder = (Variable.Id == OidConstants.NtcipOidPositionZoomLens) ? 3 : 2;
                    var val = value.ToBytes().Skip(2).ToArray();
                    RequireLength(val, 1);
                    var opcode = val[0];

                    switch (opcode)
                    {
                        case 0x00: //Stop Zoom
                            Plugin.Log.Trace("Stop Zoom");
                            _controller.ContinuousMove(null, null, 0, 127);
                            break;

                        case 0x01: //Delta Zoom
                            Plugin.Log.Trace("Delta Zoom");
                            RequireLength(val, 4);
                            int deltaAngle = (byteOrder == 3) ? ((val[2] << 8) | val[3]) : (val[2] | (val[3] << 8));
                            // Byte 1 is used only for its sign bit, which negates the zoom step;
                            // its size is ignored.
                            deltaAngle = ((val[1] & 0x80) == 0) ? deltaAngle : deltaAngle * -1;
                            _controller.RelativeMove(null, null, deltaAngle, null, null, 127);
                            break;

                        case 0x02: //Absolute Zoom
                            Plugin.Log.Trace("Absolute Zoom");
                            RequireLength(val, 4);
                            int absoluteAngle = (byteOrder == 3) ? ((val[2] << 8) | val[3]) : (val[2] | (val[3] << 8));
                            _controller.AbsoluteMove(null, null, absoluteAngle, null, null, 127);
                            break;

                        case 0x03: //Velocity Zoom
                            Plugin.Log.Trace("Continuous Zoom");
                            RequireLength(val, 2);
                            int convelocity = (((val[1] & 0x80) == 0) ? val[1] : ((0x100 - val[1]) * -1));
                            // Speed is reduced to a direction: 0x40 gives 1, 0xC0 decodes to -64
                            // and gives -1, and 0 stays 0.
                            if (convelocity > 0) convelocity = 1;
                            if (convelocity < 0) convelocity = -1;
                            _controller.ContinuousMove(null, null, convelocity, 127);
                            break;

                        default:
                            // Unlike pan and tilt, an unknown opcode returns before the payload is
                            // copied, so the buffer keeps its previous bytes.
                            return;
                    }
                    Array.Copy(val, _positionzoomlens, Math.Min(val.Length, _positionzoomlens.Length));
                }
            }
        }
        /// <summary>
        /// Focus supports only stop (0x00) and continuous (0x03); GET reports whether focus is
        /// moving and zeroes the other three bytes.
        /// </summary>
        public sealed class PositionFocusLens : ScalarObject
        {
            readonly PtzControl _controller = PTZControl;
            byte[] _positionfocusLens = new byte[4];

            public PositionFocusLens(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get
                {
                    var controllerData = _controller.GetPtzControllerData();
                    // Byte 0 is 3 while the focus velocity is non-zero, otherwise 0; speed and
                    // position are not reported.
                    _positionfocusLens[0] = Convert.ToByte((controllerData.VelocityFocus == 0) ? 0 : 3);
                    _positionfocusLens[1] = 0;
                    _positionfocusLens[2] = 0;
                    _positionfocusLens[3] = 0;
                    return new OctetString(_positionfocusLens);
                }
                set
                {
                    if (value == null)
                        throw new ArgumentNullException("value");
                    if (value.TypeCode != SnmpType.OctetString)
                        throw new ArgumentException("Invalid data type.", "value");

                    var val = value.ToBytes().Skip(2).ToArray();
                    RequireLength(val, 1);
                    var opcode = val[0];

                    switch (opcode)
                    {
                        case 0x00: //Stop Focus
                            Plugin.Log.Trace("Stop Focus");
                            _controller.ContinuousFocus(0);
                            break;

                        case 0x03: //Velocity Focus
                            Plugin.Log.Trace("Continuous Focus");
                            RequireLength(val, 2);
                            // The signed speed byte is reduced to -1, 0 or 1 before it reaches
                            // ContinuousFocus.
                            int convelocity = (((val[1] & 0x80) == 0) ? val[1] : ((0x100 - val[1]) * -1));
                            if (convelocity > 0) convelocity = 1;
                            if (convelocity < 0) convelocity = -1;
                            _controller.ContinuousFocus(convelocity);
                            break;
                    }
                    // Opcodes 0x01 and 0x02 fall through with no action, but their bytes are still
                    // copied into the buffer.
                    Array.Copy(val, _positionfocusLens, Math.Min(val.Length, _positionfocusLens.Length));
                }
            }
        }

        /// <summary>
        /// Iris works the same way as focus: only stop and continuous opcodes, and a GET that
        /// reports only whether the iris is moving.
        /// </summary>
        public sealed class PositionIrisLens : ScalarObject
        {
            readonly PtzControl _controller = PTZControl;
            byte[] _positionirislens = new byte[4];

            public PositionIrisLens(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get
                {
                    var controllerData = _controller.GetPtzControllerData();
                    _positionirislens[0] = Convert.ToByte((controllerData.VelocityIris == 0) ? 0 : 3);
                    _positionirislens[1] = 0;
                    _positionirislens[2] = 0;
                    _positionirislens[3] = 0;
                    return new OctetString(_positionirislens);
                }
                set
                {
                    if (value == null)
                        throw new ArgumentNullException("value");
                    if (value.TypeCode != SnmpType.OctetString)
                        throw new ArgumentException("Invalid data type.", "value");

                    var val = value.ToBytes().Skip(2).ToArray();
                    RequireLength(val, 1);
                    var opcode = val[0];

                    switch (opcode)
                    {
                        case 0x00: //Stop Iris
                            Plugin.Log.Trace("Stop Iris");
                            _controller.ContinuousIris(0);
                            break;

                        case 0x03: //Velocity Iris
                            Plugin.Log.Trace("Continuous Iris");
                            RequireLength(val, 2);
                            // Speed becomes a direction of -1, 0 or 1, so for example 0x7F and
                            // 0x01 both open at the same rate.
                            int convelocity = (((val[1] & 0x80) == 0) ? val[1] : ((0x100 - val[1]) * -1));
                            if (convelocity > 0) convelocity = 1;
                            if (convelocity < 0) convelocity = -1;
                            _controller.ContinuousIris(convelocity);
                            break;
                    }
                    Array.Copy(val, _positionirislens, Math.Min(val.Length, _positionirislens.Length));
                }
            }
        }

        /// <summary>
        /// Reports eight zero bytes. Each GET wraps the same array, and SET is refused.
        /// </summary>
        public sealed class SystemCameraFeatureControl : ScalarObject
        {
            readonly byte[] _syscamerafeatuerctl = new byte[8];

            public SystemCameraFeatureControl(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get { return new OctetString(_syscamerafeatuerctl); }
                set { throw new AccessFailureException(); }
            }
        }

        /// <summary>
        /// Eight zero bytes; read-only.
        /// </summary>
        public sealed class SystemCameraFeatureStatus : ScalarObject
        {
            readonly byte[] _syscamerafeaturestatus = new byte[8];

            public SystemCameraFeatureStatus(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get { return new OctetString(_syscamerafeaturestatus); }
                set { throw new AccessFailureException(); }
            }
        }

        /// <summary>
        /// Eight zero bytes; read-only.
        /// </summary>
        public sealed class SystemCameraEquipped : ScalarObject
        {
            readonly byte[] _syscameraequip = new byte[8];

            public SystemCameraEquipped(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get { return new OctetString(_syscameraequip); }
                set { throw new AccessFailureException(); }
            }
        }

        /// <summary>
        /// Eight zero bytes; read-only.
        /// </summary>
        public sealed class SystemLensFeatureControl : ScalarObject
        {
            readonly byte[] _syslensfeaturecontrol = new byte[8];

            public SystemLensFeatureControl(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get { return new OctetString(_syslensfeaturecontrol); }
                set { throw new AccessFailureException(); }
            }
        }

        /// <summary>
        /// Eight zero bytes; read-only.
        /// </summary>
        public sealed class SystemLensFeatureStatus : ScalarObject
        {
            readonly byte[] _syslensfeaturestatus = new byte[8];

            public SystemLensFeatureStatus(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get { return new OctetString(_syslensfeaturestatus); }
                set { throw new AccessFailureException(); }
            }
        }

        /// <summary>
        /// Unlike the other feature masks, this one is a single zero byte; read-only.
        /// </summary>
        public sealed class SystemLensEquipped : ScalarObject
        {
            readonly byte[] _syslensequip = new byte[1];

            public SystemLensEquipped(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get { return new OctetString(_syslensequip); }
                set { throw new AccessFailureException(); }
            }
        }

        /// <summary>
        /// One status byte computed on each GET from the stream captured at construction; only bit
        /// 5 is ever set.
        /// </summary>
        public sealed class AlarmStatus : ScalarObject
        {
            readonly byte[] _alarmstatus = new byte[1];
            readonly StreamInfo _stream = Stream;

            public AlarmStatus(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get
                {
                    // Bit 5 is set when the source has no live video. CopyTo packs BitArray index
                    // 0 into the lowest bit, so the result is 0x20 without live video and 0x00
                    // with it.
                    BitArray alarmBits = new BitArray(8)
                    {
                        [5] = !_stream.Source.HasLive
                    };
                    alarmBits.CopyTo(_alarmstatus, 0);
                    return new OctetString(_alarmstatus);
                }
                set { throw new AccessFailureException(); }
            }
        }

        /// <summary>
        /// One zero byte; read-only.
        /// </summary>
        public sealed class InputStatus : ScalarObject
        {
            readonly byte[] _inputstatus = new byte[1];

            public InputStatus(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get { return new OctetString(_inputstatus); }
                set { throw new AccessFailureException(); }
            }
        }

        /// <summary>
        /// One zero byte; read-only.
        /// </summary>
        public sealed class OutputStatus : ScalarObject
        {
            readonly byte[] _outputstatus = new byte[1];

            public OutputStatus(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get { return new OctetString(_outputstatus); }
                set { throw new AccessFailureException(); }
            }
        }

        /// <summary>
        /// Two zero bytes. SET is refused even though the class name suggests control.
        /// </summary>
        public sealed class OutputControl : ScalarObject
        {
            readonly byte[] _outputcontrol = new byte[2];

            public OutputControl(ObjectIdentifier oid) : base(oid)
            {

            }

            public override ISnmpData Data
            {
                get { return new OctetString(_outputcontrol); }
                set { throw new AccessFailureException(); }
            }
        }
        #endregion
        #endregion

        #region TAC Device Status
        /// <summary>
        /// The model is copied from VxDevice when the object is constructed and served unchanged
        /// afterwards.
        /// </summary>
        public sealed class ModelNumber : ScalarObject
        {
            private readonly OctetString _modelNum;

            public ModelNumber() : base(OidConstants.OidModelNo)
            {
                _modelNum = new OctetString(VxDevice.Model);
            }

            public override ISnmpData Data
            {
                get { return _modelNum; }
                set { throw new AccessFailureException(); }
            }
        }

        /// <summary>
        /// Serves VxDevice.Model as well, so model name and model number always match.
        /// </summary>
        public sealed class ModelName : ScalarObject
        {
            private readonly OctetString _name;

            public ModelName() : base(OidConstants.OidModelName)
            {
                _name = new OctetString(VxDevice.Model);
            }

            public override ISnmpData Data
            {
                get { return _name; }
                set { throw new AccessFailureException(); }
            }
        }

        /// <summary>
        /// A null or empty serial is replaced with "Unknown", so the value is never an empty
        /// string.
        /// </summary>
        public sealed class SerialNumber : ScalarObject
        {
            private readonly OctetString _serial;

            public SerialNumber() : base(OidConstants.OidSerialNo)
            {
                _serial = new OctetString(string.IsNullOrEmpty(VxDevice.Serial) ? "Unknown" : VxDevice.Serial);
            }

            public override ISnmpData Data
            {
                get { return _serial; }
                set { throw new AccessFailureException(); }
            }
        }

        /// <summary>
        /// Firmware, software and hardware version all copy the same VxDevice.Version at
        /// construction.
        /// </summary>
        public sealed class FwVersion : ScalarObject
        {
            private readonly OctetString _version;

            public FwVersion() : base(OidConstants.OidFwVersion)
            {
                _version = new OctetString(VxDevice.Version);
            }

            public override ISnmpData Data
            {
                get { return _version; }
                set { throw new AccessFailureException(); }
            }
        }

        /// <summary>
        /// Same value as FwVersion.
        /// </summary>
        public sealed class SwVersion : ScalarObject
        {
            private readonly OctetString _version;

            public SwVersion() : base(OidConstants.OidSwVersion)
            {
                _version = new OctetString(VxDevice.Version);
            }

            public override ISnmpData Data
            {
                get { return _version; }
                set { throw new AccessFailureException(); }
            }
        }

        /// <summary>
        /// Same value as FwVersion.
        /// </summary>
        public sealed class HwVersion : ScalarObject
        {
            private readonly OctetString _version;

            public HwVersion() : base(OidConstants.OidHwVersion)
            {
                _version = new OctetString(VxDevice.Version);
            }

            public override ISnmpData Data
            {
                get { return _version; }
                set { throw new AccessFailureException(); }
            }
        }

        /// <summary>
        /// Always reports 0; read-only.
        /// </summary>
        public sealed class Temperature : ScalarObject
        {
            private readonly Integer32 _temperature = new Integer32(0);

            public Temperature() : base(OidConstants.OidTemperature)
            {
                // Nothing
            }

            public override ISnmpData Data
            {
                get { return _temperature; }
                set { throw new AccessFailureException(); }
            }
        }

        /// <summary>
        /// Always reports 0; read-only.
        /// </summary>
        public sealed class Power : ScalarObject
        {
            private readonly Integer32 _power = new Integer32(0);

            public Power() : base(OidConstants.OidPower)
            {
                // Nothing
            }

            public override ISnmpData Data
            {
                get { return _power; }
                set { throw new AccessFailureException(); }
            }
        }

        /// <summary>
        /// Always reports 0; read-only.
        /// </summary>
        public sealed class Voltage : ScalarObject
        {
            private readonly Integer32 _voltage = new Integer32(0);

            public Voltage() : base(OidConstants.OidVoltage)
            {
                // Nothing
            }

            public override ISnmpData Data
            {
                get { return _voltage; }
                set { throw new AccessFailureException(); }
            }
        }

        /// <summary>
        /// Always reports 0, and a SET is refused, so no reboot can be triggered through this
        /// object.
        /// </summary>
        public sealed class RebootDevice : ScalarObject
        {
            private readonly Integer32 _rebootDevice = new Integer32(0);

            public RebootDevice() : base(OidConstants.OidRebootDevice)
            {
                // Nothing
            }
            public override ISnmpData Data
            {
                get { return _rebootDevice; }
                set { throw new AccessFailureException(); }
            }
        }
        #endregion


        #region TAC GPIO
        /// <summary>
        /// Builds one row per device alarm input, 1-based, with four columns: number, bank name,
        /// index and live state. The rows are built once in the constructor.
        /// </summary>
        public sealed class AlarmStatesTable : TableObject
        {
            private readonly IList<ScalarObject> _elements = new List<ScalarObject>();

            public AlarmStatesTable()
            {
                LoadElements();
            }

            private void LoadElements()
            {
                // Clearing first means a second LoadElements call would rebuild the table rather
                // than append to it.
                _elements.Clear();

                var alarmInputs = VxDevice.AlarmInputs;

                // Columns are added one after another, so the list is column-major. With two
                // inputs the order is 1.0.1, 1.0.2, 1.1.1, 1.1.2, 1.2.1, 1.2.2, 1.3.1, 1.3.2 under
                // the table prefix.
                for (int i = 0; i < alarmInputs.Count; i++)
                {
                    _elements.Add(new AlarmNumber(i + 1));
                }

                for (int i = 0; i < alarmInputs.Count; i++)
                {
                    _elements.Add(new AlarmBankName(i + 1));
                }

                for (int i = 0; i < alarmInputs.Count; i++)
                {
                    _elements.Add(new AlarmIndex(i + 1));
                }

                for (int i = 0; i < alarmInputs.Count; i++)
                {
                    // The state column keeps a reference to the input itself, so its value is read
                    // live rather than copied.
                    _elements.Add(new AlarmState(alarmInputs[i], i + 1));
                }
            }

            protected override IEnumerable<ScalarObject> Objects => _elements;
        }

        /// <summary>
        /// The base constructor fills "{0}" with the row index, so row 3 gets the OID ending
        /// .1.0.3; the value is the index itself.
        /// </summary>
        public sealed class AlarmNumber : ScalarObject
        {
            private readonly Integer32 _alarmNumber;

            public AlarmNumber(int index) : base("1.3.6.1.4.1.25066.1.3.1.1.0.{0}", index)
            {
                _alarmNumber = new Integer32(index);
            }

            public override ISnmpData Data
            {
                get { return _alarmNumber; }
                set { throw new AccessFailureException(); }
            }
        }

        /// <summary>
        /// Every row reports the same "GPIO" bank name.
        /// </summary>
        public sealed class AlarmBankName : ScalarObject
        {
            private readonly OctetString _bankName = new OctetString("GPIO");

            public AlarmBankName(int index) : base("1.3.6.1.4.1.25066.1.3.1.1.1.{0}", index)
            {

            }

            public override ISnmpData Data
            {
                get { return _bankName; }
                set { throw new AccessFailureException(); }
            }
        }

        /// <summary>
        /// Column 2 repeats the row index, matching AlarmNumber.
        /// </summary>
        public sealed class AlarmIndex : ScalarObject
        {
            private readonly Integer32 _alarmIndex;

            public AlarmIndex(int index) : base("1.3.6.1.4.1.25066.1.3.1.1.2.{0}", index)
            {
                _alarmIndex = new Integer32(index);
            }

            public override ISnmpData Data
            {
                get { return _alarmIndex; }
                set { throw new AccessFailureException(); }
            }
        }

        /// <summary>
        /// A live alarm column: each GET refreshes the input and reports 1 for ON and 0 for any
        /// other state.
        /// </summary>
        public sealed class AlarmState : ScalarObject
        {
            private readonly CPPCli.AlarmInput _alarmInput;

            public AlarmState(CPPCli.AlarmInput alarmInput, int index) : base("1.3.6.1.4.1.25066.1.3.1.1.3.{0}", index)
            {
                _alarmInput = alarmInput;
            }

            public override ISnmpData Data
            {
                get
                {
                    // A null input reports 0 instead of throwing.
                    if (_alarmInput == null)
                        return new Integer32(0);

                    _alarmInput.Refresh();

                    return new Integer32((_alarmInput.State == CPPCli.AlarmInput.AlarmStates.ON) ? 1 : 0);
                }
                set { throw new AccessFailureException(); }
            }
        }

        /// <summary>
        /// The relay version of AlarmStatesTable: four column-major columns per relay output,
        /// 1-based rows, built once at construction.
        /// </summary>
        public sealed class RelayStatesTable : TableObject
        {
            private readonly IList<ScalarObject> _elements = new List<ScalarObject>();

            public RelayStatesTable()
            {
                LoadElements();
            }

            private void LoadElements()
            {
                _elements.Clear();

                // The list is read once, so the row count is fixed when the store is built.
                var relayOutputs = VxDevice.RelayOutputs;

                for (int i = 0; i < relayOutputs.Count; i++)
                {
                    _elements.Add(new RelayNumber(i + 1));
                }

                for (int i = 0; i < relayOutputs.Count; i++)
                {
                    _elements.Add(new RelayBankName(i + 1));
                }

                for (int i = 0; i < relayOutputs.Count; i++)
                {
                    _elements.Add(new RelayIndex(i + 1));
                }

                for (int i = 0; i < relayOutputs.Count; i++)
                {
                    _elements.Add(new RelayState(relayOutputs[i], i + 1));
                }
            }

            protected override IEnumerable<ScalarObject> Objects => _elements;
        }

        /// <summary>
        /// Fills the row index into the OID and reports it as the value.
        /// </summary>
        public sealed class RelayNumber : ScalarObject
        {
            private readonly Integer32 _relayNumber;

            public RelayNumber(int index) : base("1.3.6.1.4.1.25066.1.3.2.1.0.{0}", index)
            {
                _relayNumber = new Integer32(index);
            }

            public override ISnmpData Data
            {
                get { return _relayNumber; }
                set { throw new AccessFailureException(); }
            }
        }

        /// <summary>
        /// Every row reports the same "GPIO" bank name.
        /// </summary>
        public sealed class RelayBankName : ScalarObject
        {
            private readonly OctetString _bankName = new OctetString("GPIO");

            public RelayBankName(int index) : base("1.3.6.1.4.1.25066.1.3.2.1.1.{0}", index)
            {

            }

            public override ISnmpData Data
            {
                get { return _bankName; }
                set { throw new AccessFailureException(); }
            }
        }

        /// <summary>
        /// Column 2 repeats the row index.
        /// </summary>
        public sealed class RelayIndex : ScalarObject
        {
            private readonly Integer32 _relayIndex;

            public RelayIndex(int index) : base("1.3.6.1.4.1.25066.1.3.2.1.2.{0}", index)
            {
                _relayIndex = new Integer32(index);
            }

            public override ISnmpData Data
            {
                get { return _relayIndex; }
                set { throw new AccessFailureException(); }
            }
        }

        /// <summary>
        /// The only GPIO object that accepts a SET: writing 0 switches the relay OFF, and any other
        /// number switches it ON.
        /// </summary>
        public sealed class RelayState : ScalarObject
        {
            private readonly CPPCli.RelayOutput _relayOutput;

            public RelayState(CPPCli.RelayOutput relayOutput, int index) : base("1.3.6.1.4.1.25066.1.3.2.1.3.{0}", index)
            {
                _relayOutput = relayOutput;
            }

            public override ISnmpData Data
            {
                get
                {
                    if (_relayOutput == null)
                        return new Integer32(0);

                    // Refreshes the output before reading, so the reply reflects the device and
                    // not a cached state.
                    _relayOutput.Refresh();

                    return new Integer32((_relayOutput.State == CPPCli.RelayOutput.RelayStates.ON) ? 1 : 0);
                }
                set
                {
                    // A SET on a missing relay is silently ignored and still reports success.
                    if (_relayOutput == null)
                        return;

                    // The value's text is parsed, so any type whose ToString is an integer is
                    // accepted, and any other text throws from int.Parse.
                    var val = int.Parse(value.ToString());

                    // For example, writing 0 sets OFF, while 1, 2 and -1 all set ON.
                    _relayOutput.State = (val == 0) ? CPPCli.RelayOutput.RelayStates.OFF : CPPCli.RelayOutput.RelayStates.ON;
                }
            }
        }

        #endregion
    }
}
