// Stands in for the Unity engine: time, input, screen, application, debug log, player prefs, resources.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Engine statics here are plain fields: time, input and screen size change only when Host sets
    /// them, preferences live in memory and reach a file only through Save when Host.prefsPath is
    /// set, and the platform is fixed to Android.
    /// </summary>
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = 3 }
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish,
        French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish,
        Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese,
        ChineseSimplified, ChineseTraditional, Unknown, Hungarian = 18
    }
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Delete = 127,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, Menu = 319,
        Mouse0 = 323, Mouse1, Mouse2
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Input
    {
        internal static Touch[] _touches = new Touch[0];
        internal static HashSet<KeyCode> _keysDown = new HashSet<KeyCode>();
        public static int touchCount => _touches.Length;
        public static Touch GetTouch(int index) => _touches[index];
        public static bool GetKeyDown(KeyCode key) => _keysDown.Contains(key);
        public static DeviceOrientation deviceOrientation { get; internal set; } = DeviceOrientation.LandscapeLeft;
        public static Vector3 acceleration { get; set; } = new Vector3(0f, 0f, -1f);
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1280;
        public static int height { get; internal set; } = 800;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
    }

    public static class Application
    {
        public static NetworkReachability internetReachability => Host.internetReachability;
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static SystemLanguage systemLanguage => Host.language;
        public static int targetFrameRate { get; set; } = -1;
        public static void OpenURL(string url) { Host.openedUrls.Add(url); Debug.Log("OpenURL " + url); }
        public static void Quit() { Host.quit = true; }
        public static AsyncOperation LoadLevelAsync(string levelName) => Host._QueueLoad(levelName, false);
        public static AsyncOperation LoadLevelAdditiveAsync(string levelName) => Host._QueueLoad(levelName, true);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> _values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => _values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => _values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => _values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) { _values[key] = value; }
        public static void SetFloat(string key, float value) { _values[key] = value; }
        public static void SetString(string key, string value) { _values[key] = value ?? ""; }
        public static bool HasKey(string key) => _values.ContainsKey(key);
        public static void DeleteKey(string key) { _values.Remove(key); }
        public static void DeleteAll() { _values.Clear(); }

        public static void Save()
        {
            if (Host.prefsPath == null) return;
            File.WriteAllLines(Host.prefsPath, _values.Select(p =>
                (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Escape(p.Key) + "\t" +
                (p.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : p.Value is int i ? i.ToString(CultureInfo.InvariantCulture) : Escape((string)p.Value))));
        }

        internal static void _Load(string path)
        {
            _values.Clear();
            if (path == null || !File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] p = line.Split('\t');
                if (p.Length != 3) continue;
                string key = Unescape(p[1]);
                if (p[0] == "i") _values[key] = int.Parse(p[2], CultureInfo.InvariantCulture);
                else if (p[0] == "f") _values[key] = float.Parse(p[2], CultureInfo.InvariantCulture);
                else _values[key] = Unescape(p[2]);
            }
        }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        static string Unescape(string s)
        {
            var b = new System.Text.StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
                char c = s[++i];
                b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return b.ToString();
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Unlike Unity, which returns null when nothing exists at the path, this stub always
        /// builds a fresh object named after the last path segment, and the untyped overload yields
        /// a Texture2D rather than an asset of any type.
        /// </summary>
        public static Object Load(string path) => Load(path, typeof(Texture2D));
        public static Object Load(string path, Type systemTypeInstance)
        {
            Type t = systemTypeInstance == typeof(Texture) || systemTypeInstance == typeof(Object) ? typeof(Texture2D) : systemTypeInstance;
            if (t == typeof(GameObject)) { return Host.Prefab(new GameObject(path)); }
            var o = (Object)Activator.CreateInstance(t, true);
            o.name = path.Substring(path.LastIndexOf('/') + 1);
            return o;
        }
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        /// <summary>
        /// Unity returns every asset under the folder; this stub returns a one-element array
        /// holding one fresh object.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object => new[] { Load<T>(path) };
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true };
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => "00000000000000000000000000000000";
    }

    /// <summary>
    /// Unlike Unity, no request is ever sent: the download counts as done at once, with a fixed
    /// error and empty text.
    /// </summary>
    public class WWW : IDisposable
    {
        public WWW(string url) { Debug.Log("WWW " + url + ": no network"); }
        public static string EscapeURL(string s) => Uri.EscapeDataString(s);
        public bool isDone => true;
        public string error => "Could not resolve host: no network";
        public string text => "";
        public void Dispose() { }
    }
}
