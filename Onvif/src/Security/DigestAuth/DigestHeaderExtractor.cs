/*
 * Turns an incoming WCF message into a DigestHeader. The Authorization header text is fetched and
 * checked for the "Digest " scheme. It is then parsed into key/value pairs, and the HTTP method is
 * added from the request property. Parsing walks the string once, cutting at commas outside double
 * quotes, and HeaderKeyValueSplitter splits each piece at its first separator.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel.Channels;

namespace Onvif.Security.DigestAuth
{
    /// <summary>Reads a client's "Authorization: Digest ..." header and the request method into a DigestHeader.</summary>
    internal class DigestHeaderExtractor
    {
        readonly AuthorizationStringExtractor authorizationStringExtractor;
        readonly DigestHeaderParser digestHeaderParser;
        readonly MethodExtractor methodExtractor;

        public DigestHeaderExtractor(AuthorizationStringExtractor authorizationStringExtractor, DigestHeaderParser digestHeaderParser, MethodExtractor methodExtractor)
        {
            this.authorizationStringExtractor = authorizationStringExtractor;
            this.digestHeaderParser = digestHeaderParser;
            this.methodExtractor = methodExtractor;
        }

        public virtual bool TryExtract(Message message, out DigestHeader digestHeader)
        {
            digestHeader = null;
            if (!authorizationStringExtractor.TryExtractAuthorizationHeader(message, out var authorization)
                || !authorization.StartsWith("Digest ", StringComparison.OrdinalIgnoreCase))
                return false;
            // 7 is the length of "Digest ". The scheme check ignores case, so "digest " also
            // passes.
            digestHeader = digestHeaderParser.Parse(authorization.Substring(7));
            // The method is not part of the header, but HA2 needs it, so it is taken from the HTTP
            // request.
            digestHeader.Method = methodExtractor.Extract(message);
            return true;
        }
    }

    internal class DigestHeaderParser
    {
        readonly HeaderKeyValueSplitter headerKeyValueSplitter;

        public DigestHeaderParser(HeaderKeyValueSplitter headerKeyValueSplitter)
        {
            this.headerKeyValueSplitter = headerKeyValueSplitter;
        }

        /// <summary>Parses the comma separated key=value list of a digest header (commas inside quotes kept).</summary>
        public virtual DigestHeader Parse(string header)
        {
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var start = 0;
            var quoted = false;
            // i runs one past the end so the last pair, which has no trailing comma, is still
            // handed to the splitter.
            for (var i = 0; i <= header.Length; i++)
            {
                // Every quote character flips the state; a backslash before a quote is not treated
                // differently.
                if (i < header.Length && header[i] == '"')
                    quoted = !quoted;
                if (i < header.Length && (header[i] != ',' || quoted))
                    continue;
                // Example: 'username="a,b", qop=auth' yields the pieces 'username="a,b"' and '
                // qop=auth'. Pieces without the separator, such as empty ones, are dropped.
                if (headerKeyValueSplitter.TrySplit(header.Substring(start, i - start), out var key, out var value))
                    values[key] = value;
                start = i + 1;
            }

            string Get(string key) => values.TryGetValue(key, out var value) ? value : null;
            // Keys that are absent stay null. Any qop other than exactly auth (ignoring case)
            // gives None, and Algoritm is set to MD5 whatever the client sent.
            return new DigestHeader
            {
                UserName = Get("username"),
                Realm = Get("realm"),
                Nonce = Get("nonce"),
                Uri = Get("uri"),
                Response = Get("response"),
                Cnonce = Get("cnonce"),
                NonceCounter = Get("nc"),
                Qop = string.Equals(Get("qop"), "auth", StringComparison.OrdinalIgnoreCase) ? DigestQop.Auth : DigestQop.None,
                Algoritm = DigestAlgorithm.MD5
            };
        }
    }

    internal class HeaderKeyValueSplitter
    {
        readonly char separator;

        public HeaderKeyValueSplitter(char separator)
        {
            this.separator = separator;
        }

        /// <summary>Splits "key=value" (value unquoted); false if there is no separator.</summary>
        public virtual bool TrySplit(string pair, out string key, out string value)
        {
            key = value = null;
            var index = pair.IndexOf(separator);
            if (index < 0)
                return false;
            key = pair.Substring(0, index).Trim();
            // Only surrounding spaces and quote characters are stripped. Later separators stay
            // inside the value, because the split is at the first one.
            value = pair.Substring(index + 1).Trim().Trim('"');
            return true;
        }
    }

    internal class MethodExtractor
    {
        public virtual string Extract(Message message)
        {
            // Throws if the message has no HTTP request property, or if that property is not an
            // HttpRequestMessageProperty.
            return ((HttpRequestMessageProperty)message.Properties[HttpRequestMessageProperty.Name]).Method;
        }
    }

    /// <summary>Named by DigestAuthenticationManager; nonces are bound to the server's address, so nothing is read here.</summary>
    internal class IPAddressExtractor
    {
    }
}
