// Replacement for the SharpSnmpLib messaging classes (not the real library): SNMP v1/v2c/v3
// messages (RFC 3412/3414 USM with discovery and report), the UDP listener and trap sending,
// written from the plug-in's calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Lextm.SharpSnmpLib.Pipeline;
using Lextm.SharpSnmpLib.Security;

namespace Lextm.SharpSnmpLib.Messaging
{
    /// <summary>For v1/v2c UserName is the community.</summary>
    public sealed class SecurityParameters
    {
        public OctetString EngineId { get; set; } = new OctetString(new byte[0]);
        public int EngineBoots { get; set; }
        public int EngineTime { get; set; }
        public OctetString UserName { get; set; }
    }

    public class SnmpMessage
    {
        private const int MaxSize = 65507;

        public VersionCode Version { get; internal set; }
        public SecurityParameters Parameters { get; internal set; }
        internal int MessageId { get; set; }
        /// <summary>v3 msgFlags: 1 auth, 2 priv, 4 reportable.</summary>
        internal int Flags { get; set; }
        internal IPrivacyProvider Privacy { get; set; }
        internal OctetString ContextName { get; set; } = new OctetString(new byte[0]);
        internal SnmpPdu Body { get; set; }

        public SnmpPdu Pdu() => Body;
        public SnmpType TypeCode() => Body?.TypeCode ?? SnmpType.Unknown;

        public byte[] ToBytes()
        {
            if (Version != VersionCode.V3)
                return Ber.Seq(0x30, new[] { Ber.Int((int)Version), Parameters.UserName.ToBytes(), Body.ToBytes() });
            var p = Parameters;
            var engineId = p.EngineId.GetRaw();
            var scoped = Ber.Seq(0x30, new[] { p.EngineId.ToBytes(), ContextName.ToBytes(), Body.ToBytes() });
            var privParams = new byte[0];
            var data = (Flags & 2) != 0 ? Ber.Oct(Privacy.Encrypt(scoped, engineId, p.EngineBoots, p.EngineTime, out privParams)) : scoped;
            var head = Ber.Int(3).Concat(Ber.Seq(0x30, new[] { Ber.Int(MessageId), Ber.Int(MaxSize), Ber.Oct(new[] { (byte)Flags }), Ber.Int(3) })).ToArray();
            var before = new[] { p.EngineId.ToBytes(), Ber.Int(p.EngineBoots), Ber.Int(p.EngineTime), p.UserName.ToBytes() }.SelectMany(x => x).ToArray();
            byte[] auth = Ber.Oct(new byte[(Flags & 1) != 0 ? 12 : 0]), priv = Ber.Oct(privParams);
            var message = Ber.Seq(0x30, new[] { head, Ber.Oct(Ber.Seq(0x30, new[] { before, auth, priv })), data });
            if ((Flags & 1) == 0) return message;
            // The digest goes into the 12 zero bytes of msgAuthenticationParameters, which end the
            // security parameters just before the privacy parameters.
            var at = message.Length - data.Length - priv.Length - auth.Length + 2;
            Array.Copy(Privacy.AuthenticationProvider.ComputeHash(message, engineId), 0, message, at, 12);
            return message;
        }

        /// <summary>The security level a provider gives: 1 auth, 2 priv.</summary>
        internal static int Level(IPrivacyProvider privacy) => privacy == null ? 0
            : (privacy.AuthenticationProvider != null ? 1 : 0) | (privacy is DESPrivacyProvider || privacy is AESPrivacyProvider ? 2 : 0);

        /// <summary>A response to this request carrying the given PDU.</summary>
        internal SnmpMessage Reply(SnmpPdu pdu, EngineGroup group) => new SnmpMessage
        {
            Version = Version, MessageId = MessageId, Flags = Flags & 3, Privacy = Privacy, ContextName = ContextName, Body = pdu,
            Parameters = Version != VersionCode.V3 ? Parameters : new SecurityParameters { EngineId = group.EngineId, EngineBoots = group.EngineBoots, EngineTime = group.EngineTime, UserName = Parameters.UserName }
        };

