// Replacement for the SharpSnmpLib agent pipeline (not the real library): the object store, the
// GET/GETNEXT/GETBULK/SET handlers with the v1 and v2 error statuses, community and USM
// membership and the engine that answers requests, written from the plug-in's calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using Lextm.SharpSnmpLib.Messaging;

namespace Lextm.SharpSnmpLib.Pipeline
{
    public abstract class SnmpObject
    {
        internal abstract IEnumerable<ScalarObject> Scalars { get; }
    }

    public abstract class ScalarObject : SnmpObject
    {
        protected ScalarObject(ObjectIdentifier id) { Id = id; }
        protected ScalarObject(string dots, params object[] args) : this(new ObjectIdentifier(string.Format(dots, args))) { }

        public ObjectIdentifier Id { get; }
        /// <summary>The object's name; its value is read through Data.</summary>
        public Variable Variable => new Variable(Id);
        public abstract ISnmpData Data { get; set; }
        internal override IEnumerable<ScalarObject> Scalars => new[] { this };
    }

    public abstract class TableObject : SnmpObject
    {
        protected abstract IEnumerable<ScalarObject> Objects { get; }
        internal override IEnumerable<ScalarObject> Scalars => Objects;
    }

    public sealed class ObjectStore
    {
        private readonly List<SnmpObject> _objects = new List<SnmpObject>();

        public void Add(SnmpObject item) => _objects.Add(item);

        public ScalarObject GetObject(ObjectIdentifier id) => _objects.SelectMany(o => o.Scalars).FirstOrDefault(s => s.Id == id);

        /// <summary>The first object after id in lexicographic OID order, or null at the end.</summary>
        public ScalarObject GetNextObject(ObjectIdentifier id) =>
            _objects.SelectMany(o => o.Scalars).Where(s => s.Id.CompareTo(id) > 0).OrderBy(s => s.Id).FirstOrDefault();
    }

    public sealed class AccessFailureException : Exception
    {
    }

    public interface IMessageHandler
    {
        SnmpPdu Handle(SnmpPdu request, ObjectStore store);
    }

    internal static class Handling
    {
        private static readonly ISnmpData EndOfMibView = new Data(SnmpType.EndOfMibView, new byte[0]);

        private static SnmpPdu Response(SnmpPdu request, ErrorCode error, int index, IList<Variable> variables) =>
            new SnmpPdu(SnmpType.ResponsePdu, request.RequestId.ToInt32, (int)error, index, variables);

        /// <summary>Applies f to each binding; a null result or an exception answers the error status for that index.</summary>
        private static SnmpPdu Each(SnmpPdu request, bool v1, Func<Variable, Variable> f)
        {
            var result = new List<Variable>();
            for (var i = 0; i < request.Variables.Count; i++)
            {
                ErrorCode error;
                try
                {
                    var v = f(request.Variables[i]);
                    if (v != null) { result.Add(v); continue; }
                    error = v1 ? ErrorCode.NoSuchName : ErrorCode.NoCreation;
                }
                catch (AccessFailureException) { error = v1 ? ErrorCode.NoSuchName : ErrorCode.NotWritable; }
                catch (ArgumentException) { error = v1 ? ErrorCode.BadValue : ErrorCode.WrongType; }
                catch (Exception) { error = ErrorCode.GenError; }
                return Response(request, error, i + 1, request.Variables);
            }
            return Response(request, ErrorCode.NoError, 0, result);
        }

        private static Variable Next(ObjectStore store, ObjectIdentifier id, bool v1)
        {
            var o = store.GetNextObject(id);
            return o != null ? new Variable(o.Id, o.Data) : v1 ? null : new Variable(id, EndOfMibView);
        }

        internal static SnmpPdu Get(SnmpPdu request, ObjectStore store, bool v1) => Each(request, v1, v =>
        {
            var o = store.GetObject(v.Id);
            return o != null ? new Variable(v.Id, o.Data) : v1 ? null : new Variable(v.Id, new Data(SnmpType.NoSuchObject, new byte[0]));
        });

        internal static SnmpPdu GetNext(SnmpPdu request, ObjectStore store, bool v1) => Each(request, v1, v => Next(store, v.Id, v1));

        internal static SnmpPdu Set(SnmpPdu request, ObjectStore store, bool v1) => Each(request, v1, v =>
        {
            var o = store.GetObject(v.Id);
            if (o == null) return null;
            o.Data = v.Data;
            return v;
        });

