/*
 * Reads the raw HTTP Authorization header from a WCF message's request properties, hands it back
 * through the out parameter, and returns true only when that value is non-empty.
 */
using System.ServiceModel.Channels;

namespace Onvif.Security.DigestAuth
{
    internal class AuthorizationStringExtractor
    {
        const string AuthenticationHeaderName = "Authorization";

        internal virtual bool TryExtractAuthorizationHeader(Message message, out string authenticationString)
        {
            var incomingMessageProperty = (HttpRequestMessageProperty)message.Properties[HttpRequestMessageProperty.Name];
            authenticationString = incomingMessageProperty.Headers[AuthenticationHeaderName];
            return string.IsNullOrEmpty(authenticationString) == false;
        }
    }
}
