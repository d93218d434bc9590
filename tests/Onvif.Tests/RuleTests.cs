using System;
using System.Linq;
using System.Security.Cryptography;
using System.ServiceModel.Channels;
using System.Text;
using System.Xml;
using Onvif.Event;
using Onvif.Security;
using Onvif.Security.DigestAuth;
using Xunit;

namespace Onvif.Tests
{
    /// <summary>The rules the services rest on: the digest checks and the subscribers' topic filters.</summary>
    public class RuleTests
    {
        private static string Md5(string text)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }

        /// <summary>A request carrying an HTTP Digest answer (qop=auth) to the challenge's nonce for the password.</summary>
        private static Message DigestRequest(string challenge, string password)
        {
            var nonce = challenge.Split(new[] { "nonce=\"" }, StringSplitOptions.None)[1].Split('"')[0];
            var response = Md5($"{Md5("admin:VxConnect:" + password)}:{nonce}:00000001:abc:auth:{Md5("POST:/onvif/device_service")}");
            var http = new HttpRequestMessageProperty { Method = "POST" };
            http.Headers["Authorization"] = $"Digest username=\"admin\", realm=\"VxConnect\", nonce=\"{nonce}\", uri=\"/onvif/device_service\", qop=auth, nc=00000001, cnonce=\"abc\", response=\"{response}\"";
            var message = Message.CreateMessage(MessageVersion.Soap12, "x");
            message.Properties[HttpRequestMessageProperty.Name] = http;
            return message;
        }

        [Fact]
        public void DigestChecks_AcceptOnlyTheRightPasswordAndTheServersOwnNonce()
        {
            var manager = new DigestAuthenticationManager();
            manager.Initialize("127.0.0.1", "VxConnect");
            var challenge = manager.GenerateDigestHeader();
            Assert.True(manager.ValidateRequestSecurity(DigestRequest(challenge, "secret"), "secret"));
            Assert.Equal("admin", manager.GetUsernameFromAuthHeader(DigestRequest(challenge, "secret")));
            Assert.False(manager.ValidateRequestSecurity(DigestRequest(challenge, "wrong"), "secret"));
            var other = new DigestAuthenticationManager();
            other.Initialize("127.0.0.2", "VxConnect");
            Assert.False(manager.ValidateRequestSecurity(DigestRequest(other.GenerateDigestHeader(), "secret"), "secret"));

            var created = "2026-01-01T00:00:00Z";
            var nonce = new byte[] { 1, 2, 3, 4 };
            string digest;
            using (var sha1 = SHA1.Create())
                digest = Convert.ToBase64String(sha1.ComputeHash(nonce.Concat(Encoding.ASCII.GetBytes(created + "secret")).ToArray()));
            var token = new OnvifSecurity
            {
                UsernameToken = new OnvifSecurity.Token { Username = "admin", Created = created, Nonce = new Nonce { Value = Convert.ToBase64String(nonce) }, PassWord = new OnvifSecurity.Password { Value = digest } }
            };
            Assert.True(manager.ValidateRequestWSSecurity(null, token, "secret"));
            Assert.False(manager.ValidateRequestWSSecurity(null, token, "wrong"));
            token.UsernameToken.Created = null;
            Assert.False(manager.ValidateRequestWSSecurity(null, token, "secret"));
        }

        private static NotificationMessageHolderType Notification(string topic)
        {
            var document = new XmlDocument();
            return new NotificationMessageHolderType { Topic = new TopicExpressionType { Any = new XmlNode[] { document.CreateTextNode(topic) } } };
        }

        [Fact]
        public void TopicFilters_PassOnlyTopicsUnderAnAlternative()
        {
            new OnvifSubscriptionManager();
            var document = new XmlDocument();
            document.LoadXml("<wsnt:TopicExpression xmlns:wsnt=\"http://docs.oasis-open.org/wsn/b-2\" Dialect=\"http://www.onvif.org/ver10/tev/topicExpression/ConcreteSet\">tns1:PTZController/PTZPresets/Invoked|tns1:EventBuffer//.</wsnt:TopicExpression>");
            using (var filtered = new OnvifSubscriber(new FilterType { Any = new[] { document.DocumentElement } }, TimeSpan.FromMinutes(1), null))
            using (var unfiltered = new OnvifSubscriber(null, TimeSpan.FromMinutes(1), null))
            {
                Assert.True(OnvifSubscriptionManager.FilterNotification(filtered, Notification("tns1:PTZController/PTZPresets/Invoked")));
                Assert.True(OnvifSubscriptionManager.FilterNotification(filtered, Notification("tns1:EventBuffer/Begin")));
                Assert.False(OnvifSubscriptionManager.FilterNotification(filtered, Notification("tns1:PTZController/PTZPresets/Left")));
                Assert.False(OnvifSubscriptionManager.FilterNotification(filtered, new NotificationMessageHolderType()));
                Assert.True(OnvifSubscriptionManager.FilterNotification(unfiltered, Notification("tns1:PTZController/PTZPresets/Left")));
            }
            OnvifSubscriptionManager.Subscribers.Clear();
        }
    }
}
