/*
 * Sets up and tears down a running ONVIF plug-in for each test, and gives the tests helpers for
 * talking to it. The constructor writes a fresh server config and replaces Core's systems. It then
 * builds the account, its two users and its three streams, and only after that calls LoadPlugins.
 * Dispose disposes the loaded plug-ins and writes back the config read when the instance was
 * built. Envelope builds a SOAP 1.2 request and Post sends it, keeping fault answers instead of
 * throwing. Call, Value and Subcode read the answers, and Camera reads the controller state so a
 * test can check what a request did.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using CPPCli;
using Newtonsoft.Json.Linq;
using NLog;
using NLog.Config;
using NLog.Targets;
using VxConnect.Config;
using VxConnect.Framework;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Onvif.Tests
{
    /// <summary>
    /// Each test begins behind the licence (the stand-in VXSystem in Core.Systems, the VxSystem in a fresh saved config),
    /// sets up an account with users and streams on the Dome (PTZ) and Lobby cameras through Core, and lets Core load and
    /// start the ONVIF plug-in from the Plugins folder on 127.0.0.1. Requests are SOAP 1.2 with a WS-UsernameToken digest.
    /// </summary>
    public abstract class OnvifHost : IDisposable
    {
        /// <summary>
        /// Base repeats OnvifPort inside its address, so both must change together: the plug-in is
        /// configured with OnvifPort and the tests post to Base.
        /// </summary>
        protected const int OnvifPort = 18080;
        protected const string Base = "http://127.0.0.1:18080/onvif/";
        protected const string AdminPassword = "admin-pass";
        /// <summary>
        /// The same id is written into the config below and looked up again through Core.GetPlugin
        /// by the reboot test.
        /// </summary>
        protected const string PluginId = "AAE200B7-4A7D-4286-B147-7D83A0C40220";
        /// <summary>
        /// Tt is used to read schema elements in answers, and Soap to find the fault Subcode.
        /// </summary>
        protected static readonly XNamespace Tt = "http://www.onvif.org/ver10/schema";
        protected static readonly XNamespace Soap = "http://www.w3.org/2003/05/soap-envelope";
        /// <summary>
        /// A field initializer runs before the constructor body, so this reads the config before
        /// the constructor overwrites it; Dispose writes it back.
        /// </summary>
        private readonly ServerConfig _saved = Helpers.ReadServerConfig();

        protected OnvifHost()
        {
            // Replaces the NLog configuration with one whose only target, named "file", discards
            // what is logged.
            var log = new LoggingConfiguration();
            log.AddTarget(new NullTarget("file"));
            LogManager.Configuration = log;
            var config = new ServerConfig();
            config.VxSystems.Add(new VxSystem { Id = "vx-system-1", Name = "VxLab", Ip = "127.0.0.1", Port = 443, Username = "admin", Password = "admin" });
            // The plug-in entry is enabled and discoverable on OnvifPort, with a new endpoint UUID
            // for every test instance.
            config.Plugins.Add(new OnvifPluginInfo { Id = PluginId, MacAddress = "localhost", Port = OnvifPort, Enabled = true, Discoverable = true, EndpointUuid = Guid.NewGuid() });
            Helpers.WriteServerConfig(config);
            // Cleared first so that Core.Systems holds only this one system, whatever an earlier
            // test left there.
            Core.Instance.Systems.Clear();
            Core.Instance.Systems.Add(new VXSystem("127.0.0.1", 443, true, "x"));

            var account = Core.Instance.AddAccount(new AccountInfo { Name = "Acct", StreamPrefix = "acct" });
            // op is the Administrator-level user with PTZ that Call uses by default; viewer has
            // User level and no PtzEnabled set.
            Core.Instance.AddUser(account.Id, new UserInfo { Username = "op", Password = AdminPassword, Enabled = true, PtzEnabled = true, OnvifUserLevel = OnvifPluginInfo.UserLevels.Administrator }, false);
            Core.Instance.AddUser(account.Id, new UserInfo { Username = "viewer", Password = "viewer-pass", Enabled = true, OnvifUserLevel = OnvifPluginInfo.UserLevels.User }, false);
            foreach (var camera in new[] { "Dome", "Lobby", "Lobby" })
            {
                var source = Core.Instance.GetDataSources().Collection.First(d => d.Name == camera);
                // The first data interface is selected on the shared data source before the stream
                // refers to it.
                source.SelectedInterface = source.DataInterfaces[0];
                var name = account.Streams.Any(s => s.Source.Name == camera) ? "spare" : camera.ToLower();
                // Every stream is added with PtzEnabled true. AddStream's result is put back into
                // account, so the Any check on the next pass sees the stream just added.
                account = Core.Instance.AddStream(account.Id, new StreamInfo { Name = name, Uri = $"rtsp://127.0.0.1:18554/acct/{name}", Source = source, Enabled = name != "spare", PtzEnabled = true }, false);
            }
            // Loading the plug-ins comes last, once the config, system, account, users and streams
            // are in place.
            Core.Instance.LoadPlugins();
        }

        public void Dispose()
        {
            // Disposes what the constructor's LoadPlugins loaded and empties the list, then clears
            // the systems and restores the saved config.
            foreach (var plugin in Core.Plugins)
                plugin.Dispose();
            Core.Plugins.Clear();
            Core.Instance.Systems.Clear();
            Helpers.WriteServerConfig(_saved);
        }

        /// <summary>A SOAP 1.2 envelope; a user gives a WS-UsernameToken PasswordDigest header, an action and address WS-Addressing headers.</summary>
        protected static string Envelope(string body, string user, string password, string action = null, string to = null)
        {
            // With a null user and a null action the header stays empty, giving an empty s:Header,
            // as the anonymous requests send.
            var header = string.Empty;
            if (user != null)
            {
                // A fresh 16-byte random nonce for each envelope.
                var nonce = new byte[16];
                new Random().NextBytes(nonce);
                // Created is UTC to the second, with a Z suffix.
                var created = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ");
                string digest;
                // PasswordDigest = Base64(SHA-1(raw nonce bytes followed by the UTF-8 bytes of
                // created + password)). The raw nonce, not its Base64 form, goes into the hash,
                // and the Base64 form is what is sent in Nonce.
                using (var sha1 = SHA1.Create())
                    digest = Convert.ToBase64String(sha1.ComputeHash(nonce.Concat(Encoding.UTF8.GetBytes(created + password)).ToArray()));
                header += "<wsse:Security s:mustUnderstand=\"1\" xmlns:wsse=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\" xmlns:wsu=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\">"
                    + $"<wsse:UsernameToken><wsse:Username>{user}</wsse:Username>"
                    + $"<wsse:Password Type=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordDigest\">{digest}</wsse:Password>"
                    + $"<wsse:Nonce EncodingType=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary\">{Convert.ToBase64String(nonce)}</wsse:Nonce>"
                    + $"<wsu:Created>{created}</wsu:Created></wsse:UsernameToken></wsse:Security>";
            }
            // To is only written along with an action; a null to interpolates as an empty string,
            // leaving the element empty.
            if (action != null)
                header += $"<a:Action s:mustUnderstand=\"1\">{action}</a:Action><a:To s:mustUnderstand=\"1\">{to}</a:To>";
            // The root declares every prefix the test bodies use (tds, trt, tptz, timg, tev, tt),
            // so bodies are passed without their own namespace declarations.
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><s:Envelope xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:a=\"http://www.w3.org/2005/08/addressing\""
                + " xmlns:tds=\"http://www.onvif.org/ver10/device/wsdl\" xmlns:trt=\"http://www.onvif.org/ver10/media/wsdl\" xmlns:tptz=\"http://www.onvif.org/ver20/ptz/wsdl\""
                + " xmlns:timg=\"http://www.onvif.org/ver20/imaging/wsdl\" xmlns:tev=\"http://www.onvif.org/ver10/events/wsdl\" xmlns:tt=\"http://www.onvif.org/ver10/schema\">"
                + $"<s:Header>{header}</s:Header><s:Body>{body}</s:Body></s:Envelope>";
        }

        /// <summary>Posts an envelope; returns the HTTP status, the answer and the response headers.</summary>
        protected static Tuple<int, XDocument, WebHeaderCollection> Post(string url, string envelope, ICredentials credentials = null)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            // No proxy, so requests go straight to the loopback listener.
            request.Proxy = null;
            request.ContentType = "application/soap+xml; charset=utf-8";
            // Null by default. A NetworkCredential lets HttpWebRequest answer a 401 Digest
            // challenge itself, which the auth test relies on.
            request.Credentials = credentials;
            var bytes = Encoding.UTF8.GetBytes(envelope);
            using (var stream = request.GetRequestStream())
                stream.Write(bytes, 0, bytes.Length);
            HttpWebResponse response;
            try
            {
                // GetResponse throws WebException on 4xx and 5xx answers. The filter turns such
                // answers (SOAP faults, 401) into ordinary responses, while a failure with no
                // response, such as a refused connection, still throws to the caller.
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e) when (e.Response != null)
            {
                response = (HttpWebResponse)e.Response;
            }
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                var text = reader.ReadToEnd();
                // An answer with no content gives null instead of a parse error; anything else
                // must be well-formed XML.
                return Tuple.Create((int)response.StatusCode, text.Length == 0 ? null : XDocument.Parse(text), response.Headers);
            }
        }

        /// <summary>Calls a service as the account's administrator; fails the test on a fault.</summary>
        protected static XDocument Call(string service, string body, string user = "op", string password = AdminPassword)
        {
            var answer = Post(Base + service, Envelope(body, user, password));
            // The answer is the failure message, so a SOAP fault shows in the test output.
            Assert.True(answer.Item1 == 200, answer.Item2?.ToString());
            return answer.Item2;
        }

        protected static string Value(XDocument document, string localName)
        {
            // Takes the first element with that local name in any namespace; First throws
            // InvalidOperationException when there is none.
            return document.Descendants().First(e => e.Name.LocalName == localName).Value;
        }

        /// <summary>The ONVIF subcode of a fault answer, e.g. "NotAuthorized".</summary>
        protected static string Subcode(XDocument fault)
        {
            // Takes the first Subcode's Value and keeps what follows the last colon; for example,
            // "ter:InvalidArgVal" gives "InvalidArgVal".
            return fault.Descendants(Soap + "Subcode").First().Element(Soap + "Value").Value.Split(':').Last();
        }

        /// <summary>The Dome camera's controller as the system's PTZ endpoint holds it.</summary>
        protected static JObject Camera()
        {
            // Every call fetches afresh, so tests compare snapshots taken before and after a
            // request.
            using (var client = new WebClient { Proxy = null })
            {
                client.Headers["X-Serenity-User"] = Convert.ToBase64String(Encoding.UTF8.GetBytes("admin"));
                client.Headers["X-Serenity-Password"] = Convert.ToBase64String(Encoding.UTF8.GetBytes("admin"));
                return JObject.Parse(client.DownloadString("http://127.0.0.1:8601/ptz/ds-2"));
            }
        }
    }
}