        /// <summary>Error status and index carry non-repeaters and max-repetitions.</summary>
        internal static SnmpPdu GetBulk(SnmpPdu request, ObjectStore store)
        {
            var count = request.Variables.Count;
            var nonRepeaters = Math.Max(0, Math.Min(request.ErrorStatus.ToInt32, count));
            try
            {
                var result = request.Variables.Take(nonRepeaters).Select(v => Next(store, v.Id, false)).ToList();
                var row = request.Variables.Skip(nonRepeaters).ToList();
                for (var r = 0; r < request.ErrorIndex.ToInt32 && row.Count > 0 && !row.All(v => v.Data == EndOfMibView); r++)
                {
                    row = row.Select(v => Next(store, v.Id, false)).ToList();
                    result.AddRange(row);
                }
                return Response(request, ErrorCode.NoError, 0, result);
            }
            catch (Exception)
            {
                return Response(request, ErrorCode.GenError, 1, request.Variables);
            }
        }
    }

    public sealed class GetV1MessageHandler : IMessageHandler
    {
        public SnmpPdu Handle(SnmpPdu request, ObjectStore store) => Handling.Get(request, store, true);
    }

    public sealed class GetMessageHandler : IMessageHandler
    {
        public SnmpPdu Handle(SnmpPdu request, ObjectStore store) => Handling.Get(request, store, false);
    }

    public sealed class GetNextV1MessageHandler : IMessageHandler
    {
        public SnmpPdu Handle(SnmpPdu request, ObjectStore store) => Handling.GetNext(request, store, true);
    }

    public sealed class GetNextMessageHandler : IMessageHandler
    {
        public SnmpPdu Handle(SnmpPdu request, ObjectStore store) => Handling.GetNext(request, store, false);
    }

    public sealed class SetV1MessageHandler : IMessageHandler
    {
        public SnmpPdu Handle(SnmpPdu request, ObjectStore store) => Handling.Set(request, store, true);
    }

    public sealed class SetMessageHandler : IMessageHandler
    {
        public SnmpPdu Handle(SnmpPdu request, ObjectStore store) => Handling.Set(request, store, false);
    }

    public sealed class GetBulkMessageHandler : IMessageHandler
    {
        public SnmpPdu Handle(SnmpPdu request, ObjectStore store) => Handling.GetBulk(request, store);
    }

    /// <summary>Versions like "v2,v3"; commands GET, GETNEXT, GETBULK, SET.</summary>
    public sealed class HandlerMapping
    {
        private static readonly Dictionary<string, SnmpType> Commands = new Dictionary<string, SnmpType>
        {
            { "GET", SnmpType.GetRequestPdu }, { "GETNEXT", SnmpType.GetNextRequestPdu }, { "GETBULK", SnmpType.GetBulkRequestPdu }, { "SET", SnmpType.SetRequestPdu }
        };
        private readonly string[] _versions;
        private readonly SnmpType _command;

        public HandlerMapping(string version, string command, IMessageHandler handler)
        {
            _versions = version.ToUpperInvariant().Split(',').Select(v => v.Trim()).ToArray();
            // Only the four commands in Commands are known to this stub, so any other name, such
            // as "*" or a trap or inform command, throws KeyNotFoundException here. SharpSnmpLib's
            // HandlerMapping accepts those names.
            _command = Commands[command.ToUpperInvariant()];
            Handler = handler;
        }

        public IMessageHandler Handler { get; }

        internal bool CanHandle(SnmpMessage message) => message.TypeCode() == _command && _versions.Contains(message.Version.ToString());
    }

    public sealed class MessageHandlerFactory
    {
        private readonly HandlerMapping[] _mappings;

        public MessageHandlerFactory(HandlerMapping[] mappings) { _mappings = mappings; }

        public IMessageHandler GetHandler(SnmpMessage message) => _mappings.FirstOrDefault(m => m.CanHandle(message))?.Handler;
    }

    public interface IMembershipProvider
    {
        bool AuthenticateRequest(ISnmpContext context);
    }

    /// <summary>Reads with the get or the set community, SET only with the set community.</summary>
    public abstract class CommunityMembershipProvider : IMembershipProvider
    {
        private readonly VersionCode _version;
        private readonly OctetString _get;
        private readonly OctetString _set;

        protected CommunityMembershipProvider(VersionCode version, OctetString getCommunity, OctetString setCommunity)
        {
            _version = version;
            _get = getCommunity;
            _set = setCommunity;
        }

        public bool AuthenticateRequest(ISnmpContext context)
        {
            var request = context.Request;
            return request.Version == _version && (request.Parameters.UserName.Equals(_set)
                || (request.TypeCode() != SnmpType.SetRequestPdu && request.Parameters.UserName.Equals(_get)));
        }
    }

    public sealed class Version1MembershipProvider : CommunityMembershipProvider
    {
        public Version1MembershipProvider(OctetString getCommunity, OctetString setCommunity) : base(VersionCode.V1, getCommunity, setCommunity) { }
    }

