/*
 * Checks client credentials on incoming SOAP messages in two ways: HTTP Digest, read from the
 * Authorization header, and WS-Security UsernameToken digests from the SOAP security header.
 * Initialize builds every helper and the server's own challenge header, so it must run before the
 * other methods. GenerateDigestHeader produces the WWW-Authenticate value. Digest requests pass
 * only when both the digest and the nonce check out. UsernameToken nonces go into a static map so
 * each one is accepted once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.ServiceModel.Channels;
using System.Text;
using System.Xml;

namespace Onvif.Security.DigestAuth
{
    public class DigestAuthenticationManager
    {
        public DigestAuthenticationManager() { }

        public const string DigestAuthenticationHeaderName = "WWW-Authenticate";
        private const string privateKey = "PRIVATE_KEY_PLACEHOLDER";
        // seconds a WS-UsernameToken's Created time may lie from now (clock skew included)
        private const int createdTimeOut = 300;

        string address;
        DigestHeader digestHeader;
        NonceGenerator nonceGenerator;
        PrivateHashEncoder privateHashEncoder;
        MD5Encoder md5Encoder;
        Base64Converter base64Converter;
        NonceTimeStampParser nonceTimeStampParser;
        NonceValidator nonceValidator;
        DigestEncoders digestEncoders;
        DigestHeaderExtractor digestHeaderExtractor;
        IPAddressExtractor ipAddressExtractor;
        DigestValidator digestValidator;

        /// <summary>
        /// One private hash encoder feeds both the nonce generator and the nonce validator, so
        /// nonces issued here can be checked here later. staleTimeOut reaches only the validator.
        /// Passing digest as false picks qop None instead of Auth, and Domain is set to the realm.
        /// </summary>
        public void Initialize(string ipAddress, string realm, int staleTimeOut = 120, bool digest = true)
        {
            address = ipAddress;
            base64Converter = new Base64Converter();
            md5Encoder = new MD5Encoder();
            privateHashEncoder = new PrivateHashEncoder(privateKey, md5Encoder);
            nonceGenerator = new NonceGenerator(privateHashEncoder, base64Converter);
            digestHeader = new DigestHeader();
            digestHeader.Realm = realm;
            digestHeader.Domain = realm;
            digestHeader.Nonce = nonceGenerator.Generate(ipAddress);
            if (digest)
                digestHeader.Qop = DigestQop.Auth;
            else
                digestHeader.Qop = DigestQop.None;
            digestHeader.Stale = false;
            digestHeader.Algoritm = DigestAlgorithm.MD5;

            nonceTimeStampParser = new NonceTimeStampParser();
            nonceValidator = new NonceValidator(privateHashEncoder, base64Converter, nonceTimeStampParser, staleTimeOut);
            digestEncoders = new DigestEncoders(md5Encoder);
            ipAddressExtractor = new IPAddressExtractor();
            digestHeaderExtractor = new DigestHeaderExtractor(
                new AuthorizationStringExtractor(),
                new DigestHeaderParser(new HeaderKeyValueSplitter('=')),
                new MethodExtractor());
            digestValidator = new DigestValidator(digestEncoders);
        }

        /// <summary>
        /// Returns an empty string before Initialize has run. A stale nonce is replaced with a
        /// fresh one for the stored address, and Stale is set to true, which tells a Digest client
        /// to retry with the new nonce.
        /// </summary>
        public string GenerateDigestHeader()
        {
            var result = string.Empty;
            if (digestHeader != null)
            {
                if (nonceValidator.IsStale(digestHeader.Nonce))
                {
                    digestHeader.Nonce = nonceGenerator.Generate(address);
                    digestHeader.Stale = true;
                }
                else
                {
                    digestHeader.Stale = false;
                }
                result = digestHeader.GenerateHeaderString();
            }

            return result;
        }

        /// <summary>
        /// Returns an empty string when no digest header can be extracted; no password is checked
        /// here.
        /// </summary>
        public string GetUsernameFromAuthHeader(Message requestMessage)
        {
            var result = string.Empty;
            if (digestHeaderExtractor.TryExtract(requestMessage, out DigestHeader requestDigestHeader))
            {
                result = requestDigestHeader.UserName;
            }
            return result;
        }

        public bool ValidateRequestSecurity(Message requestMessage, string expectedPassword)
        {
            if (digestHeaderExtractor.TryExtract(requestMessage, out DigestHeader clientDigest))
            {
                if (digestValidator.Validate(clientDigest, expectedPassword))
                {
                    // The nonce checks run only after the digest matches. A correct digest is
                    // still refused if its nonce fails validation for this address or has gone
                    // stale.
                    if (nonceValidator.Validate(clientDigest.Nonce, address) && nonceValidator.IsStale(clientDigest.Nonce) == false)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool ValidateRequestWSSecurity(Message requestMessage, OnvifSecurity securityHeader, string expectedPassword)
        {
            // Nonce and Created are both needed to rebuild the digest, so a token missing either
            // is refused at once.
            if (string.IsNullOrEmpty(securityHeader.UsernameToken.Nonce.Value)
                 || string.IsNullOrEmpty(securityHeader.UsernameToken.Created))
            {
                return false;
            }
            else
            {
                // The expected digest is Base64(SHA-1(nonce bytes + Created in ASCII + password in
                // ASCII)). A 16-byte nonce, a 20-character Created and an 8-character password
                // make full 44 bytes long; the 20-byte hash becomes 28 Base64 characters.
                var bNonce = Convert.FromBase64CharArray(securityHeader.UsernameToken.Nonce.Value.ToCharArray(), 0, securityHeader.UsernameToken.Nonce.Value.Length);
                var bTimeStamp = Encoding.ASCII.GetBytes(securityHeader.UsernameToken.Created);
                var bKey = Encoding.ASCII.GetBytes(expectedPassword);
                var full = new byte[bNonce.Length + bTimeStamp.Length + bKey.Length];
                Buffer.BlockCopy(bNonce, 0, full, 0, bNonce.Length);
                Buffer.BlockCopy(bTimeStamp, 0, full, bNonce.Length, bTimeStamp.Length);
                Buffer.BlockCopy(bKey, 0, full, bNonce.Length + bTimeStamp.Length, bKey.Length);
                var hash = sha1.ComputeHash(full);
                var sHash = Convert.ToBase64String(hash);
                if (securityHeader.UsernameToken.PassWord.Value.Equals(sHash))
                {
                    // a token is taken once, and only within createdTimeOut of its Created time
                    var created = XmlConvert.ToDateTime(securityHeader.UsernameToken.Created, XmlDateTimeSerializationMode.Utc);
                    // usedNonces is static and shared by every instance, so pruning, lookup and
                    // insert run under one lock and two concurrent requests cannot both take the
                    // same nonce.
                    lock (usedNonces)
                    {
                        // Entries are pruned by their stored Created time once it is older than
                        // createdTimeOut. A token carrying a pruned nonce would fail the time
                        // check below anyway.
                        foreach (var used in usedNonces.Where(n => DateTime.UtcNow - n.Value > TimeSpan.FromSeconds(createdTimeOut)).ToList())
                            usedNonces.Remove(used.Key);
                        // The window is symmetric, so a Created up to 300 seconds in the future
                        // also passes. A token created 240 s ago is accepted once; sent again, it
                        // fails because its nonce is now in the map.
                        if (Math.Abs((DateTime.UtcNow - created).TotalSeconds) <= createdTimeOut && !usedNonces.ContainsKey(securityHeader.UsernameToken.Nonce.Value))
                        {
                            usedNonces[securityHeader.UsernameToken.Nonce.Value] = created;
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        readonly SHA1 sha1 = SHA1.Create();
        // nonces of the tokens taken, by Created time, shared by the endpoints' managers
        static readonly Dictionary<string, DateTime> usedNonces = new Dictionary<string, DateTime>();
    }
}
