/*
 * Computes the digest "response" a client should send for a given password, so that it can be
 * compared with what the client actually sent. The base class builds HA1 as
 * MD5(user:realm:password) and HA2 as MD5(method:uri), both as hex text. The two subclasses
 * combine these with the nonce, one without qop and one with the qop=auth fields. DigestValidator
 * picks an encoder from the header's Qop and compares the result with the received Response.
 */
namespace Onvif.Security.DigestAuth
{
    /// <summary>The expected "response" of a digest header for a password (RFC 2617, MD5).</summary>
    internal abstract class DigestEncoderBase
    {
        protected readonly MD5Encoder md5Encoder;

        protected DigestEncoderBase(MD5Encoder md5Encoder)
        {
            this.md5Encoder = md5Encoder;
        }

        public abstract string CreateResponse(DigestHeader digestHeader, string password);

        protected string CreateHa1(DigestHeader digestHeader, string password)
        {
            return md5Encoder.Encode($"{digestHeader.UserName}:{digestHeader.Realm}:{password}");
        }

        protected string CreateHa2(DigestHeader digestHeader)
        {
            return md5Encoder.Encode($"{digestHeader.Method}:{digestHeader.Uri}");
        }
    }

    internal class DefaultDigestEncoder : DigestEncoderBase
    {
        public DefaultDigestEncoder(MD5Encoder md5Encoder) : base(md5Encoder) { }

        public override string CreateResponse(DigestHeader digestHeader, string password)
        {
            // Without qop the result is MD5(HA1:nonce:HA2).
            return md5Encoder.Encode($"{CreateHa1(digestHeader, password)}:{digestHeader.Nonce}:{CreateHa2(digestHeader)}");
        }
    }

    internal class AuthDigestEncoder : DigestEncoderBase
    {
        public AuthDigestEncoder(MD5Encoder md5Encoder) : base(md5Encoder) { }

        public override string CreateResponse(DigestHeader digestHeader, string password)
        {
            // With qop=auth the nc and cnonce values and the literal "auth" are placed between
            // nonce and HA2. The nc value is used exactly as the client sent it.
            return md5Encoder.Encode($"{CreateHa1(digestHeader, password)}:{digestHeader.Nonce}:{digestHeader.NonceCounter}:{digestHeader.Cnonce}:auth:{CreateHa2(digestHeader)}");
        }
    }

    internal class DigestValidator
    {
        readonly DigestEncoders digestEncoders;

        public DigestValidator(DigestEncoders digestEncoders)
        {
            this.digestEncoders = digestEncoders;
        }

        public virtual bool Validate(DigestHeader digestHeader, string password)
        {
            // String == is an ordinal, case-sensitive comparison, and MD5Encoder yields lower-case
            // hex, so the client's response must be lower-case hex to match.
            return digestHeader.Response == digestEncoders.GetEncoder(digestHeader.Qop).CreateResponse(digestHeader, password);
        }
    }
}
