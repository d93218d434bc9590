// Stand-in for the system's PTZ controller REST endpoint: not the real system. Once per described
// system it serves, on 127.0.0.1:{ptzPort} only, the controller resource /ptz/{dataSourceId} of each
// PTZ camera (state in PtzCamera, in memory) as PtzControl reads and writes it. Every request must carry
// X-Serenity-User / X-Serenity-Password (Base64 UTF-8) of a user of the system, else 401. Answers are
// application/json; errors are {code, field, message, resource}.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CPPCli
{
    internal static class PtzServer
    {
        private static readonly Dictionary<SystemData, HttpListener> Listeners = new Dictionary<SystemData, HttpListener>();

        /// <summary>Cameras by system and data source id, so the state can be looked at in process.</summary>
        internal static readonly Dictionary<SystemData, Dictionary<string, PtzCamera>> Cameras = new Dictionary<SystemData, Dictionary<string, PtzCamera>>();

        private class Answer
        {
            public int Status = 200;
            public JToken Body;
            public string Location;
        }

        internal static void Start(SystemData system)
        {
            lock (Listeners)
            {
                if (system.PtzPort <= 0 || Listeners.ContainsKey(system))
                    return;
                if (!Cameras.ContainsKey(system))
                    Cameras[system] = system.DataSources.Where(d => d.Ptz).ToDictionary(d => d.Id, d => new PtzCamera(d.Id));
                var listener = new HttpListener();
                listener.Prefixes.Add($"http://127.0.0.1:{system.PtzPort}/ptz/");
                try
                {
                    listener.Start();
                }
                catch (Exception e)
                {
                    VxGlobal.Write(LogLevel.Value.Error, $"PTZ endpoint on 127.0.0.1:{system.PtzPort} not started: {e.Message}");
                    return;
                }

                if (Listeners.Count == 0)
                    AppDomain.CurrentDomain.DomainUnload += (sender, args) => Stop();
                Listeners[system] = listener;
                new Thread(() => Serve(system, listener)) { IsBackground = true, Name = "PtzServer " + system.PtzPort }.Start();
            }
        }

        /// <summary>Frees the ports when the AppDomain unloads (a test runner loads one per assembly).</summary>
        private static void Stop()
        {
            lock (Listeners)
            {
                foreach (var listener in Listeners.Values)
                    listener.Close();
                Listeners.Clear();
            }
        }

        private static void Serve(SystemData system, HttpListener listener)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                ThreadPool.QueueUserWorkItem(_ => Handle(system, context));
            }
        }

        private static void Handle(SystemData system, HttpListenerContext context)
        {
            Answer answer;
            try
            {
                var body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                lock (system.Sync)
                    answer = Route(system, context.Request, string.IsNullOrWhiteSpace(body) ? new JObject() : JToken.Parse(body) as JObject);
            }
            catch (JsonException e)
            {
                answer = Error(400, "InvalidValue", null, "Invalid JSON body: " + e.Message, context.Request.Url.AbsolutePath);
            }
            catch (Exception e)
            {
                answer = Error(500, "InternalError", null, e.Message, context.Request.Url.AbsolutePath);
            }

            try
            {
                var response = context.Response;
                var bytes = answer.Body == null ? new byte[0] : Encoding.UTF8.GetBytes(answer.Body.ToString(Formatting.None));
                response.StatusCode = answer.Status;
                response.ContentType = "application/json";
                if (answer.Location != null)
                    response.Headers["Location"] = answer.Location;
                response.ContentLength64 = bytes.Length;
                response.OutputStream.Write(bytes, 0, bytes.Length);
                response.Close();
            }
            catch (Exception e)
            {
                VxGlobal.Write(LogLevel.Value.Warn, "PTZ endpoint answer failed: " + e.Message);
            }
        }

        private static Answer Error(int status, string code, string field, string message, string resource)
        {
            return new Answer { Status = status, Body = new JObject { ["code"] = code, ["field"] = field, ["message"] = message, ["resource"] = resource } };
        }

        private static string Decode(string value)
        {
            try
            {
                return value == null ? null : Encoding.UTF8.GetString(Convert.FromBase64String(value));
            }
            catch (FormatException)
            {
                return null;
            }
        }

        private static Answer Route(SystemData system, HttpListenerRequest request, JObject body)
        {
            var path = request.Url.AbsolutePath;
            var user = Decode(request.Headers["X-Serenity-User"]);
            var password = Decode(request.Headers["X-Serenity-Password"]);
            if (!system.UserList.Any(u => u.Name == user && u.Password == password))
                return Error(401, "Unauthorized", null, "Invalid credentials.", path);
            if (body == null)
                return Error(400, "InvalidValue", null, "The body must be a JSON object.", path);

            var segments = path.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
            PtzCamera camera;
            if (segments.Length < 2 || !Cameras[system].TryGetValue(segments[1], out camera))
                return Error(404, "NotFound", "dataSourceId", "PTZ controller not found.", path);

            var method = request.HttpMethod;
            var rest = string.Join("/", segments.Skip(2));
            var self = "/ptz/" + camera.Id;
            switch (method + " " + rest)
            {
                case "GET ":
                    return new Answer { Body = Controller(camera, self) };
                case "PATCH ":
                    foreach (var property in body.Properties().Where(p => camera.State.ContainsKey(p.Name)))
                        camera.State[property.Name] = PtzCamera.Clamp(property.Name, property.Value.Value<float>());
                    if (body["x"] != null || body["y"] != null || body["z"] != null)
                        camera.RunningPattern = null;
                    return new Answer { Status = 204 };
                case "GET ptzlock":
                    return new Answer { Body = Lock(camera) };
                case "POST refresh":
                    camera.Refreshes++;
                    return new Answer { Status = 204 };
                case "POST view_object":
                    // Percentages of the current view: 100 % pans half a 60 degree view, tilts half a 34 degree view.
                    camera.RunningPattern = null;
                    camera.MoveTo(camera.State["x"] + (body["x"]?.Value<float>() ?? 0) * 30,
                        camera.State["y"] + (body["y"]?.Value<float>() ?? 0) * 17,
                        camera.State["z"] + (body["z"]?.Value<float>() ?? 0) * 100);
                    return new Answer { Status = 204 };
                case "GET patterns":
                    return new Answer { Body = Patterns(camera, self) };
                case "POST patterns/halt":
                    camera.RunningPattern = null;
                    return new Answer { Status = 204 };
                case "GET presets":
                    return new Answer { Body = Presets(camera, self) };
                case "POST presets/add_preset":
                    return AddPreset(system, camera, self, body, false);
                case "POST presets/add_digital_preset":
                    return AddPreset(system, camera, self, body, true);
                case "POST presets/trigger_preset":
                    return Preset(camera, body["value"]?.ToString(), path, p => camera.Recall(p));
            }

            if (segments.Length == 5 && segments[2] == "patterns" && segments[4] == "trigger" && method == "POST")
            {
                if (!camera.Patterns.ContainsKey(segments[3]))
                    return Error(404, "NotFound", "name", "Pattern not found.", path);
                camera.RunningPattern = segments[3];
                return new Answer { Status = 204 };
            }

            if (segments.Length >= 4 && segments[2] == "presets")
            {
                var action = method + " " + string.Join("/", segments.Skip(4));
                switch (action)
                {
                    case "GET ":
                        return Preset(camera, segments[3], path, null);
                    case "DELETE ":
                        return Preset(camera, segments[3], path, p => camera.Presets.Remove(p));
                    case "POST trigger":
                        return Preset(camera, segments[3], path, p => camera.Recall(p));
                    case "POST reposition":
                        return Preset(camera, segments[3], path, p => camera.Reposition(p));
                }
            }

            return Error(404, "NotFound", null, $"No {method} resource at this path.", path);
        }

        /// <summary>GETs the preset (its JSON), or applies the action to it (204); 404 if the index is unknown.</summary>
        private static Answer Preset(PtzCamera camera, string index, string path, Action<PtzPresetState> action)
        {
            int value;
            var preset = int.TryParse(index, out value) ? camera.Presets.FirstOrDefault(p => p.Index == value) : null;
            if (preset == null)
                return Error(404, "NotFound", "index", "Preset not found.", path);
            if (action == null)
                return new Answer { Body = PresetJson(preset, "/ptz/" + camera.Id) };
            action(preset);
            return new Answer { Status = 204 };
        }

        /// <summary>An optical preset stores the current position in its slot (1..OpticalSlots); a slot
        /// the camera lacks fails on the camera. A digital preset stores the given heading/tilt/zoom.</summary>
        private static Answer AddPreset(SystemData system, PtzCamera camera, string self, JObject body, bool digital)
        {
            var path = self + "/presets";
            PtzPresetState preset;
            if (digital)
            {
                if (string.IsNullOrEmpty(body["name"]?.ToString()))
                    return Error(400, "InvalidValue", "name", "A digital preset needs a name.", path);
                preset = new PtzPresetState
                {
                    Index = camera.NextIndex(), Name = body["name"].ToString(), Digital = true, Description = body["description"]?.ToString(),
                    X = body["x"]?.Value<float>() ?? 0, Y = body["y"]?.Value<float>() ?? 0, Z = body["z"]?.Value<float>() ?? 0
                };
            }
            else
            {
                var index = body["index"]?.Value<int>() ?? 0;
                if (index < 1)
                    return Error(400, "InvalidValue", "index", "Invalid preset index.", path);
                if (index > PtzCamera.OpticalSlots)
                    return Error(500, "CameraError", "index", "Failed to communicate with camera", path);
                camera.Presets.RemoveAll(p => p.Index == index);
                preset = new PtzPresetState { Index = index, Name = body["name"]?.ToString() ?? "PRESET" + index, Description = body["description"]?.ToString() };
                camera.Reposition(preset);
            }

            camera.Presets.Add(preset);
            return new Answer { Status = 201, Location = $"http://127.0.0.1:{system.PtzPort}{self}/presets/{preset.Index}", Body = PresetJson(preset, self) };
        }

        private static JObject Controller(PtzCamera camera, string self)
        {
            var limits = new JObject();
            foreach (var limit in PtzCamera.Limits)
                limits[limit.Key] = new JObject { ["min"] = limit.Value[0], ["max"] = limit.Value[1] };
            var controller = new JObject { ["_type"] = "PtzController", ["locked"] = false };
            foreach (var state in camera.State)
                controller[state.Key] = state.Value;
            controller["pattern"] = camera.RunningPattern;
            controller["refreshes"] = camera.Refreshes;
            controller["_limits"] = limits;
            controller["_links"] = new JObject
            {
                ["self"] = self, ["edit"] = self, ["/dranetia/rel/patterns"] = self + "/patterns", ["/dranetia/rel/presets"] = self + "/presets",
                ["/dranetia/rel/ptzlock"] = self + "/ptzlock", ["/dranetia/rel/refresh"] = self + "/refresh", ["/dranetia/rel/view_object"] = self + "/view_object"
            };
            controller["_embedded"] = new JObject
            {
                ["/dranetia/rel/presets"] = Presets(camera, self), ["/dranetia/rel/patterns"] = Patterns(camera, self), ["/dranetia/rel/ptzlock"] = Lock(camera)
            };
            return controller;
        }

        private static JObject Lock(PtzCamera camera)
        {
            // This stub always reports the lock as free with no owner and no expiry, so no lock
            // ever blocks a move.
            return new JObject { ["lock"] = false, ["expire"] = 0, ["id"] = "lock-" + camera.Id, ["owner"] = null };
        }

        private static JObject Patterns(PtzCamera camera, string self)
        {
            return new JObject
            {
                ["ptz_patterns"] = new JArray(camera.Patterns.Select(p => new JObject
                {
                    ["name"] = p.Key, ["description"] = p.Value,
                    ["_links"] = new JObject { ["self"] = $"{self}/patterns/{p.Key}", ["/dranetia/rel/trigger"] = $"{self}/patterns/{p.Key}/trigger" }
                })),
                ["_links"] = new JObject { ["self"] = self + "/patterns", ["/dranetia/rel/halt"] = self + "/patterns/halt" }
            };
        }

        private static JObject Presets(PtzCamera camera, string self)
        {
            return new JObject
            {
                ["ptz_presets"] = new JArray(camera.Presets.OrderBy(p => p.Index).Select(p => PresetJson(p, self))),
                ["_links"] = new JObject
                {
                    ["self"] = self + "/presets", ["/dranetia/rel/add_preset"] = self + "/presets/add_preset",
                    ["/dranetia/rel/add_digital_preset"] = self + "/presets/add_digital_preset", ["/dranetia/rel/trigger_preset"] = self + "/presets/trigger_preset"
                }
            };
        }

        private static JObject PresetJson(PtzPresetState preset, string self)
        {
            var link = $"{self}/presets/{preset.Index}";
            return new JObject
            {
                ["_type"] = preset.Digital ? "DigitalPtzPreset" : "PtzPreset", ["index"] = preset.Index, ["name"] = preset.Name,
                ["digital"] = preset.Digital, ["description"] = preset.Description, ["x"] = preset.X, ["y"] = preset.Y, ["z"] = preset.Z,
                ["_links"] = new JObject
                {
                    ["self"] = link, ["/dranetia/rel/trigger"] = link + "/trigger", ["/dranetia/rel/delete"] = link,
                    ["/dranetia/rel/reposition"] = link + "/reposition"
                }
            };
        }
    }
}