        /// <summary>Decodes a request; for v3 runs the USM checks and sets report when one must be answered instead.</summary>
        internal static SnmpMessage Parse(byte[] b, UserRegistry users, EngineGroup group, out SnmpMessage report)
        {
            report = null;
            var p = 0;
            Ber.Header(b, ref p, out _);
            var version = (VersionCode)Ber.Int(b, ref p);
            if (version != VersionCode.V3)
                return new SnmpMessage { Version = version, Parameters = new SecurityParameters { UserName = new OctetString(Ber.Next(b, ref p, out _)) }, Body = SnmpPdu.Parse(b, ref p) };
            var m = new SnmpMessage { Version = version, Parameters = new SecurityParameters() };
            Ber.Header(b, ref p, out _);
            m.MessageId = Ber.Int(b, ref p);
            Ber.Int(b, ref p);
            m.Flags = Ber.Next(b, ref p, out _)[0];
            Ber.Int(b, ref p);
            Ber.Header(b, ref p, out _);
            Ber.Header(b, ref p, out _);
            var sp = m.Parameters;
            sp.EngineId = new OctetString(Ber.Next(b, ref p, out _));
            sp.EngineBoots = Ber.Int(b, ref p);
            sp.EngineTime = Ber.Int(b, ref p);
            sp.UserName = new OctetString(Ber.Next(b, ref p, out _));
            var authLength = Ber.Header(b, ref p, out _);
            var authAt = p;
            p += authLength;
            var privParams = Ber.Next(b, ref p, out _);
            var data = b;
            if (b[p] == 0x04) data = Ber.Next(b, ref p, out _);
            else m.ParseScoped(b, p);

            // RFC 3414 3.2: engine, user, level, digest, time window, decryption.
            var privacy = users.Find(sp.UserName);
            var reportIndex = !sp.EngineId.Equals(group.EngineId) ? 4 : privacy == null ? 3 : Level(privacy) != (m.Flags & 3) ? 1 : 0;
            if (reportIndex == 0 && (m.Flags & 1) != 0)
            {
                var copy = (byte[])b.Clone();
                Array.Clear(copy, authAt, authLength);
                var digest = privacy.AuthenticationProvider.ComputeHash(copy, sp.EngineId.GetRaw());
                reportIndex = authLength != 12 || !digest.SequenceEqual(b.Skip(authAt).Take(12)) ? 5
                    : sp.EngineBoots != group.EngineBoots || Math.Abs(sp.EngineTime - group.EngineTime) > 150 ? 2 : 0;
            }
            m.Privacy = privacy;
            if (reportIndex == 0 && (m.Flags & 2) != 0)
            {
                try { m.ParseScoped(privacy.Decrypt(data, sp.EngineId.GetRaw(), sp.EngineBoots, sp.EngineTime, privParams), 0); }
                catch (Exception) { reportIndex = 6; }
            }
            if (reportIndex == 0) return m;
            if ((m.Flags & 4) == 0) return null;
            report = new SnmpMessage
            {
                Version = version, MessageId = m.MessageId, Flags = reportIndex == 2 ? 1 : 0, Privacy = privacy,
                Parameters = new SecurityParameters { EngineId = group.EngineId, EngineBoots = group.EngineBoots, EngineTime = group.EngineTime, UserName = sp.UserName },
                Body = new SnmpPdu(SnmpType.ReportPdu, m.Body?.RequestId.ToInt32 ?? 0, 0, 0,
                    new[] { new Variable(new ObjectIdentifier("1.3.6.1.6.3.15.1.1." + reportIndex + ".0"), new Data(SnmpType.Counter32, group.Count(reportIndex))) })
            };
            return null;
        }

        private void ParseScoped(byte[] b, int p)
        {
            Ber.Header(b, ref p, out _);
            Ber.Next(b, ref p, out _);
            ContextName = new OctetString(Ber.Next(b, ref p, out _));
            Body = SnmpPdu.Parse(b, ref p);
        }
    }

    public sealed class TrapV2Message : SnmpMessage
    {
        /// <summary>
        /// The maxMessageSize argument is ignored in this stub: ToBytes always writes 65507 as
        /// msgMaxSize, whereas SharpSnmpLib's TrapV2Message puts the given size in the message
        /// header.
        /// </summary>
        public TrapV2Message(VersionCode version, int messageId, int requestId, OctetString userName, ObjectIdentifier enterprise, uint time,
            IList<Variable> variables, IPrivacyProvider privacy, int maxMessageSize, OctetString engineId, int engineBoots, int engineTime)
        {
            Version = version;
            MessageId = messageId;
            Privacy = privacy;
            Flags = Level(privacy);
            Parameters = new SecurityParameters { EngineId = engineId, EngineBoots = engineBoots, EngineTime = engineTime, UserName = userName };
            Body = Messenger.TrapPdu(requestId, enterprise, time, variables);
        }

        public void Send(IPEndPoint receiver) => Messenger.Send(ToBytes(), receiver);
    }

    public static class Messenger
    {
        internal static SnmpPdu TrapPdu(int requestId, ObjectIdentifier enterprise, uint timestamp, IList<Variable> variables) =>
            new SnmpPdu(SnmpType.TrapV2Pdu, requestId, 0, 0, new[]
            {
                new Variable(new ObjectIdentifier("1.3.6.1.2.1.1.3.0"), new Data(SnmpType.TimeTicks, timestamp)),
                new Variable(new ObjectIdentifier("1.3.6.1.6.3.1.1.4.1.0"), enterprise)
            }.Concat(variables).ToList());

