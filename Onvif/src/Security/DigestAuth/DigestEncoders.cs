/*
 * Maps each digest qop value to the encoder that computes its response. None and Auth share one
 * MD5 encoder, and GetEncoder throws KeyNotFoundException for any other value.
 */
using System.Collections.Generic;

namespace Onvif.Security.DigestAuth
{
    internal class DigestEncoders : Dictionary<DigestQop, DigestEncoderBase>
    {
        public DigestEncoders(MD5Encoder md5Encoder)
            : base()
        {
            this.Add(DigestQop.None, new DefaultDigestEncoder(md5Encoder));
            this.Add(DigestQop.Auth, new AuthDigestEncoder(md5Encoder));
        }

        public virtual DigestEncoderBase GetEncoder(DigestQop digestQop)
        {
            return this[digestQop];
        }
    }
}
