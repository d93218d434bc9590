/*
 * Implements the pan-tilt-zoom REST contract as one shared service instance that handles a single
 * call at a time. Each operation builds a Request from the current WCF context to get a
 * two-segment path and Basic-auth credentials, opens a PtzControl with them, and forwards the
 * call, turning string query values into nullable integers on the way. OPTIONS requests are
 * answered separately by mapping the first path segment to an Allow header. On construction the
 * service also builds a stream-to-account map from Core.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Text;
using NLog;
using VxConnect.Config;
using VxConnect.Framework;

namespace Rest.Ptz
{
    /// <summary>
    /// Single instance mode means the constructor, and so GetStreams, runs once for the host's
    /// lifetime; single concurrency makes calls run one at a time against that shared instance.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class Service : IService
    {
        private static readonly Logger Log = LogManager.GetLogger("Plugin.Rest.Service");

        /// <summary>
        /// Keyed by stream, with each value being the account the stream was listed under;
        /// GetStreams rebuilds it wholesale.
        /// </summary>
        public Dictionary<StreamInfo, AccountInfo> StreamList { get; set; }

        /// <summary>
        /// Reads per-call data from WebOperationContext.Current, so it must be constructed inside a
        /// WCF operation; any field it could not fill stays null.
        /// </summary>
        public class Request
        {
            public string Path;
            public string User;
            public string Pass;

            public Request()
            {
                Log.Debug("Creating Request()");

                if (WebOperationContext.Current == null)
                {
                    Log.Error("WebOperationContext was null");
                    return;
                }

                var url = new Uri(WebOperationContext.Current.IncomingRequest.UriTemplateMatch.RequestUri.OriginalString);
                // Joins the two segments after the root and drops the slash from the second: for
                // /cam1/ptz/focus/near the segments are "/", "cam1/", "ptz/", "focus/", "near",
                // giving Path "cam1/ptz". At least three segments are needed, and Path is set
                // before the credential checks, so a request without usable auth still carries a
                // Path.
                Path = url.Segments[1] + url.Segments[2].Replace("/", "");

                var authorization = WebOperationContext.Current.IncomingRequest.Headers[HttpRequestHeader.Authorization];

                if (authorization == null)
                {
                    Log.Error("Authorization Header was null");
                    return;
                }

                if (!authorization.StartsWith("Basic "))
                {
                    Log.Error("Authorization Header did not start with Basic");
                    return;
                }

                // Basic credentials are base64 of user:password; splitting with a limit of two
                // keeps any later colons in the password, so "bob:a:b" gives User "bob" and Pass
                // "a:b".
                var credentials = Convert.FromBase64String(authorization.Substring("Basic ".Length));
                var userPass = Encoding.UTF8.GetString(credentials).Split(new[] { ':' }, 2);

                User = userPass[0];
                Pass = userPass[1];
            }
        }

        public Service()
        {
            GetStreams();
        }

        /// <summary>
        /// Replaces the map rather than updating it, asking Core for every account and then each
        /// account's streams. Dictionary.Add throws if the same stream key appears twice, which
        /// stops the rebuild partway.
        /// </summary>
        public void GetStreams()
        {
            if (StreamList != null)
            {
                StreamList.Clear();
                StreamList = null;
            }

            StreamList = new Dictionary<StreamInfo, AccountInfo>();

            foreach (var account in Core.Instance.GetAccounts())
            {
                var streams = Core.Instance.GetStreams(account.Id);
                foreach (var stream in streams)
                {
                    StreamList.Add(stream, account);
                }
            }
        }

        public void Options()
        {
            if (WebOperationContext.Current == null)
                return;

            var uri = WebOperationContext.Current.IncomingRequest.UriTemplateMatch;

            // A request to the service root has no relative segments and gets an empty response
            // with no Allow header.
            if (uri.RelativePathSegments.Count <= 0)
            {
                return;
            }

            // Only the first segment is compared, case-insensitively, so focus/near and FOCUS/stop
            // get the same answer; unknown resources get 404.
            switch (uri.RelativePathSegments[0].ToLowerInvariant())
            {
                case "focus":
                case "iris":
                case "move":
                case "refresh":
                case "stop":
                case "view":
                    WebOperationContext.Current.OutgoingResponse.Headers.Add("Allow", "POST");
                    break;

                case "lock":
                    WebOperationContext.Current.OutgoingResponse.Headers.Add("Allow", "GET");
                    break;

                case "patterns":
                case "position":
                    WebOperationContext.Current.OutgoingResponse.Headers.Add("Allow", "GET, POST");
                    break;

                case "presets":
                    WebOperationContext.Current.OutgoingResponse.Headers.Add("Allow", "GET, PUT, POST, DELETE, PATCH");
                    break;

                default:
                    WebOperationContext.Current.OutgoingResponse.SetStatusAsNotFound();
                    break;
            }
        }

        /// <summary>
        /// The focus and iris handlers differ only in the value passed: -1 for near or close, 1 for
        /// far or open, and 0 for stop.
        /// </summary>
        public void ContinuousFocusNear()
        {
            var req = new Request();
            var vms = new PtzControl(req.Path, req.User, req.Pass, true);
            vms.ContinuousFocus(-1);
        }

        public void ContinuousFocusFar()
        {
            var req = new Request();
            var vms = new PtzControl(req.Path, req.User, req.Pass, true);
            vms.ContinuousFocus(1);
        }

        public void ContinuousFocusStop()
        {
            var req = new Request();
            var vms = new PtzControl(req.Path, req.User, req.Pass, true);
            vms.ContinuousFocus(0);
        }

        public void ContinuousIrisOpen()
        {
            var req = new Request();
            var vms = new PtzControl(req.Path, req.User, req.Pass, true);
            vms.ContinuousIris(1);
        }

        public void ContinuousIrisClose()
        {
            var req = new Request();
            var vms = new PtzControl(req.Path, req.User, req.Pass, true);
            vms.ContinuousIris(-1);
        }

        public void ContinuousIrisStop()
        {
            var req = new Request();
            var vms = new PtzControl(req.Path, req.User, req.Pass, true);
            vms.ContinuousIris(0);
        }

        public void ContinuousMove(string speedX, string speedY, string inOut)
        {
            var req = new Request();
            var vms = new PtzControl(req.Path, req.User, req.Pass, true);
            // Missing or unparsable speeds become null rather than failing the request; the fixed
            // 100f is always passed as the last argument.
            vms.ContinuousMove(TryParseNullable(speedX), TryParseNullable(speedY), TryParseNullable(inOut), 100f);
        }

        public void DeletePreset(string name)
        {
            var req = new Request();
            var vms = new PtzControl(req.Path, req.User, req.Pass, true);
            vms.DeletePreset(name);
        }

        public PtzLockInfo GetLockInfo()
        {
            var req = new Request();
            var vms = new PtzControl(req.Path, req.User, req.Pass, true);
            // Lock state and expiry come from two separate calls on the same control object.
            return new PtzLockInfo {IsLocked = vms.IsLocked(), ExpireTime = vms.LockExpireTime()};
        }

        public List<PtzPattern> GetPatterns()
        {
            var req = new Request();
            var vms = new PtzControl(req.Path, req.User, req.Pass, true);
            return vms.GetPatterns();
        }

        public PtzPosition GetPosition()
        {
            var req = new Request();
            var vms = new PtzControl(req.Path, req.User, req.Pass, true);
            var pos = vms.GetPtzControllerData();
            return new PtzPosition { X = pos.PositionX, Y = pos.PositionY, Z = pos.PositionZ};
        }

        public List<PtzPreset> GetPresets()
        {            
            var req = new Request();
            var vms = new PtzControl(req.Path, req.User, req.Pass, true);
            return vms.GetPresets();
        }

        public void RelativePercentageMove(string x, string y, string z)
        {
            var req = new Request();
            var vms = new PtzControl(req.Path, req.User, req.Pass, true);
            vms.RelativePercentageMove(TryParseNullable(x), TryParseNullable(y), TryParseNullable(z));
        }

        public void RepositionPreset(string name)
        {
            var req = new Request();
            var vms = new PtzControl(req.Path, req.User, req.Pass, true);
            vms.RepositionPreset(name);
        }

        public void Stop()
        {
            var req = new Request();
            var vms = new PtzControl(req.Path, req.User, req.Pass, true);
            vms.Stop();
        }

        public void TriggerPattern(string name)
        {
            var req = new Request();
            var vms = new PtzControl(req.Path, req.User, req.Pass, true);
            vms.TriggerPattern(name);
        }

        public void AbsoluteMove(string x, string y, string z)
        {
            var req = new Request();
            var vms = new PtzControl(req.Path, req.User, req.Pass, true);
            // The two nulls and 100f are fixed; only x, y and z come from the request, each null
            // when absent or not an integer.
            vms.AbsoluteMove(TryParseNullable(x), TryParseNullable(y), TryParseNullable(z), null, null, 100f);
        }

        public void AddPreset(string index)
        {
            var req = new Request();
            var vms = new PtzControl(req.Path, req.User, req.Pass, true);
            int tmp;
            // Unlike the other handlers, a non-integer index is rejected by throwing rather than
            // becoming null; the PtzControl has already been built by then.
            if (!Int32.TryParse(index, out tmp))
                throw new Exception("Bad Request");

            vms.AddPreset(tmp);
        }

        public void TriggerPreset(string nameOrIndex)
        {
            var req = new Request();
            var vms = new PtzControl(req.Path, req.User, req.Pass, true);
            int tmp;
            // Any segment that parses as an integer is treated as an index, so a preset whose name
            // is all digits goes through the index branch.
            if (Int32.TryParse(nameOrIndex, out tmp))
                vms.TriggerPreset(tmp);
            else
                vms.TriggerPreset(nameOrIndex);
        }

        public void TriggerRefresh()
        {
            var req = new Request();
            var vms = new PtzControl(req.Path, req.User, req.Pass, true);
            vms.TriggerRefresh();
        }

        /// <summary>
        /// Int32.TryParse returns false for null, empty or non-numeric text, so "42" gives 42 while
        /// null, "" and "4.5" all give null.
        /// </summary>
        public int? TryParseNullable(string val)
        {
            int tmp;
            return Int32.TryParse(val, out tmp) ? (int?)tmp : null;
        }
    }
}
