// Replacement for the SharpSnmpLib USM security classes (not the real library): users, key
// localisation (RFC 3414 A.2), HMAC-MD5-96 / HMAC-SHA1-96, DES-CBC (RFC 3414) and AES-128-CFB
// (RFC 3826), written from the plug-in's calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;

namespace Lextm.SharpSnmpLib.Security
{
    public sealed class UserRegistry
    {
        private readonly Dictionary<OctetString, IPrivacyProvider> _users = new Dictionary<OctetString, IPrivacyProvider>();

        public void Add(OctetString userName, IPrivacyProvider provider) => _users[userName] = provider;

        public IPrivacyProvider Find(OctetString userName) => _users.TryGetValue(userName, out var p) ? p : null;
    }

    public interface IAuthenticationProvider
    {
        /// <summary>A password turned into a key with this provider's hash and localised to the engine.</summary>
        byte[] LocalizeKey(byte[] password, byte[] engineId);

        /// <summary>The first 12 bytes of the HMAC of the message under this provider's localised key.</summary>
        byte[] ComputeHash(byte[] message, byte[] engineId);
    }

    public abstract class HashAuthenticationProvider : IAuthenticationProvider
    {
        private readonly Func<HashAlgorithm> _hash;
        private readonly Func<byte[], HMAC> _hmac;
        private readonly Dictionary<string, byte[]> _keys = new Dictionary<string, byte[]>();

        private readonly byte[] _password;

        protected HashAuthenticationProvider(OctetString password, Func<HashAlgorithm> hash, Func<byte[], HMAC> hmac)
        {
            _password = password.GetRaw();
            _hash = hash;
            _hmac = hmac;
        }

        public byte[] LocalizeKey(byte[] password, byte[] engineId)
        {
            byte[] ku;
            lock (_keys)
            {
                var name = Convert.ToBase64String(password);
                if (!_keys.TryGetValue(name, out ku))
                {
                    var stream = new byte[1048576];
                    for (var i = 0; i < stream.Length && password.Length > 0; i++) stream[i] = password[i % password.Length];
                    using (var h = _hash()) _keys[name] = ku = h.ComputeHash(stream);
                }
            }
            using (var h = _hash()) return h.ComputeHash(ku.Concat(engineId).Concat(ku).ToArray());
        }

        public byte[] ComputeHash(byte[] message, byte[] engineId)
        {
            using (var h = _hmac(LocalizeKey(_password, engineId))) return h.ComputeHash(message).Take(12).ToArray();
        }
    }

    public sealed class MD5AuthenticationProvider : HashAuthenticationProvider
    {
        public MD5AuthenticationProvider(OctetString phrase) : base(phrase, MD5.Create, k => new HMACMD5(k)) { }
    }

    public sealed class SHA1AuthenticationProvider : HashAuthenticationProvider
    {
        public SHA1AuthenticationProvider(OctetString phrase) : base(phrase, SHA1.Create, k => new HMACSHA1(k)) { }
    }

    public interface IPrivacyProvider
    {
        /// <summary>Null when the user has no authentication.</summary>
        IAuthenticationProvider AuthenticationProvider { get; }

        /// <summary>Null when the user has no privacy; else the cipher text and its privacy parameters (salt).</summary>
        byte[] Encrypt(byte[] data, byte[] engineId, int boots, int time, out byte[] privacyParameters);

        byte[] Decrypt(byte[] data, byte[] engineId, int boots, int time, byte[] privacyParameters);
    }

    public class DefaultPrivacyProvider : IPrivacyProvider
    {
        private static long _salt = DateTime.UtcNow.Ticks;

        public DefaultPrivacyProvider(IAuthenticationProvider auth) : this(null, auth) { }

        protected DefaultPrivacyProvider(OctetString phrase, IAuthenticationProvider auth)
        {
            Phrase = phrase?.GetRaw();
            AuthenticationProvider = auth;
        }

        public IAuthenticationProvider AuthenticationProvider { get; }
        protected byte[] Phrase { get; }
        protected static long NextSalt() => Interlocked.Increment(ref _salt);
        protected byte[] Key(byte[] engineId) => AuthenticationProvider.LocalizeKey(Phrase, engineId);
        protected static byte[] BigEndian(long value, int size) => Enumerable.Range(0, size).Select(i => (byte)(value >> (8 * (size - 1 - i)))).ToArray();

