using System;
using System.Globalization;

namespace Onvif.Security.DigestAuth
{
    /// <summary>
    /// A nonce is Base64("ticks:hash"), the hash binding the time stamp to the server address with the private key,
    /// so the server can check its own nonces and their age without keeping them.
    /// </summary>
    internal class NonceGenerator
    {
        readonly PrivateHashEncoder privateHashEncoder;
        readonly Base64Converter base64Converter;

        public NonceGenerator(PrivateHashEncoder privateHashEncoder, Base64Converter base64Converter)
        {
            this.privateHashEncoder = privateHashEncoder;
            this.base64Converter = base64Converter;
        }

        public virtual string Generate(string ipAddress)
        {
            var timeStamp = DateTime.UtcNow.Ticks.ToString(CultureInfo.InvariantCulture);
            return base64Converter.Encode(timeStamp + ":" + privateHashEncoder.Encode(timeStamp + ":" + ipAddress));
        }
    }

    internal class NonceTimeStampParser
    {
        /// <summary>The time stamp of a decoded nonce, or null if it has none.</summary>
        public virtual DateTime? Parse(string decodedNonce)
        {
            var parts = decodedNonce?.Split(':');
            if (parts == null || parts.Length != 2 || !long.TryParse(parts[0], NumberStyles.None, CultureInfo.InvariantCulture, out var ticks))
                return null;
            return new DateTime(ticks, DateTimeKind.Utc);
        }
    }

    internal class NonceValidator
    {
        readonly PrivateHashEncoder privateHashEncoder;
        readonly Base64Converter base64Converter;
        readonly NonceTimeStampParser nonceTimeStampParser;
        readonly int staleTimeOut;

        public NonceValidator(PrivateHashEncoder privateHashEncoder, Base64Converter base64Converter, NonceTimeStampParser nonceTimeStampParser, int staleTimeOut)
        {
            this.privateHashEncoder = privateHashEncoder;
            this.base64Converter = base64Converter;
            this.nonceTimeStampParser = nonceTimeStampParser;
            this.staleTimeOut = staleTimeOut;
        }

        /// <summary>True if this server made the nonce for the address.</summary>
        public virtual bool Validate(string nonce, string ipAddress)
        {
            var decoded = Decode(nonce);
            if (nonceTimeStampParser.Parse(decoded) == null)
                return false;
            var timeStamp = decoded.Split(':')[0];
            return decoded == timeStamp + ":" + privateHashEncoder.Encode(timeStamp + ":" + ipAddress);
        }

        /// <summary>True if the nonce is older than the stale time-out (in seconds) or has no time stamp.</summary>
        public virtual bool IsStale(string nonce)
        {
            var timeStamp = nonceTimeStampParser.Parse(Decode(nonce));
            return timeStamp == null || DateTime.UtcNow - timeStamp.Value > TimeSpan.FromSeconds(staleTimeOut);
        }

        string Decode(string nonce)
        {
            try
            {
                return base64Converter.Decode(nonce);
            }
            catch (FormatException)
            {
                return null;
            }
        }
    }
}
