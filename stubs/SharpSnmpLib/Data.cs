// Replacement for the SharpSnmpLib data types (not the real library): BER encoding of the SNMP
// values, object identifiers, variable bindings and PDUs, written from the plug-in's calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Ntcip.Tests")]

namespace Lextm.SharpSnmpLib
{
    public enum SnmpType
    {
        Unknown = -1, Integer32 = 0x02, OctetString = 0x04, Null = 0x05, ObjectIdentifier = 0x06, Sequence = 0x30,
        IPAddress = 0x40, Counter32 = 0x41, Gauge32 = 0x42, TimeTicks = 0x43, Opaque = 0x44, Counter64 = 0x46,
        NoSuchObject = 0x80, NoSuchInstance = 0x81, EndOfMibView = 0x82,
        GetRequestPdu = 0xA0, GetNextRequestPdu = 0xA1, ResponsePdu = 0xA2, SetRequestPdu = 0xA3, TrapV1Pdu = 0xA4,
        GetBulkRequestPdu = 0xA5, InformRequestPdu = 0xA6, TrapV2Pdu = 0xA7, ReportPdu = 0xA8
    }

    public enum VersionCode { V1 = 0, V2 = 1, V3 = 3 }

    public enum ErrorCode
    {
        NoError, TooBig, NoSuchName, BadValue, ReadOnly, GenError, NoAccess, WrongType, WrongLength, WrongEncoding,
        WrongValue, NoCreation, InconsistentValue, ResourceUnavailable, CommitFailed, UndoFailed, AuthorizationError,
        NotWritable, InconsistentName
    }

    public interface ISnmpData
    {
        SnmpType TypeCode { get; }
        /// <summary>The whole tag-length-value encoding.</summary>
        byte[] ToBytes();
    }

    public static class ByteTool
    {
        /// <summary>Hex digits (spaces allowed) to bytes.</summary>
        public static byte[] Convert(string hex)
        {
            hex = hex.Replace(" ", string.Empty);
            return Enumerable.Range(0, hex.Length / 2).Select(i => System.Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
        }
    }

    /// <summary>BER reading and writing.</summary>
    internal static class Ber
    {
        internal static byte[] Tlv(int tag, byte[] content)
        {
            var n = content.Length;
            var len = n < 0x80 ? new[] { (byte)n } : n < 0x100 ? new byte[] { 0x81, (byte)n } : new byte[] { 0x82, (byte)(n >> 8), (byte)n };
            return new[] { (byte)tag }.Concat(len).Concat(content).ToArray();
        }

        internal static byte[] Seq(int tag, IEnumerable<byte[]> items) => Tlv(tag, items.SelectMany(i => i).ToArray());

        internal static byte[] Int(long value)
        {
            var bytes = new List<byte>();
            do { bytes.Insert(0, (byte)value); value >>= 8; }
            while (!(value == 0 && (bytes[0] & 0x80) == 0) && !(value == -1 && (bytes[0] & 0x80) != 0));
            return Tlv(0x02, bytes.ToArray());
        }

        internal static byte[] Oct(byte[] content) => Tlv(0x04, content);

        /// <summary>Reads a tag and length at p, leaving p at the content; returns the length.</summary>
        internal static int Header(byte[] b, ref int p, out int tag)
        {
            tag = b[p++];
            int len = b[p++];
            if ((len & 0x80) != 0)
            {
                var n = len & 0x7F;
                for (len = 0; n > 0; n--) len = (len << 8) | b[p++];
            }
            if (len < 0 || p + len > b.Length) throw new FormatException("Truncated BER data.");
            return len;
        }

        /// <summary>Reads one whole element at p and returns its content.</summary>
        internal static byte[] Next(byte[] b, ref int p, out int tag)
        {
            var len = Header(b, ref p, out tag);
            var content = new byte[len];
            Array.Copy(b, p, content, 0, len);
            p += len;
            return content;
        }

        internal static int Int(byte[] b, ref int p) => (int)Signed(Next(b, ref p, out _));

        internal static long Signed(byte[] c)
        {
            long v = c.Length > 0 && (c[0] & 0x80) != 0 ? -1 : 0;
            foreach (var x in c) v = (v << 8) | x;
            return v;
        }

        internal static ISnmpData Decode(byte[] b, ref int p)
        {
            var c = Next(b, ref p, out var tag);
            switch (tag)
            {
                case 0x02: return new Integer32((int)Signed(c));
                case 0x04: return new OctetString(c);
                case 0x06: return new ObjectIdentifier(c);
                // Every tag other than integer, octet string and object identifier comes back as
                // the internal Data type, whereas SharpSnmpLib decodes such values into its own
                // classes, such as Counter32, Gauge32, TimeTicks, IP and Null. Callers here can
                // tell them apart only by TypeCode. Data's ToString gives the number for counters,
                // gauges and time ticks, and the tag name with hex bytes for the rest.
                default: return new Data((SnmpType)tag, c);
            }
        }
    }

    /// <summary>Any other value (Null, counters, gauges, time ticks, addresses, v2 exceptions).</summary>
    internal sealed class Data : ISnmpData
    {
        private readonly byte[] _content;
        internal Data(SnmpType type, byte[] content) { TypeCode = type; _content = content; }
        internal Data(SnmpType type, uint value) : this(type, Ber.Int(value).Skip(2).ToArray()) { }
        public SnmpType TypeCode { get; }
        public byte[] ToBytes() => Ber.Tlv((int)TypeCode, _content);
        public override string ToString() => TypeCode >= SnmpType.Counter32 && TypeCode <= SnmpType.TimeTicks
            ? Ber.Signed(new byte[] { 0 }.Concat(_content).ToArray()).ToString() : $"{TypeCode} {BitConverter.ToString(_content)}".Trim();
    }