        public virtual byte[] Encrypt(byte[] data, byte[] engineId, int boots, int time, out byte[] privacyParameters)
        {
            // This stub gives null cipher text and empty privacy parameters, unlike SharpSnmpLib's
            // DefaultPrivacyProvider, which hands the data back unchanged. SnmpMessage calls
            // Encrypt only when the priv flag is set, and Level sets that flag only for DES and
            // AES providers.
            privacyParameters = new byte[0];
            return null;
        }

        public virtual byte[] Decrypt(byte[] data, byte[] engineId, int boots, int time, byte[] privacyParameters) => data;
    }

    /// <summary>DES-CBC: key and pre-IV from the localised key, salt = engine boots and a counter.</summary>
    public sealed class DESPrivacyProvider : DefaultPrivacyProvider
    {
        public DESPrivacyProvider(OctetString phrase, IAuthenticationProvider auth) : base(phrase, auth) { }

        public override byte[] Encrypt(byte[] data, byte[] engineId, int boots, int time, out byte[] privacyParameters)
        {
            privacyParameters = BigEndian(boots, 4).Concat(BigEndian(NextSalt(), 4)).ToArray();
            return Run(data.Concat(new byte[(8 - data.Length % 8) % 8]).ToArray(), engineId, privacyParameters, true);
        }

        public override byte[] Decrypt(byte[] data, byte[] engineId, int boots, int time, byte[] privacyParameters)
        {
            if (privacyParameters.Length != 8 || data.Length % 8 != 0) throw new CryptographicException("Invalid DES data.");
            return Run(data, engineId, privacyParameters, false);
        }

        private byte[] Run(byte[] data, byte[] engineId, byte[] salt, bool encrypt)
        {
            var key = Key(engineId);
            var iv = key.Skip(8).Take(8).Select((b, i) => (byte)(b ^ salt[i])).ToArray();
            using (var des = DES.Create())
            {
                des.Mode = CipherMode.CBC;
                des.Padding = PaddingMode.None;
                using (var t = encrypt ? des.CreateEncryptor(key.Take(8).ToArray(), iv) : des.CreateDecryptor(key.Take(8).ToArray(), iv))
                    return t.TransformFinalBlock(data, 0, data.Length);
            }
        }
    }

    /// <summary>AES-128-CFB: key from the localised key, IV = engine boots, engine time and an 8-byte salt.</summary>
    public sealed class AESPrivacyProvider : DefaultPrivacyProvider
    {
        public AESPrivacyProvider(OctetString phrase, IAuthenticationProvider auth) : base(phrase, auth) { }

        public override byte[] Encrypt(byte[] data, byte[] engineId, int boots, int time, out byte[] privacyParameters)
        {
            privacyParameters = BigEndian(NextSalt(), 8);
            return Run(data, engineId, boots, time, privacyParameters, true);
        }

        public override byte[] Decrypt(byte[] data, byte[] engineId, int boots, int time, byte[] privacyParameters)
        {
            if (privacyParameters.Length != 8) throw new CryptographicException("Invalid AES salt.");
            return Run(data, engineId, boots, time, privacyParameters, false);
        }

        private byte[] Run(byte[] data, byte[] engineId, int boots, int time, byte[] salt, bool encrypt)
        {
            var register = BigEndian(boots, 4).Concat(BigEndian(time, 4)).Concat(salt).ToArray();
            var stream = new byte[16];
            var result = new byte[data.Length];
            using (var aes = Aes.Create())
            {
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.None;
                using (var e = aes.CreateEncryptor(Key(engineId).Take(16).ToArray(), new byte[16]))
                {
                    for (var i = 0; i < data.Length; i += 16)
                    {
                        e.TransformBlock(register, 0, 16, stream, 0);
                        var n = Math.Min(16, data.Length - i);
                        for (var j = 0; j < n; j++) result[i + j] = (byte)(data[i + j] ^ stream[j]);
                        Array.Copy(encrypt ? result : data, i, register, 0, n);
                    }
                }
            }
            return result;
        }
    }
}
