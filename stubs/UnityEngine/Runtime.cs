// Stand-in for the Unity engine: time, input, screen, log, application, player prefs and resources.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Time values are set by the host, and fixedDeltaTime is fixed at 0.02 in this stub, unlike
    /// Unity, where it can be set.
    /// </summary>
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float fixedDeltaTime => 0.02f;
        public static float timeScale { get; set; } = 1f;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static readonly Dictionary<string, float> held = new Dictionary<string, float>(), last = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; internal set; }
        public static Vector3 acceleration { get; internal set; }

        /// <summary>
        /// An axis name that was never set gives 0 in this stub, unlike Unity, which throws.
        /// </summary>
        public static float GetAxis(string axisName) => held.TryGetValue(axisName, out var v) ? v : 0f;
        public static bool GetButton(string buttonName) => GetAxis(buttonName) != 0f;
        public static bool GetButtonDown(string buttonName) => GetButton(buttonName) && !(last.TryGetValue(buttonName, out var v) && v != 0f);
        public static bool GetKey(KeyCode key) => GetButton(key.ToString());
    }

    public static class Screen
    {
        /// <summary>
        /// Screen size is fixed at 1280 by 720 here, unlike Unity, which reports the real window.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
        public static bool fullScreen { get; set; } = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogException(Exception exception) => Console.WriteLine("Exception: " + exception);
    }

    public static class Application
    {
        public static void Quit() => Engine.quitRequested = true;
    }

    // Kept in a file in the working folder, so that a new start finds them.
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";

        static Dictionary<string, float> Read() => !File.Exists(file) ? new Dictionary<string, float>() :
            File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => float.Parse(p[1], CultureInfo.InvariantCulture));

        public static bool HasKey(string key) => Read().ContainsKey(key);
        public static float GetFloat(string key) => Read().TryGetValue(key, out var v) ? v : 0f;
        public static void SetFloat(string key, float value)
        {
            var prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + p.Value.ToString(CultureInfo.InvariantCulture)));
        }
    }

    public static class Resources
    {
        public static Object Load(string path) => Engine.resources.TryGetValue(path, out var asset) ? asset : null;
    }
}
