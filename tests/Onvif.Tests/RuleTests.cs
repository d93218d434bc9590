/*
 * Checks without a running plug-in the rules the ONVIF services use: HTTP Digest and
 * WS-UsernameToken validation in DigestAuthenticationManager, and topic filtering and event
 * retrieval in OnvifSubscriptionManager. DigestRequest and UsernameToken compute the client side
 * by hand, so a check passes only when the manager computes the same hash. The subscription tests
 * clear the static Subscribers list when they end, since it is shared by every test in the
 * process.
 */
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
            // Lowercase hex, two digits per byte, as Digest hashes are written.
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }

        /// <summary>A request carrying an HTTP Digest answer (qop=auth) to the challenge's nonce for the password.</summary>
        private static Message DigestRequest(string challenge, string password)
        {
            // Takes the text between nonce=" and the next quote; a challenge with no nonce makes
            // the [1] index throw IndexOutOfRangeException.
            var nonce = challenge.Split(new[] { "nonce=\"" }, StringSplitOptions.None)[1].Split('"')[0];
            // response = MD5(HA1:nonce:nc:cnonce:qop:HA2), with HA1 = MD5("admin:VxConnect:" +
            // password) and HA2 = MD5("POST:/onvif/device_service"); nc is fixed at 00000001 and
            // cnonce at "abc".
            var response = Md5($"{Md5("admin:VxConnect:" + password)}:{nonce}:00000001:abc:auth:{Md5("POST:/onvif/device_service")}");
            var http = new HttpRequestMessageProperty { Method = "POST" };
            http.Headers["Authorization"] = $"Digest username=\"admin\", realm=\"VxConnect\", nonce=\"{nonce}\", uri=\"/onvif/device_service\", qop=auth, nc=00000001, cnonce=\"abc\", response=\"{response}\"";
            var message = Message.CreateMessage(MessageVersion.Soap12, "x");
            // The header travels in the HttpRequestMessageProperty under its standard name, where
            // the manager reads the Authorization header.
            message.Properties[HttpRequestMessageProperty.Name] = http;
            return message;
        }

        [Fact]
        public void DigestChecks_AcceptOnlyTheRightPasswordAndTheServersOwnNonce()
        {
            var manager = new DigestAuthenticationManager();
            // The realm must be the "VxConnect" that DigestRequest puts into HA1 and into the
            // header.
            manager.Initialize("127.0.0.1", "VxConnect");
            var challenge = manager.GenerateDigestHeader();
            Assert.True(manager.ValidateRequestSecurity(DigestRequest(challenge, "secret"), "secret"));
            Assert.Equal("admin", manager.GetUsernameFromAuthHeader(DigestRequest(challenge, "secret")));
            Assert.False(manager.ValidateRequestSecurity(DigestRequest(challenge, "wrong"), "secret"));
            // A challenge issued by a manager initialized with another address is refused even
            // with the right password, so a nonce only passes at the manager that issued it.
            var other = new DigestAuthenticationManager();
            other.Initialize("127.0.0.2", "VxConnect");
            Assert.False(manager.ValidateRequestSecurity(DigestRequest(other.GenerateDigestHeader(), "secret"), "secret"));

            var token = UsernameToken(DateTime.UtcNow, "secret");
            Assert.True(manager.ValidateRequestWSSecurity(null, token, "secret"));
            // The right-password check above has already seen this token, so its nonce has been
            // used once before the replay check below.
            Assert.False(manager.ValidateRequestWSSecurity(null, token, "wrong"));
            // a token sent again, or one created an hour ago, is refused
            Assert.False(manager.ValidateRequestWSSecurity(null, token, "secret"));
            Assert.False(manager.ValidateRequestWSSecurity(null, UsernameToken(DateTime.UtcNow.AddHours(-1), "secret"), "secret"));
            token.UsernameToken.Created = null;
            Assert.False(manager.ValidateRequestWSSecurity(null, token, "secret"));
        }

        /// <summary>A WS-UsernameToken PasswordDigest with a fresh nonce, created at the time given.</summary>
        private static OnvifSecurity UsernameToken(DateTime time, string password)
        {
            // The same format as Envelope's Created, UTC to the second.
            var created = time.ToString("yyyy-MM-ddTHH:mm:ssZ");
            // A Guid's 16 bytes serve as a fresh nonce for each call.
            var nonce = Guid.NewGuid().ToByteArray();
            string digest;
            using (var sha1 = SHA1.Create())
                digest = Convert.ToBase64String(sha1.ComputeHash(nonce.Concat(Encoding.ASCII.GetBytes(created + password)).ToArray()));
            return new OnvifSecurity
            {
                UsernameToken = new OnvifSecurity.Token { Username = "admin", Created = created, Nonce = new Nonce { Value = Convert.ToBase64String(nonce) }, PassWord = new OnvifSecurity.Password { Value = digest } }
            };
        }

        private static NotificationMessageHolderType Notification(string topic)
        {
            var document = new XmlDocument();
            // The topic is carried as a single text node in Topic.Any, as a TopicExpression's
            // content.
            return new NotificationMessageHolderType { Topic = new TopicExpressionType { Any = new XmlNode[] { document.CreateTextNode(topic) } } };
        }

        [Fact]
        public void TopicFilters_PassOnlyTopicsUnderAnAlternative()
        {
            new OnvifSubscriptionManager();
            var document = new XmlDocument();
            // ConcreteSet dialect with two alternatives split by |. The first passes only
            // PTZPresets/Invoked. The second, EventBuffer//., passes EventBuffer and what lies
            // under it, so EventBuffer/Begin passes and PTZPresets/Left does not.
            document.LoadXml("<wsnt:TopicExpression xmlns:wsnt=\"http://docs.oasis-open.org/wsn/b-2\" Dialect=\"http://www.onvif.org/ver10/tev/topicExpression/ConcreteSet\">tns1:PTZController/PTZPresets/Invoked|tns1:EventBuffer//.</wsnt:TopicExpression>");
            using (var filtered = new OnvifSubscriber(new FilterType { Any = new[] { document.DocumentElement } }, TimeSpan.FromMinutes(1), null))
            using (var unfiltered = new OnvifSubscriber(null, TimeSpan.FromMinutes(1), null))
            {
                Assert.True(OnvifSubscriptionManager.FilterNotification(filtered, Notification("tns1:PTZController/PTZPresets/Invoked")));
                Assert.True(OnvifSubscriptionManager.FilterNotification(filtered, Notification("tns1:EventBuffer/Begin")));
                Assert.False(OnvifSubscriptionManager.FilterNotification(filtered, Notification("tns1:PTZController/PTZPresets/Left")));
                // A notification with no Topic is refused by a filtered subscriber.
                Assert.False(OnvifSubscriptionManager.FilterNotification(filtered, new NotificationMessageHolderType()));
                // A subscriber built with a null filter passes a topic the filter above refuses.
                Assert.True(OnvifSubscriptionManager.FilterNotification(unfiltered, Notification("tns1:PTZController/PTZPresets/Left")));
            }
            OnvifSubscriptionManager.Subscribers.Clear();
        }

        private static MessageType EventAt(DateTime time)
        {
            // Only UtcTime is set, which is all the ordering check reads.
            return new MessageType { Message = { UtcTime = time } };
        }

        [Fact]
        public void PropertiesOnlyPull_GivesTheLatestPropertiesAndLeavesTheOtherEventsToPullInOrder()
        {
            var manager = new OnvifSubscriptionManager();
            using (var subscriber = new OnvifSubscriber(null, TimeSpan.FromMinutes(1), null))
            {
                // The times are offset from the subscriber's last pull, so all four events come
                // after it.
                var start = subscriber.LastPullTimeUtc;
                manager.AddEvent("tns1:PTZController/PTZPresets/Left", null, null, EventAt(start.AddSeconds(1)));
                // Two property events on one topic, Initialized and then Changed, give the
                // properties-only pull something to choose between.
                manager.AddEvent("tns1:Device/Trigger/Relay", null, null, EventAt(start.AddSeconds(2)), "Initialized");
                manager.AddEvent("tns1:Device/Trigger/Relay", null, null, EventAt(start.AddSeconds(3)), "Changed");
                manager.AddEvent(null, null, null, EventAt(start.AddSeconds(4)));
                // A properties-only pull returns only the latest property event, Changed at +3 s;
                // the event at +1 s, the one with a null topic and the earlier Initialized are
                // left out.
                Assert.Equal(new[] { "Changed" }, manager.GetEvents(subscriber, -1, true).Select(e => e.Message.Message.PropertyOperation));
                // A plain pull afterwards still returns all four events in time order, including
                // both property events, so the properties-only pull removed nothing.
                Assert.Equal(new[] { 1, 2, 3, 4 }, manager.GetEvents(subscriber).Select(e => (int)(e.Message.Message.UtcTime - start).TotalSeconds));
            }
            OnvifSubscriptionManager.Subscribers.Clear();
        }
    }
}
