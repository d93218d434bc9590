/*
 * Produces lower-case MD5 hex strings for digest authentication, either of a text directly or of
 * the text with a colon and a private key appended.
 */
using System.Security.Cryptography;
using System.Text;

namespace Onvif.Security.DigestAuth
{
    internal class MD5Encoder
    {
        /// <summary>Lower-case hex MD5 of the text, as digest authentication uses it.</summary>
        public virtual string Encode(string text)
        {
            using (var md5 = MD5.Create())
            {
                // Uses the UTF-8 bytes of the text. Two hex digits per byte of the 16-byte hash
                // give a 32-character result.
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
                var result = new StringBuilder(hash.Length * 2);
                foreach (var b in hash)
                    result.Append(b.ToString("x2"));
                return result.ToString();
            }
        }
    }

    internal class PrivateHashEncoder
    {
        readonly string privateKey;
        readonly MD5Encoder md5Encoder;

        public PrivateHashEncoder(string privateKey, MD5Encoder md5Encoder)
        {
            this.privateKey = privateKey;
            this.md5Encoder = md5Encoder;
        }

        public virtual string Encode(string text)
        {
            // Example: text "t" gives MD5("t:" + privateKey).
            return md5Encoder.Encode(text + ":" + privateKey);
        }
    }
}
