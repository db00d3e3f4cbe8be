// Stand-in for the game engine (UnityEngine): time, screen, input, saved preferences, scenes, assets,
// the console and the device. A plain stand-in; see ../shared/ENGINE.md.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1;
        public static float time { get; internal set; }
        internal static float levelLoadTime;
        public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
        public static float realtimeSinceStartup { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1280;
        public static int height { get; internal set; } = 720;
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;
        public static int sleepTimeout { get; set; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum KeyCode { None, L, P, Space }

    public static class Input
    {
        internal static Touch[] touchArray = new Touch[0];
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static Touch[] touches { get { return (Touch[])touchArray.Clone(); } }
        public static Vector3 acceleration { get; internal set; }
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;
        // Where Save writes the preferences and the first read loads them from.
        public static string path = "playerprefs.txt";

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (File.Exists(path))
                    foreach (string line in File.ReadAllLines(path))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
                    }
                return values;
            }
        }

        internal static void Forget() { values = null; }

        public static int GetInt(string key) { return GetInt(key, 0); }
        /// <summary>
        /// Unity keeps int and string values apart, so GetInt on a key set by SetString gives the
        /// default there; this stub stores every value as text, so a string "12" reads back as 12.
        /// </summary>
        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out string v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
        /// <summary>
        /// Unity stores a newline inside a string unchanged; this stub turns each newline into a
        /// space so the value fits on one line of the file.
        /// </summary>
        public static void SetString(string key, string value) { Values[key] = value.Replace("\n", " "); }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteAll() { Values.Clear(); }
        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in Values) lines.Add(pair.Key + "\t" + pair.Value);
            File.WriteAllLines(path, lines);
        }
        internal static IEnumerable<KeyValuePair<string, string>> All { get { return Values; } }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        internal static string pendingLevel;
        internal static bool quitRequested;
        public static void LoadLevel(string name) { pendingLevel = name; }
        public static void Quit() { quitRequested = true; }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        public static Object Load(string path) { return assets.TryGetValue(path, out Object asset) ? asset : null; }
        /// <summary>
        /// The body is empty, so nothing is freed; Unity unloads unused assets and returns an
        /// operation to wait on, while this stub returns nothing.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class SystemInfo
    {
        public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
        public static string deviceModel { get { return RuntimeInformation.ProcessArchitecture + " " + Environment.MachineName; } }
        /// <summary>
        /// Unity reports the name of the graphics device; this stub always gives "none".
        /// </summary>
        public static string graphicsDeviceName { get { return "none"; } }
    }

    // Off an Android device these classes can't reach Java: their constructors throw.
    public sealed class AndroidJavaException : Exception
    {
        public AndroidJavaException(string className) : base("no Android runtime for " + className) { }
        public override string ToString() { return "AndroidJavaException: " + Message; }
    }

    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className, params object[] args) { throw new AndroidJavaException(className); }
        public T Get<T>(string fieldName) { throw new AndroidJavaException(fieldName); }
        public T GetStatic<T>(string fieldName) { throw new AndroidJavaException(fieldName); }
        public T Call<T>(string methodName, params object[] args) { throw new AndroidJavaException(methodName); }
        public void Call(string methodName, params object[] args) { throw new AndroidJavaException(methodName); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
