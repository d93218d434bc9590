/*
 * Holds the fields of one HTTP Digest exchange, whether parsed from a client's header or set for a
 * server challenge. From those fields it renders a challenge value: "Digest " followed by
 * comma-separated key=value items.
 */
using System.Collections.Generic;

namespace Onvif.Security.DigestAuth
{
    internal enum DigestQop
    {
        None,
        Auth
    }

    internal enum DigestAlgorithm
    {
        MD5
    }

    /// <summary>
    /// The fields of an HTTP Digest challenge (WWW-Authenticate) or of a client's Authorization header (RFC 2617).
    /// </summary>
    internal class DigestHeader
    {
        public string Realm { get; set; }
        public string Domain { get; set; }
        public string Nonce { get; set; }
        public DigestQop Qop { get; set; }
        public bool Stale { get; set; }
        public DigestAlgorithm Algoritm { get; set; }
        public string UserName { get; set; }
        public string Uri { get; set; }
        public string Response { get; set; }
        public string Cnonce { get; set; }
        public string NonceCounter { get; set; }
        public string Method { get; set; }

        /// <summary>
        /// Realm, domain and nonce are inserted verbatim in quotes, and algorithm is the enum name.
        /// Qop and stale appear only when set. Example: Realm R, Domain D, Nonce N, Qop Auth gives
        /// Digest realm="R", domain="D", nonce="N", algorithm=MD5, qop="auth".
        /// </summary>
        public string GenerateHeaderString()
        {
            var parts = new List<string> { $"realm=\"{Realm}\"", $"domain=\"{Domain}\"", $"nonce=\"{Nonce}\"", $"algorithm={Algoritm}" };
            if (Qop == DigestQop.Auth)
                parts.Add("qop=\"auth\"");
            if (Stale)
                parts.Add("stale=true");
            return "Digest " + string.Join(", ", parts);
        }
    }
}