        internal static void Send(byte[] bytes, IPEndPoint receiver)
        {
            using (var udp = new UdpClient(receiver.AddressFamily)) udp.Send(bytes, bytes.Length, receiver);
        }

        /// <summary>
        /// This stub sends the trap in whatever version it is given, with the community in the
        /// second field, while SharpSnmpLib's SendTrapV2 throws an ArgumentException for any
        /// version other than v2c.
        /// </summary>
        public static void SendTrapV2(int requestId, VersionCode version, IPEndPoint receiver, OctetString community, ObjectIdentifier enterprise, uint timestamp, IList<Variable> variables)
        {
            Send(new SnmpMessage { Version = version, Parameters = new SecurityParameters { UserName = community }, Body = TrapPdu(requestId, enterprise, timestamp, variables) }.ToBytes(), receiver);
        }
    }

    public sealed class PortInUseException : Exception
    {
        public PortInUseException(string message, IPEndPoint endpoint, Exception inner) : base(message, inner) { Endpoint = endpoint; }
        public IPEndPoint Endpoint { get; }
    }

    public sealed class ExceptionRaisedEventArgs : EventArgs
    {
        public ExceptionRaisedEventArgs(Exception exception) { Exception = exception; }
        public Exception Exception { get; }
    }

    public sealed class MessageReceivedEventArgs : EventArgs
    {
        internal MessageReceivedEventArgs(ListenerBinding binding, IPEndPoint sender, byte[] bytes) { Binding = binding; Sender = sender; Bytes = bytes; }
        public ListenerBinding Binding { get; }
        public IPEndPoint Sender { get; }
        public byte[] Bytes { get; }
        public override string ToString() => $"{Bytes.Length} bytes from {Sender} on {Binding.Endpoint}";
    }

    /// <summary>One UDP socket with its receive thread.</summary>
    public sealed class ListenerBinding
    {
        private Socket _socket;

        internal ListenerBinding(IPEndPoint endpoint) { Endpoint = endpoint; }

        public IPEndPoint Endpoint { get; }

        internal void Start(Listener listener)
        {
            _socket = new Socket(Endpoint.AddressFamily, SocketType.Dgram, ProtocolType.Udp) { ReceiveTimeout = 500 };
            try { _socket.Bind(Endpoint); }
            catch (SocketException ex) when (ex.SocketErrorCode == SocketError.AddressAlreadyInUse)
            {
                _socket.Close();
                throw new PortInUseException($"Endpoint {Endpoint} is already in use.", Endpoint, ex);
            }
            var socket = _socket;
            new Thread(() =>
            {
                var buffer = new byte[65536];
                while (socket == _socket)
                {
                    EndPoint remote = new IPEndPoint(IPAddress.Any, 0);
                    int count;
                    try { count = socket.ReceiveFrom(buffer, ref remote); }
                    catch (Exception ex)
                    {
                        if (socket == _socket && !(ex is SocketException se && se.SocketErrorCode == SocketError.TimedOut)) listener.Raise(ex);
                        continue;
                    }
                    listener.Receive(new MessageReceivedEventArgs(this, (IPEndPoint)remote, buffer.Take(count).ToArray()));
                }
            }) { IsBackground = true, Name = "SNMP " + Endpoint }.Start();
        }

        internal void Stop()
        {
            var socket = _socket;
            _socket = null;
            socket?.Close();
        }

        public void SendResponse(byte[] bytes, EndPoint receiver) => _socket?.SendTo(bytes, receiver);
    }

    public sealed class Listener : IDisposable
    {
        private readonly List<ListenerBinding> _bindings = new List<ListenerBinding>();

        public UserRegistry Users { get; set; } = new UserRegistry();
        public bool Active { get; private set; }
        public event EventHandler<MessageReceivedEventArgs> MessageReceived;
        public event EventHandler<ExceptionRaisedEventArgs> ExceptionRaised;

        public void AddBinding(IPEndPoint endpoint) => _bindings.Add(new ListenerBinding(endpoint));

        public void ClearBindings()
        {
            Stop();
            _bindings.Clear();
        }

        public void Start()
        {
            try { foreach (var binding in _bindings) binding.Start(this); }
            catch (PortInUseException) { Stop(); throw; }
            Active = true;
        }

        public void Stop()
        {
            foreach (var binding in _bindings) binding.Stop();
            Active = false;
        }

        public void Dispose() => ClearBindings();

        internal void Receive(MessageReceivedEventArgs e)
        {
            try { MessageReceived?.Invoke(this, e); }
            catch (Exception ex) { Raise(ex); }
        }

        internal void Raise(Exception ex) => ExceptionRaised?.Invoke(this, new ExceptionRaisedEventArgs(ex));
    }
}
