/*
 * Wraps the REST API of one stream's PTZ controller. The constructor finds the stream by path
 * among the configured accounts, checks the caller's PTZ rights, and builds a RestClient, the
 * controller resource path and Base64 credential headers. Most operations first GET the controller
 * resource to read the current position, axis limits and hypermedia links, then send a PATCH, POST
 * or DELETE to the link they found. CreateRequest chooses the path, Accept header and body media
 * type for each call. ValidateResponse turns any status outside 200..207 into a WebFaultException
 * carrying the controller's error body.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Web;
using System.Net;
using System.Text;
using RestSharp;
using Newtonsoft.Json;
using VxConnect.Config;

namespace VxConnect.Framework
{
    /// <summary>
    /// Each instance is bound to one stream, and no controller data is cached between calls. Every
    /// public operation is a full round trip that rereads position, limits and links, so it sees
    /// the controller's current state.
    /// </summary>
    public class PtzControl
    {
        #region Private Fields
        private static readonly NLog.Logger Log = NLog.LogManager.GetLogger("Framework.PtzControl");
        #endregion
        #region Internal Properties
        /// <summary>
        /// The base address holds only the scheme, host and port of the stream's PtzUri, and the
        /// path is kept in GetPath. The Base64 user and password headers are added as defaults, so
        /// every request built from this client carries them.
        /// </summary>
        internal RestClient Client { get; set; }

        /// <summary>
        /// Absolute path of PtzUri plus an embed query that asks for the patterns, presets and
        /// ptzlock sub-resources. CreateRequest falls back to this path whenever no path is given,
        /// and the GET responses read elsewhere rely on it for their Embedded data.
        /// </summary>
        internal string GetPath { get; set; }

        /// <summary>
        /// Holds the username as passed to the constructor, without the account prefix; only the
        /// header copy may carry the prefix.
        /// </summary>
        internal string Username { get; set; }

        /// <summary>
        /// Holds the raw password; only the header copy is Base64 encoded.
        /// </summary>
        internal string Password { get; set; }
        #endregion

        #region Private Methods

        /// <summary>
        /// Linear interpolation of s from the range a1..a2 onto b1..b2, with no clamping, so inputs
        /// outside a1..a2 extrapolate past b1..b2. Example: Map(0, 36000, -180, 180, 9000) = -180 +
        /// 9000 * 360 / 36000 = -90. When a1 equals a2 the float division by zero gives infinity or
        /// NaN and does not throw.
        /// </summary>
        private static float Map(float a1, float a2, float b1, float b2, float s)
        {
            return b1 + (s - a1) * (b2 - b1) / (a2 - a1);
        }

        #endregion

        #region Public Methods and Operators


        /// <summary>
        /// The checks run in a fixed order, and each failure throws a WebFaultException. An unknown
        /// stream path gives 404, a missing username or password 403, a stream with PTZ off 403, a
        /// failed account-user check 403, and a missing or non-absolute PtzUri 404. usePrefixedUser
        /// controls both the account-user checks and whether the username sent to the controller
        /// gets the stream prefix.
        /// </summary>
        public PtzControl(string streamPath, string username, string password, bool usePrefixedUser = true)
        {

            StreamInfo stream = null;
            AccountInfo account = null;
            // Stream paths are matched as StreamPrefix/StreamName, so prefix p1 and stream cam
            // give p1/cam. The first match in account order wins, and the second break stops the
            // outer loop as well.
            foreach (var a in Core.Instance.GetAccounts())
            {
                foreach (var s in a.Streams)
                {
                    var path = string.Format("{0}/{1}", a.StreamPrefix, s.Name);
                    if (path == streamPath)
                    {
                        stream = s;
                        account = a;
                        break;
                    }
                }
                if (stream != null)
                {
                    break;
                }
            }
            if (stream == null)
            {
                throw new WebFaultException<ErrorResponse>(new ErrorResponse { Code = "NotFound", Field = "Path", Message = "Stream not found.", Resource = streamPath }, HttpStatusCode.NotFound);
            }
            // Only one missing value is named in Field, and username takes precedence when both
            // are empty.
            if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password))
            {
                throw new WebFaultException<ErrorResponse>(new ErrorResponse { Code = "Unauthorized", Field = string.IsNullOrEmpty(username) ? "username" : "password", Message = "Missing credentials.", Resource = null }, HttpStatusCode.Forbidden);
            }
            Username = username;
            Password = password;

            if (!stream.PtzEnabled)
            {
                throw new WebFaultException<ErrorResponse>(new ErrorResponse { Code = "Unauthorized", Field = null, Message = "PTZ is disabled for this resource.", Resource = null }, HttpStatusCode.Forbidden);
            }

            // Exact, case-sensitive match against the account's users. The unprefixed name is used
            // here. A caller with usePrefixedUser off (a plug-in on the system's own login) is no
            // account user, so these checks are left to the camera side.
            var user = account.Users.FirstOrDefault(u => u.Username == username);
            if (usePrefixedUser && user == null)
            {
                throw new WebFaultException<ErrorResponse>(new ErrorResponse { Code = "Unauthorized", Field = null, Message = "User is not authorized to use this resource.", Resource = null }, HttpStatusCode.Forbidden);
            }
            if (usePrefixedUser && !user.PtzEnabled)
            {
                throw new WebFaultException<ErrorResponse>(new ErrorResponse { Code = "Unauthorized", Field = null, Message = "User is not authorized to use this resource.", Resource = null }, HttpStatusCode.Forbidden);
            }
            // A user with no permission entry for this stream still passes. Only an entry for this
            // stream with PtzEnabled false blocks the call.
            if (usePrefixedUser && user.StreamPermissions.Where(perm => perm.StreamId == stream.Id).Any(perm => !perm.PtzEnabled))
            {
                 throw new WebFaultException<ErrorResponse>(new ErrorResponse { Code = "Unauthorized", Field = null, Message = "User is not authorized to use this resource.", Resource = null }, HttpStatusCode.Forbidden);
            }

            // Needs a source flagged as PTZ and a non-empty PtzUri; a null Source fails the first
            // test because null is not equal to true.
            if (stream.Source?.IsPtz != true || string.IsNullOrEmpty(stream.Source?.PtzUri))
            {
                throw new WebFaultException<ErrorResponse>(new ErrorResponse { Code = "NotFound", Field = null, Message = "PTZ Controller not available for device.", Resource = null }, HttpStatusCode.NotFound);
            }
            var ptzUri = stream.Source.PtzUri;
            Uri uri;
            // Only an absolute URI is accepted, because the client base address needs the scheme,
            // host and port from it.
            if (Uri.TryCreate(ptzUri, UriKind.Absolute, out uri))
            {
                GetPath = uri.AbsolutePath + "?embed={\"/dranetia/rel/patterns\":{},\"/dranetia/rel/presets\":{},\"/dranetia/rel/ptzlock\":{}}";
            }
            else
            {
                throw new WebFaultException<ErrorResponse>(new ErrorResponse { Code = "NotFound", Field = null, Message = "PTZ Controller location invalid for device.", Resource = null }, HttpStatusCode.NotFound);
            }
            // uri.Port returns the scheme's default port when none is written, for example 443 for
            // https, so the base address always has an explicit port.
            Client = new RestClient(uri.Scheme + "://" + uri.Host + ":" + uri.Port);


            var index = new Uri(stream.Uri).Segments[1].Replace("/","");
            username = usePrefixedUser ? index + "_" + username : username;

            // Header values are the UTF-8 bytes in Base64, so bob is sent as Ym9i.
            Client.AddDefaultHeader("X-Serenity-User", Base64Encode(username));
            Client.AddDefaultHeader("X-Serenity-Password", Base64Encode(password));

           
            if (Client == null)
            {
                throw new WebFaultException<ErrorResponse>(new ErrorResponse { Code = "ClientError", Field = null, Message = "Unable to create PTZ client.", Resource = null }, HttpStatusCode.InternalServerError);
            }
                        


        }

        /// <summary>
        /// Positions go out unchanged as x, y and z, and the GET is needed only for the velocity
        /// limits and the Edit link. Speeds are a share of the controller's maximum pan or tilt
        /// velocity scaled by speedAdj: PanVelocity.Max 2000, speedX 50 and speedAdj 100 give vx
        /// 1000. Math.Abs turns negative speeds positive, and a null or zero speed leaves vx or vy
        /// out of the body.
        /// </summary>
        public void AbsoluteMove(int? positionX, int? positionY, int? positionZ, int? speedX = null, int? speedY = null, float speedAdj = 100)
        {
            var response = Client.Execute<PtzControllerData>(CreateRequest(Method.GET));
            ValidateResponse(response);

            var attrs = new Dictionary<object, object>();

            if (positionX != null)
            {
                attrs.Add("x", positionX);
            }
            if (positionY != null)
            {
                attrs.Add("y", positionY);
            }
            if (positionZ != null)
            {
                attrs.Add("z", positionZ);
            }
            if (speedX != null && speedX != 0)
            {
                // speedX / speedAdj divides a nullable int by a float, so the division is done in
                // float and 33 / 100 gives 0.33, not 0. The ?? 0 covers a null product, and the
                // int cast truncates toward zero.
                attrs.Add("vx", Math.Abs((int)((response.Data.Limits.PanVelocity.Max * (speedX / speedAdj)) ?? 0)));
            }
            if (speedY != null && speedY != 0)
            {
                attrs.Add("vy", Math.Abs((int)((response.Data.Limits.TiltVelocity.Max * (speedY / speedAdj)) ?? 0)));
            }

            var request = CreateRequest(Method.PATCH, JsonConvert.SerializeObject(attrs), response.Data.Links.Edit);

            var response2 = Client.Execute(request);
            ValidateResponse(response2);
        }

        /// <summary>
        /// Rescales tiltPosition linearly from a span that starts at -9300 and is 9600 wide onto
        /// the controller's tilt limits, using integer arithmetic. Example: with limits 0..9000,
        /// -9300 gives Tilt.Min, 300 gives Tilt.Max, and 0 gives (9300 * 9000) / 9600 = 8718.
        /// Inputs outside the span extrapolate past the limits. The method only reads and sends
        /// nothing to the controller.
        /// </summary>
        public int ConvertTiltRange(int tiltPosition)
        {
            var response = Client.Execute<PtzControllerData>(CreateRequest(Method.GET));
            ValidateResponse(response);

            int tiltRange = response.Data.Limits.Tilt.Max - response.Data.Limits.Tilt.Min;

            return ((tiltPosition - -9300) * tiltRange) / 9600 + response.Data.Limits.Tilt.Min;

        }

        /// <summary>
        /// Takes three round trips. It GETs the controller for position, limits and the add link,
        /// POSTs the new preset, then GETs the Location returned to read the index the controller
        /// assigned.
        /// </summary>
        public int AddDigitalPreset(string name, string description = null)
        {
            var response = Client.Execute<PtzControllerData>(CreateRequest(Method.GET));
            ValidateResponse(response);

            // Checks the whole link chain, so a missing piece anywhere gives a 404 fault rather
            // than a NullReferenceException.
            if (response == null || response.Data?.Embedded?.Presets?.Links?.AddDigitalPreset == null)
            {
                throw new WebFaultException<ErrorResponse>(new ErrorResponse { Code = "OperationFailed", Field = null, Message = "AddDigitalPreset link not found.", Resource = name }, HttpStatusCode.NotFound);
            }

            // A Pan.Max of 0 is replaced by 36000 before mapping, which also keeps Map from
            // dividing by zero when Pan.Min is 0.
            var headingEnd = response.Data.Limits.Pan.Max == 0 ? 36000 : response.Data.Limits.Pan.Max;
            // Converts the current position into preset units: heading -180..180, tilt 0..180 and
            // zoom 0..100. With Pan 0..36000 and PositionX 27000 the heading is 90; with Tilt
            // -9000..0 and PositionY -4500 the tilt is 90.
            var heading = Map(response.Data.Limits.Pan.Min, headingEnd, -180, 180, response.Data.PositionX);
            var tilt = Map(response.Data.Limits.Tilt.Min, response.Data.Limits.Tilt.Max, 0, 180, response.Data.PositionY);
            var zoom = Map(response.Data.Limits.Zoom.Min, response.Data.Limits.Zoom.Max, 0, 100, response.Data.PositionZ);
            var attrs = new Dictionary<object, object>();

            attrs.Add("_type", "NewDigitalPtzPreset");
            attrs.Add("name", name);
            attrs.Add("x", heading);
            attrs.Add("y", tilt);
            attrs.Add("z", zoom);
            if (description != null)
            {
                attrs.Add("description", description);
            }
            var request = CreateRequest(Method.POST, JsonConvert.SerializeObject(attrs), response.Data.Embedded.Presets.Links.AddDigitalPreset);

            var response2 = Client.Execute(request);
            ValidateResponse(response2);
            // Header names are compared case-insensitively, as HTTP header names are
            // case-insensitive.
            var location = response2.Headers.FirstOrDefault(h => h.Name.ToLowerInvariant() == "location");
            if (location == null)
            {
                throw new WebFaultException<ErrorResponse>(new ErrorResponse { Code = "OperationFailed", Field = null, Message = "Preset location was not returned during creation.", Resource = name }, HttpStatusCode.NotFound);
            }
            // Only the path of Location is reused, so the follow-up GET goes to the Client base
            // address whatever host Location names.
            var newUri = new Uri(location.Value.ToString());
            var request2 = CreateRequest(Method.GET, null, newUri.AbsolutePath);
            var response3 = Client.Execute(request2);
            ValidateResponse(response3);
            // The body is deserialized directly from Content rather than through Execute<T>, and
            // only Index is returned to the caller.
            return JsonConvert.DeserializeObject<PtzControllerData.ControllerEmbedded.EmbeddedPresets.Preset>(response3.Content).Index;
        }

        /// <summary>
        /// First tries a regular preset at the requested index and returns that index on a 2xx
        /// reply. The controller may answer with the message "failed to communicate with camera",
        /// compared in any case. Only then does the method fall back to a digital preset, whose
        /// returned index can differ from the one requested. Every other failure is rethrown with
        /// the controller's status and error body.
        /// </summary>
        public int AddPreset(int index)
        {
            var response = Client.Execute<PtzControllerData>(CreateRequest(Method.GET));
            ValidateResponse(response);

            var presetAttrs = new Dictionary<object, object>();
            presetAttrs.Add("_type", "NewPtzPreset");
            presetAttrs.Add("index", index);

            var presetReq = CreateRequest(Method.POST, JsonConvert.SerializeObject(presetAttrs), response.Data.Embedded.Presets.Links.AddPreset);
            var presetResponse = Client.Execute(presetReq);
            // The status is checked here by hand rather than through ValidateResponse, because one
            // particular failure has to continue instead of throwing.
            if (presetResponse.StatusCode < HttpStatusCode.OK || presetResponse.StatusCode > (HttpStatusCode)207)
            {
                var errorResponse = JsonConvert.DeserializeObject<ErrorResponse>(presetResponse.Content);
                // An empty error body deserializes to null, so its message compares unequal and
                // the fault is rethrown.
                if (errorResponse?.Message?.ToLowerInvariant() != "failed to communicate with camera")
                {
                    throw new WebFaultException<ErrorResponse>(errorResponse, presetResponse.StatusCode);
                }
            }
            else return index;

            // Reached only after the regular preset failed with the camera-communication message.
            var digAttrs = new Dictionary<object, object>();
            digAttrs.Add("_type", "NewDigitalPtzPreset");
            // The fallback digital preset is named PRESET{index} and stores the current position
            // mapped the way AddDigitalPreset maps it (heading, tilt 0..180, zoom 0..100).
            digAttrs.Add("name",string.Format("PRESET{0}",index));
            digAttrs.Add("x",Map(response.Data.Limits.Pan.Min, response.Data.Limits.Pan.Max == 0 ? 36000 : response.Data.Limits.Pan.Max, -180, 180, response.Data.PositionX));
            digAttrs.Add("y",Map(response.Data.Limits.Tilt.Min, response.Data.Limits.Tilt.Max, 0, 180, response.Data.PositionY));
            digAttrs.Add("z",Map(response.Data.Limits.Zoom.Min, response.Data.Limits.Zoom.Max, 0, 100, response.Data.PositionZ));           
            var presetReq2 = CreateRequest(Method.POST, JsonConvert.SerializeObject(digAttrs), response.Data.Embedded.Presets.Links.AddDigitalPreset);
            var presetResponse2 = Client.Execute(presetReq2);
            ValidateResponse(presetResponse2);
            var location = presetResponse2.Headers.FirstOrDefault(h => h.Name.ToLowerInvariant() == "location");
            if (location == null)
            {
                throw new WebFaultException<ErrorResponse>(new ErrorResponse { Code = "OperationFailed", Field = null, Message = "Preset location was not returned during creation.", Resource = index.ToString() }, HttpStatusCode.NotFound);
            }
            var newUri = new Uri(location.Value.ToString());
            var request = CreateRequest(Method.GET, null, newUri.AbsolutePath);
            var response2 = Client.Execute(request);
            ValidateResponse(response2);
            // Returns the index the controller assigned to the digital preset, which is not
            // necessarily the index argument.
            return JsonConvert.DeserializeObject<PtzControllerData.ControllerEmbedded.EmbeddedPresets.Preset>(response2.Content).Index;
        }

        /// <summary>
        /// Encodes the text as UTF-8 before Base64, so non-ASCII names keep every byte: é becomes
        /// the bytes C3 A9 and encodes as w6k=.
        /// </summary>
        public static string Base64Encode(string plainText)
        {
            var plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            return Convert.ToBase64String(plainTextBytes);
        }

        /// <summary>
        /// Sends a single PATCH to GetPath with no prior GET, so no links or limits are needed.
        /// nearFar goes out unscaled as vfocus.
        /// </summary>
        public void ContinuousFocus(int nearFar)
        {
            var attrs = new Dictionary<object, object>();
            attrs.Add("vfocus", nearFar);
            var request = CreateRequest(Method.PATCH, JsonConvert.SerializeObject(attrs));

            var response = Client.Execute(request);
            ValidateResponse(response);
        }

        /// <summary>
        /// Like ContinuousFocus, this is one PATCH to GetPath with openClose passed through
        /// unchanged as viris.
        /// </summary>
        public void ContinuousIris(int openClose)
        {
            var attrs = new Dictionary<object, object>();
            attrs.Add("viris", openClose);
            var request = CreateRequest(Method.PATCH, JsonConvert.SerializeObject(attrs));
            var response = Client.Execute(request);
            ValidateResponse(response);
        }

        /// <summary>
        /// Handles signed speeds per axis. A negative speed scales PanVelocity.Min or
        /// TiltVelocity.Min and flips the sign, a positive speed scales the Max, zero sends an
        /// explicit 0, and null leaves the axis out. Example: TiltVelocity.Min -3000, speedY -50
        /// and speedAdj 100 give (int)(-3000 * -0.5) * -1 = -1500.
        /// </summary>
        public void ContinuousMove(float? speedX, float? speedY, float? inOut, float speedAdj = 100)
        {
            var response = Client.Execute<PtzControllerData>(CreateRequest(Method.GET));
            ValidateResponse(response);

            var attrs = new Dictionary<object, object>();

            if (speedX != null)
            {
                if (speedX < 0)
                {
                    attrs.Add("vx", (int)((response.Data.Limits.PanVelocity.Min * (speedX / speedAdj)) ?? 0) * -1);
                }
                else if (speedX > 0)
                {
                    attrs.Add("vx", (int)((response.Data.Limits.PanVelocity.Max * (speedX / speedAdj)) ?? 0));
                }
                else
                {
                    attrs.Add("vx", 0);
                }
            }

            if (speedY != null)
            {
                if (speedY < 0)
                {
                    attrs.Add("vy", (int)((response.Data.Limits.TiltVelocity.Min * (speedY / speedAdj)) ?? 0) * -1);

                }
                else if (speedY > 0)
                {
                    attrs.Add("vy", (int)((response.Data.Limits.TiltVelocity.Max * (speedY / speedAdj)) ?? 0));
                }
                else
                {
                    attrs.Add("vy", 0);
                }
            }

            if (inOut != null)
            {
                // Zoom speed is cast straight to int, truncating toward zero, and is not scaled by
                // limits or speedAdj.
                attrs.Add("vz", (int)inOut);
            }

            var request = CreateRequest(Method.PATCH, JsonConvert.SerializeObject(attrs), response.Data.Links.Edit);

            var response2 = Client.Execute(request);
            ValidateResponse(response2);

        }

        /// <summary>
        /// A null path means the controller resource itself, GetPath. GET requests get the resource
        /// Accept type. A body is attached only for POST, with the resource media type, or PATCH,
        /// with the patch media type, so a body passed with any other method is dropped.
        /// </summary>
        public RestRequest CreateRequest(Method reqMethod, string body = null, string path = null)
        {
            if (path == null)
            {
                path = GetPath;
            }

            var request = new RestRequest(path, reqMethod);
            if (reqMethod == Method.GET)
            {
                request.AddHeader("Accept", "application/vnd.dranetia.resource+json");
            }

            if (body != null)
            {
                if (reqMethod == Method.POST)
                {
                    request.AddParameter("application/vnd.dranetia.resource+json", body, ParameterType.RequestBody);
                }
                if (reqMethod == Method.PATCH)
                {
                    request.AddParameter("application/vnd.dranetia.patch+json", body, ParameterType.RequestBody);
                }
            }

            // Logs the method, the path and each request parameter, including the body, so request
            // bodies appear in the log at Trace level.
            Log.Trace(request.Method + ": " + path);
            foreach (var p in request.Parameters)
            {
                Log.Trace(p.Name + " : " + p.Type + " : " + p.Value);
            }

            return request;
        }

        /// <summary>
        /// Finds the preset by index in the embedded collection and deletes it through its own
        /// Delete link. An unknown index gives a 400 fault before any DELETE is sent.
        /// </summary>
        public void DeletePreset(int index)
        {
            var response1 = Client.Execute<PtzControllerData>(CreateRequest(Method.GET));
            ValidateResponse(response1);
            var preset = response1.Data.Embedded.Presets.Collection.FirstOrDefault(p => p.Index == index);
            if (preset == null)
            {
                throw new WebFaultException<ErrorResponse>(new ErrorResponse { Code = "InvalidValue", Field = "PresetIndex", Message = "Preset not found.", Resource = index.ToString() }, HttpStatusCode.BadRequest);
            }

            var request = CreateRequest(Method.DELETE, null, preset.Links.Delete);

            var response2 = Client.Execute(request);
            ValidateResponse(response2);
        }

        /// <summary>
        /// The name match is exact and case-sensitive; if names are duplicated, the first preset in
        /// collection order is deleted.
        /// </summary>
        public void DeletePreset(string presetName)
        {
            var response1 = Client.Execute<PtzControllerData>(CreateRequest(Method.GET));
            ValidateResponse(response1);
            var preset = response1.Data.Embedded.Presets.Collection.FirstOrDefault(p => p.Name == presetName);
            if (preset == null)
            {
                throw new WebFaultException<ErrorResponse>(new ErrorResponse { Code = "InvalidValue", Field = "PresetName", Message = "Preset not found.", Resource = presetName }, HttpStatusCode.BadRequest);
            }

            var request = CreateRequest(Method.DELETE, null, preset.Links.Delete);

            var response2 = Client.Execute(request);
            ValidateResponse(response2);
        }

        /// <summary>
        /// Copies only the name and description, leaving the links behind. Callers trigger a
        /// pattern by name through TriggerPattern, which fetches the links again.
        /// </summary>
        public List<PtzPattern> GetPatterns()
        {
            var response = Client.Execute<PtzControllerData>(CreateRequest(Method.GET));
            ValidateResponse(response);

            var list = new List<PtzPattern>();
            foreach (var p in response.Data.Embedded.Patterns.Collection)
            {
                var pattern = new PtzPattern
                {
                    Description = p.Description,
                    Name = p.Name
                };
                list.Add(pattern);
            }

            return list;

        }

        /// <summary>
        /// Returns the whole deserialized controller model, including the embedded data that the
        /// GetPath query asks for.
        /// </summary>
        public PtzControllerData GetPtzControllerData()
        {
            var response = Client.Execute<PtzControllerData>(CreateRequest(Method.GET));
            ValidateResponse(response);
            return response.Data;
        }

        /// <summary>
        /// Maps each embedded preset to a PtzPreset and keeps the controller's X, Y, Z and
        /// IsDigital values as they are.
        /// </summary>
        public List<PtzPreset> GetPresets()
        {
            var response = Client.Execute<PtzControllerData>(CreateRequest(Method.GET));
            ValidateResponse(response);

            var list = new List<PtzPreset>();
            foreach (var p in response.Data.Embedded.Presets.Collection)
            {
                var preset = new PtzPreset
                {
                    Description = p.Description,
                    Index = p.Index,
                    Name = p.Name,
                    IsDigital = p.IsDigital,
                    X = p.X,
                    Y = p.Y,
                    Z = p.Z
                };
                list.Add(preset);
            }

            return list;
        }

        /// <summary>
        /// A missing ptzlock link and an empty lock body both count as unlocked rather than as
        /// errors. Only a non-2xx reply on either GET throws.
        /// </summary>
        public bool IsLocked()
        {
            var response = Client.Execute<PtzControllerData>(CreateRequest(Method.GET));
            ValidateResponse(response);

            if (string.IsNullOrEmpty(response?.Data?.Links?.PtzLock))
            {
                return false;
            }

            var response2 = Client.Execute<PtzControllerData.ControllerEmbedded.EmbeddedPtzlock>(CreateRequest(Method.GET, null, response.Data.Links.PtzLock));
            ValidateResponse(response2);
            if (response2?.Data == null)
            {
                return false;
            }
            else
            {
                return response2.Data.IsLocked;
            }
        }

        /// <summary>
        /// Mirrors IsLocked but returns -1 where IsLocked returns false; otherwise the controller's
        /// Expire value is returned unchanged.
        /// </summary>
        public int LockExpireTime()
        {
            var response = Client.Execute<PtzControllerData>(CreateRequest(Method.GET));
            ValidateResponse(response);

            if (string.IsNullOrEmpty(response?.Data?.Links?.PtzLock))
            {
                return -1;
            }

            var response2 = Client.Execute<PtzControllerData.ControllerEmbedded.EmbeddedPtzlock>(CreateRequest(Method.GET, null, response.Data.Links.PtzLock));
            ValidateResponse(response2);
            if (response2?.Data == null)
            {
                return -1;
            }
            else
            {
                return response2.Data.Expire;
            }
        }

        /// <summary>
        /// Adds each delta to the position read by the GET. Tilt and zoom are clamped to the
        /// controller limits, but pan is not, so a pan outside the limits is sent as computed.
        /// Example: PositionY 8000, deltaY 2000 and Tilt.Max 9000 send y 9000. Speeds are scaled as
        /// in AbsoluteMove.
        /// </summary>
        public void RelativeMove(int? deltaX, int? deltaY, int? deltaZ, int? speedX = null, int? speedY = null, float speedAdj = 100)
        {
            var response = Client.Execute<PtzControllerData>(CreateRequest(Method.GET));
            ValidateResponse(response);

            var attrs = new Dictionary<object, object>();

            if (deltaX != null)
            {
                attrs.Add("x", (response.Data.PositionX + deltaX));
            }

            if (deltaY != null)
            {
                var tilt = response.Data.PositionY + deltaY;
                if (tilt > response.Data.Limits.Tilt.Max)
                {
                    tilt = response.Data.Limits.Tilt.Max;
                }
                if (tilt < response.Data.Limits.Tilt.Min)
                {
                    tilt = response.Data.Limits.Tilt.Min;
                }
                attrs.Add("y", tilt);
            }

            if (deltaZ != null)
            {
                var zoom = response.Data.PositionZ + deltaZ;
                if (zoom > response.Data.Limits.Zoom.Max)
                {
                    zoom = response.Data.Limits.Zoom.Max;
                }
                if (zoom < response.Data.Limits.Zoom.Min)
                {
                    zoom = response.Data.Limits.Zoom.Min;
                }
                attrs.Add("z", zoom);
            }

            if (speedX != null && speedX != 0)
            {
                attrs.Add("vx", Math.Abs((int)((response.Data.Limits.PanVelocity.Max * (speedX / speedAdj)) ?? 0)));
            }

            if (speedY != null && speedY != 0)
            {
                attrs.Add("vy", Math.Abs((int)((response.Data.Limits.TiltVelocity.Max * (speedY / speedAdj)) ?? 0)));
            }

            var request = CreateRequest(Method.PATCH, JsonConvert.SerializeObject(attrs), response.Data.Links.Edit);

            var response2 = Client.Execute(request);
            ValidateResponse(response2);
        }

        /// <summary>
        /// A call with all three values null is rejected before any network traffic. The values are
        /// posted unchanged as a PtzViewObject, and the GET is needed only to find the ViewObject
        /// link.
        /// </summary>
        public void RelativePercentageMove(int? x, int? y, int? z)
        {
            if (x == null && y == null && z == null)
            {
                throw new WebFaultException<ErrorResponse>(new ErrorResponse { Code = "InvalidValue", Field = "x/y/z", Message = "No x, y or z value present in request.", Resource = null }, HttpStatusCode.BadRequest);
            }

            var response = Client.Execute<PtzControllerData>(CreateRequest(Method.GET));
            ValidateResponse(response);

            var attrs = new Dictionary<object, object>();

            attrs.Add("_type", "PtzViewObject");
            if (x != null)
            {
                attrs.Add("x", x);
            }

            if (y != null)
            {
                attrs.Add("y", y);
            }

            if (z != null)
            {
                attrs.Add("z", z);
            }

            var request = CreateRequest(Method.POST, JsonConvert.SerializeObject(attrs), response.Data.Links.ViewObject);

            var response2 = Client.Execute(request);
            ValidateResponse(response2);
        }

        /// <summary>
        /// POSTs to the preset's Reposition link with no body, since CreateRequest attaches nothing
        /// when body is null; an unknown index gives a 400 fault.
        /// </summary>
        public void RepositionPreset(int index)
        {
            var response1 = Client.Execute<PtzControllerData>(CreateRequest(Method.GET));
            ValidateResponse(response1);
            var preset = response1.Data.Embedded.Presets.Collection.FirstOrDefault(p => p.Index == index);
            if (preset == null)
            {
                throw new WebFaultException<ErrorResponse>(new ErrorResponse { Code = "InvalidValue", Field = "PresetIndex", Message = "Preset not found.", Resource = index.ToString() }, HttpStatusCode.BadRequest);
            }

            var request = CreateRequest(Method.POST, null, preset.Links.Reposition);

            var response2 = Client.Execute(request);
            ValidateResponse(response2);
        }

        /// <summary>
        /// Same as the index overload, but uses the first preset whose name matches exactly.
        /// </summary>
        public void RepositionPreset(string presetName)
        {
            var response1 = Client.Execute<PtzControllerData>(CreateRequest(Method.GET));
            ValidateResponse(response1);
            var preset = response1.Data.Embedded.Presets.Collection.FirstOrDefault(p => p.Name == presetName);
            if (preset == null)
            {
                throw new WebFaultException<ErrorResponse>(new ErrorResponse { Code = "InvalidValue", Field = "PresetName", Message = "Preset not found.", Resource = presetName }, HttpStatusCode.BadRequest);
            }

            var reposition = CreateRequest(Method.POST, null, preset.Links.Reposition);
            var response2 = Client.Execute(reposition);
            ValidateResponse(response2);
        }

        /// <summary>
        /// Zeroes all five velocity fields in one PATCH, so focus and iris stop along with pan,
        /// tilt and zoom. No GET is needed because the PATCH goes to GetPath.
        /// </summary>
        public void Stop()
        {
            var attrs = new Dictionary<object, object>();
            attrs.Add("vfocus", 0);
            attrs.Add("viris", 0);
            attrs.Add("vx", 0);
            attrs.Add("vy", 0);
            attrs.Add("vz", 0);
            var request = CreateRequest(Method.PATCH, JsonConvert.SerializeObject(attrs));

            var response = Client.Execute(request);
            ValidateResponse(response);
        }

        /// <summary>
        /// Pattern names match exactly. The POST carries no body and goes to the pattern's own
        /// Trigger link.
        /// </summary>
        public void TriggerPattern(string patternName)
        {
            var response1 = Client.Execute<PtzControllerData>(CreateRequest(Method.GET));
            ValidateResponse(response1);
            var pattern = response1.Data.Embedded.Patterns.Collection.FirstOrDefault(p => p.Name == patternName);
            if (pattern == null)
            {
                throw new WebFaultException<ErrorResponse>(new ErrorResponse { Code = "InvalidValue", Field = "PatternName", Message = "Pattern not found.", Resource = patternName }, HttpStatusCode.BadRequest);
            }

            var request = CreateRequest(Method.POST, null, pattern.Links.Trigger);

            var response2 = Client.Execute(request);
            ValidateResponse(response2);
        }

        /// <summary>
        /// A regular preset is triggered through its own link with no body. A digital preset is
        /// triggered through the collection-level TriggerPreset link, with a Resource.Integer body
        /// holding its index.
        /// </summary>
        public void TriggerPreset(int index)
        {
            var response1 = Client.Execute<PtzControllerData>(CreateRequest(Method.GET));
            ValidateResponse(response1);
            var preset = response1.Data.Embedded.Presets.Collection.FirstOrDefault(p => p.Index == index);
            if (preset == null)
            {
                throw new WebFaultException<ErrorResponse>(new ErrorResponse { Code = "InvalidValue", Field = "PresetIndex", Message = "Preset not found.", Resource = index.ToString() }, HttpStatusCode.BadRequest);
            }

            string body = null;
            var link = preset.Links.Trigger;
            // For a digital preset with index 12, this posts
            // {"_type":"Resource.Integer","value":12} to the collection link.
            if (preset.IsDigital)
            {
                body = JsonConvert.SerializeObject(new Dictionary<object, object>{{"_type", "Resource.Integer"},{"value", preset.Index}});
                link = response1.Data.Embedded.Presets.Links.TriggerPreset;
            }
           
            var request = CreateRequest(Method.POST, body, link);

            var response2 = Client.Execute(request);
            ValidateResponse(response2);
        }

        /// <summary>
        /// Name lookup version of the index overload, with the same digital-preset branch; the
        /// first exact name match is used.
        /// </summary>
        public void TriggerPreset(string presetName)
        {
            var response1 = Client.Execute<PtzControllerData>(CreateRequest(Method.GET));
            ValidateResponse(response1);
            var preset = response1.Data.Embedded.Presets.Collection.FirstOrDefault(p => p.Name == presetName);
            if (preset == null)
            {
                throw new WebFaultException<ErrorResponse>(new ErrorResponse { Code = "InvalidValue", Field = "PresetName", Message = "Preset not found.", Resource = presetName }, HttpStatusCode.BadRequest);
            }

            string body = null;
            var link = preset.Links.Trigger;
            if (preset.IsDigital)
            {
                body = JsonConvert.SerializeObject(new Dictionary<object, object> { { "_type", "Resource.Integer" }, { "value", preset.Index } });
                link = response1.Data.Embedded.Presets.Links.TriggerPreset;
            }
            var request = CreateRequest(Method.POST, body, link);

            var response2 = Client.Execute(request);
            ValidateResponse(response2);
        }

        /// <summary>
        /// Reads the Refresh link from the controller resource, then POSTs to it with no body.
        /// </summary>
        public void TriggerRefresh()
        {
            var response1 = Client.Execute<PtzControllerData>(CreateRequest(Method.GET));
            ValidateResponse(response1);
            var request = CreateRequest(Method.POST, null, response1.Data.Links.Refresh);

            var response2 = Client.Execute(request);
            ValidateResponse(response2);
        }
        #endregion

        #region Static Methods

        /// <summary>
        /// Accepts statuses 200 through 207 only. Anything else, including 1xx, 3xx or a zero
        /// status, throws a WebFaultException that carries the controller's error body and the same
        /// status code.
        /// </summary>
        public static void ValidateResponse(IRestResponse response)
        {
            if (response.StatusCode < HttpStatusCode.OK ||
                response.StatusCode > (HttpStatusCode)207)
            {
                Log.Trace(response.StatusDescription + " - " + response.Content);
                // Unknown or null members are ignored, so partial error JSON still becomes an
                // ErrorResponse. An empty body gives a null detail, and content that is not JSON
                // makes DeserializeObject throw its own exception instead of the fault.
                var settings = new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore,
                    MissingMemberHandling = MissingMemberHandling.Ignore
                };
                throw new WebFaultException<ErrorResponse>(JsonConvert.DeserializeObject<ErrorResponse>(response.Content, settings), response.StatusCode);
            }
        }

        #endregion
    }
}