    public sealed class Integer32 : ISnmpData
    {
        public Integer32(int value) { ToInt32 = value; }
        /// <summary>
        /// ToInt32 is a property here, but SharpSnmpLib's Integer32 has a ToInt32() method, so
        /// calls written for one form do not compile against the other.
        /// </summary>
        public int ToInt32 { get; }
        public SnmpType TypeCode => SnmpType.Integer32;
        public byte[] ToBytes() => Ber.Int(ToInt32);
        public ErrorCode ToErrorCode() => (ErrorCode)ToInt32;
        public override string ToString() => ToInt32.ToString();
    }

    public sealed class OctetString : ISnmpData
    {
        private readonly byte[] _raw;
        public OctetString(string text) : this(Encoding.UTF8.GetBytes(text)) { }
        public OctetString(byte[] raw) { _raw = raw; }
        public SnmpType TypeCode => SnmpType.OctetString;
        public byte[] GetRaw() => _raw;
        public byte[] ToBytes() => Ber.Oct(_raw);
        public override string ToString() => Encoding.UTF8.GetString(_raw);
        public override bool Equals(object obj) => obj is OctetString o && o._raw.SequenceEqual(_raw);
        public override int GetHashCode() => ToString().GetHashCode();
    }

    public sealed class ObjectIdentifier : ISnmpData, IComparable<ObjectIdentifier>
    {
        private readonly uint[] _arcs;

        public ObjectIdentifier(string dotted)
        {
            _arcs = dotted.Trim('.').Split('.').Select(uint.Parse).ToArray();
        }

        internal ObjectIdentifier(byte[] c)
        {
            var arcs = new List<uint>();
            uint v = 0;
            foreach (var x in c)
            {
                v = (v << 7) | (uint)(x & 0x7F);
                if ((x & 0x80) != 0) continue;
                if (arcs.Count == 0) arcs.AddRange(new[] { Math.Min(v / 40, 2), v - Math.Min(v / 40, 2) * 40 });
                else arcs.Add(v);
                v = 0;
            }
            _arcs = arcs.ToArray();
        }

        public SnmpType TypeCode => SnmpType.ObjectIdentifier;

        public byte[] ToBytes()
        {
            var bytes = new List<byte>();
            var arcs = new[] { _arcs[0] * 40 + (_arcs.Length > 1 ? _arcs[1] : 0) }.Concat(_arcs.Skip(2));
            foreach (var arc in arcs)
            {
                var part = new List<byte> { (byte)(arc & 0x7F) };
                for (var v = arc >> 7; v > 0; v >>= 7) part.Insert(0, (byte)(0x80 | (v & 0x7F)));
                bytes.AddRange(part);
            }
            return Ber.Tlv(0x06, bytes.ToArray());
        }

        /// <summary>Lexicographic order of the arcs.</summary>
        public int CompareTo(ObjectIdentifier other)
        {
            for (var i = 0; i < Math.Min(_arcs.Length, other._arcs.Length); i++)
                if (_arcs[i] != other._arcs[i]) return _arcs[i].CompareTo(other._arcs[i]);
            return _arcs.Length.CompareTo(other._arcs.Length);
        }

        public override bool Equals(object obj) => obj is ObjectIdentifier o && CompareTo(o) == 0;
        public override int GetHashCode() => ToString().GetHashCode();
        public override string ToString() => string.Join(".", _arcs);
        public static bool operator ==(ObjectIdentifier a, ObjectIdentifier b) => ReferenceEquals(a, b) || (!ReferenceEquals(a, null) && a.Equals(b));
        public static bool operator !=(ObjectIdentifier a, ObjectIdentifier b) => !(a == b);
    }

    public sealed class Variable
    {
        public Variable(ObjectIdentifier id, ISnmpData data = null)
        {
            Id = id;
            Data = data ?? new Data(SnmpType.Null, new byte[0]);
        }

        public ObjectIdentifier Id { get; }
        public ISnmpData Data { get; }
        public override string ToString() => $"{Id}={Data}";
    }

    /// <summary>A PDU; for GETBULK the error status and index hold non-repeaters and max-repetitions.</summary>
    public sealed class SnmpPdu
    {
        public SnmpPdu(SnmpType type, int requestId, int errorStatus, int errorIndex, IList<Variable> variables)
        {
            TypeCode = type;
            RequestId = new Integer32(requestId);
            ErrorStatus = new Integer32(errorStatus);
            ErrorIndex = new Integer32(errorIndex);
            Variables = variables;
        }

        public SnmpType TypeCode { get; }
        public Integer32 RequestId { get; }
        public Integer32 ErrorStatus { get; }
        public Integer32 ErrorIndex { get; }
        public IList<Variable> Variables { get; }

        public byte[] ToBytes() => Ber.Seq((int)TypeCode, new[]
        {
            RequestId.ToBytes(), ErrorStatus.ToBytes(), ErrorIndex.ToBytes(),
            Ber.Seq(0x30, Variables.Select(v => Ber.Seq(0x30, new[] { v.Id.ToBytes(), v.Data.ToBytes() })))
        });

        internal static SnmpPdu Parse(byte[] b, ref int p)
        {
            Ber.Header(b, ref p, out var tag);
            int requestId = Ber.Int(b, ref p), status = Ber.Int(b, ref p), index = Ber.Int(b, ref p);
            var end = Ber.Header(b, ref p, out _) + p;
            var variables = new List<Variable>();
            while (p < end)
            {
                Ber.Header(b, ref p, out _);
                var id = (ObjectIdentifier)Ber.Decode(b, ref p);
                variables.Add(new Variable(id, Ber.Decode(b, ref p)));
            }
            return new SnmpPdu((SnmpType)tag, requestId, status, index, variables);
        }
    }
}