    public sealed class Version2MembershipProvider : CommunityMembershipProvider
    {
        public Version2MembershipProvider(OctetString getCommunity, OctetString setCommunity) : base(VersionCode.V2, getCommunity, setCommunity) { }
    }

    /// <summary>v3 requests reach the pipeline only after the USM checks passed.</summary>
    public sealed class Version3MembershipProvider : IMembershipProvider
    {
        public bool AuthenticateRequest(ISnmpContext context) => context.Request.Version == VersionCode.V3;
    }

    public sealed class ComposedMembershipProvider : IMembershipProvider
    {
        private readonly IMembershipProvider[] _providers;

        public ComposedMembershipProvider(IMembershipProvider[] providers) { _providers = providers; }

        public bool AuthenticateRequest(ISnmpContext context) => _providers.Any(p => p.AuthenticateRequest(context));
    }

    public interface ILogger
    {
        void Log(ISnmpContext context);
    }

    public interface ISnmpContext
    {
        ListenerBinding Binding { get; }
        IPEndPoint Sender { get; }
        SnmpMessage Request { get; }
        SnmpMessage Response { get; }
        DateTime CreatedTime { get; }
    }

    internal sealed class SnmpContext : ISnmpContext
    {
        public ListenerBinding Binding { get; set; }
        public IPEndPoint Sender { get; set; }
        public SnmpMessage Request { get; set; }
        public SnmpMessage Response { get; set; }
        public DateTime CreatedTime { get; } = DateTime.Now;
    }

    public sealed class SnmpApplicationFactory
    {
        public SnmpApplicationFactory(ILogger logger, ObjectStore store, IMembershipProvider membershipProvider, MessageHandlerFactory factory)
        {
            Logger = logger;
            Store = store;
            MembershipProvider = membershipProvider;
            Factory = factory;
        }

        internal ILogger Logger { get; }
        internal ObjectStore Store { get; }
        internal IMembershipProvider MembershipProvider { get; }
        internal MessageHandlerFactory Factory { get; }
    }

    /// <summary>The engine's identity for USM: engine ID, boots, time and the report counters.</summary>
    public sealed class EngineGroup
    {
        private readonly DateTime _start = DateTime.UtcNow;
        private readonly int[] _counters = new int[7];

        public EngineGroup()
        {
            var id = new byte[13];
            new Random().NextBytes(id);
            Array.Copy(new byte[] { 0x80, 0, 0, 0, 5 }, id, 5);
            EngineId = new OctetString(id);
        }

        public OctetString EngineId { get; internal set; }
        public int EngineBoots => 1;
        public int EngineTime => (int)(DateTime.UtcNow - _start).TotalSeconds;
        internal uint Count(int index) => (uint)Interlocked.Increment(ref _counters[index]);
    }

    public sealed class SnmpEngine : IDisposable
    {
        private readonly SnmpApplicationFactory _factory;
        private readonly EngineGroup _group;

        public SnmpEngine(SnmpApplicationFactory factory, Listener listener, EngineGroup group)
        {
            _factory = factory;
            _group = group;
            Listener = listener;
            Listener.MessageReceived += OnMessageReceived;
        }

        public Listener Listener { get; }
        public bool Active => Listener.Active;
        public event EventHandler<ExceptionRaisedEventArgs> ExceptionRaised;

        public void Start() => Listener.Start();

        public void Stop() => Listener.Stop();

        public void Dispose()
        {
            Listener.MessageReceived -= OnMessageReceived;
            Listener.Dispose();
        }

        /// <summary>Answers one datagram: USM report, or membership check, handler and response. Refused requests get no answer.</summary>
        private void OnMessageReceived(object sender, MessageReceivedEventArgs e)
        {
            SnmpContext context = null;
            try
            {
                var request = SnmpMessage.Parse(e.Bytes, Listener.Users, _group, out var report);
                if (report != null) e.Binding.SendResponse(report.ToBytes(), e.Sender);
                if (request == null) return;
                context = new SnmpContext { Binding = e.Binding, Sender = e.Sender, Request = request };
                var handler = _factory.Factory.GetHandler(request);
                if (handler == null || !_factory.MembershipProvider.AuthenticateRequest(context)) return;
                context.Response = request.Reply(handler.Handle(request.Pdu(), _factory.Store), _group);
                e.Binding.SendResponse(context.Response.ToBytes(), e.Sender);
            }
            catch (Exception ex)
            {
                ExceptionRaised?.Invoke(this, new ExceptionRaisedEventArgs(ex));
            }
            finally
            {
                if (context != null) _factory.Logger.Log(context);
            }
        }
    }
}
