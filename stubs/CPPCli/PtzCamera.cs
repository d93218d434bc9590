// Stand-in for the state of one PTZ camera's controller on the system: not the real system. Position,
// velocities, presets and patterns live in memory; PtzServer serves them as the controller resource.
using System;
using System.Collections.Generic;
using System.Linq;

namespace CPPCli
{
    internal class PtzPresetState
    {
        public int Index;
        public string Name;
        public bool Digital;
        public string Description;
        public float X, Y, Z;
    }

    internal class PtzCamera
    {
        /// <summary>Optical preset slots of the camera; other indexes fail on the camera itself.</summary>
        internal const int OpticalSlots = 32;

        // Position and velocity limits: pan 0..36000, tilt 0..9000, zoom 0..10000 (raw units).
        internal static readonly Dictionary<string, int[]> Limits = new Dictionary<string, int[]>
        {
            { "x", new[] { 0, 36000 } }, { "y", new[] { 0, 9000 } }, { "z", new[] { 0, 10000 } },
            { "vx", new[] { -1000, 1000 } }, { "vy", new[] { -1000, 1000 } }, { "vz", new[] { -100, 100 } },
            { "vfocus", new[] { -1, 1 } }, { "viris", new[] { -1, 1 } }
        };

        internal readonly string Id;
        internal readonly Dictionary<string, int> State = new Dictionary<string, int>
        {
            { "x", 18000 }, { "y", 4500 }, { "z", 0 }, { "vx", 0 }, { "vy", 0 }, { "vz", 0 }, { "vfocus", 0 }, { "viris", 0 }
        };
        internal readonly List<PtzPresetState> Presets = new List<PtzPresetState>
        {
            new PtzPresetState { Index = 1, Name = "Home", Description = "Home position", X = 18000, Y = 4500, Z = 0 }
        };
        internal readonly Dictionary<string, string> Patterns = new Dictionary<string, string>
        {
            { "Tour", "Tour of the presets" }, { "Sweep", "Pan sweep" }
        };
        internal string RunningPattern;
        internal int Refreshes;

        internal PtzCamera(string id)
        {
            Id = id;
        }

        internal static int Clamp(string key, float value)
        {
            var limit = Limits[key];
            return (int)Math.Max(limit[0], Math.Min(limit[1], Math.Round(value)));
        }

        internal void MoveTo(float x, float y, float z)
        {
            State["x"] = Clamp("x", x);
            State["y"] = Clamp("y", y);
            State["z"] = Clamp("z", z);
        }

        /// <summary>Digital presets hold heading -180..180, tilt 0..180 and zoom 0..100 (as PtzControl
        /// maps them); recalling one maps them back onto the raw limits.</summary>
        internal void Recall(PtzPresetState preset)
        {
            RunningPattern = null;
            if (!preset.Digital)
            {
                MoveTo(preset.X, preset.Y, preset.Z);
                return;
            }

            MoveTo(Scale(preset.X, -180, 180, "x"), Scale(preset.Y, 0, 180, "y"), Scale(preset.Z, 0, 100, "z"));
        }

        /// <summary>Stores the current position in the preset, in its own units.</summary>
        internal void Reposition(PtzPresetState preset)
        {
            preset.X = preset.Digital ? Unscale(State["x"], -180, 180, "x") : State["x"];
            preset.Y = preset.Digital ? Unscale(State["y"], 0, 180, "y") : State["y"];
            preset.Z = preset.Digital ? Unscale(State["z"], 0, 100, "z") : State["z"];
        }

        private static float Unscale(float value, float from, float to, string key)
        {
            var limit = Limits[key];
            return from + (value - limit[0]) * (to - from) / (limit[1] - limit[0]);
        }

        private static float Scale(float value, float from, float to, string key)
        {
            var limit = Limits[key];
            return limit[0] + (value - from) * (limit[1] - limit[0]) / (to - from);
        }

        /// <summary>Digital presets take indexes above the optical slots.</summary>
        internal int NextIndex()
        {
            return Math.Max(OpticalSlots, Presets.Count == 0 ? 0 : Presets.Max(p => p.Index)) + 1;
        }
    }
}
