// Stand-in for Unity's UnityEngine platform services: Input (fed by the host through stand-in setters),
// Screen, Application, PlayerPrefs (a text file), Random (fixed seed), Camera (orthographic 720x1280 view)
// and the inspector attributes the game's code carries.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public enum KeyCode { Escape = 27, A = 97, B = 98, D = 100, G = 103, I = 105, L = 108, M = 109, N = 110, P = 112, S = 115, W = 119 }

    public static class Input
    {
        static Vector3 s_mouse;
        static bool s_pressed, s_pressedPrev;   // pressed as set / as seen by the last frame
        static bool s_down, s_up;
        static readonly HashSet<KeyCode> s_pendingKeys = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_keysThisFrame = new HashSet<KeyCode>();

        public static Vector3 mousePosition => s_mouse;
        /// <summary>
        /// Only button 0 ever reports a press here, and buttons 1 and 2 always give false, whereas
        /// in Unity they report the secondary and middle buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && s_down;
        public static bool GetMouseButtonUp(int button) => button == 0 && s_up;
        public static bool GetKeyDown(KeyCode key) => s_keysThisFrame.Contains(key);

        /// <summary>Stand-in only: the pointer's screen position and whether it is pressed.</summary>
        public static void SetMouse(Vector3 screenPos, bool pressed) { s_mouse = screenPos; s_pressed = pressed; }
        /// <summary>Stand-in only: GetKeyDown(k) is true during the next frame.</summary>
        public static void PressKey(KeyCode k) => s_pendingKeys.Add(k);

        internal static void BeginFrame()
        {
            s_down = s_pressed && !s_pressedPrev;
            s_up = !s_pressed && s_pressedPrev;
            s_pressedPrev = s_pressed;
            s_keysThisFrame.Clear();
            foreach (var k in s_pendingKeys) s_keysThisFrame.Add(k);
            s_pendingKeys.Clear();
        }
        internal static void ResetAll()
        {
            s_mouse = Vector3.zero; s_pressed = s_pressedPrev = s_down = s_up = false;
            s_pendingKeys.Clear(); s_keysThisFrame.Clear();
        }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class Screen
    {
        public static int width => 720;
        public static int height => 1280;
        public static int sleepTimeout { get; set; } = -2;
    }

    public enum RuntimePlatform { OSXPlayer = 1, IPhonePlayer = 8, Android = 11 }

    public enum SystemLanguage { English = 10, Korean = 23 }

    public static class Application
    {
        /// <summary>The build's platform: the setting GAME_PLATFORM (e.g. IPhonePlayer), Android when unset.</summary>
        public static RuntimePlatform platform =>
            Enum.TryParse(Environment.GetEnvironmentVariable("GAME_PLATFORM"), out RuntimePlatform p) ? p : RuntimePlatform.Android;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English; // settable: stand-in
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// The address is only written to standard output here; Unity's OpenURL opens it in the
        /// platform's browser or handler.
        /// </summary>
        public static void OpenURL(string url) => Console.Out.WriteLine("OpenURL: " + url);
    }

    public static class Random
    {
        internal const int DefaultSeed = 12345;
        static System.Random s_rng = new System.Random(DefaultSeed);
        public static void InitState(int seed) { s_rng = new System.Random(seed); }
        /// <summary>int: min inclusive, max exclusive (max &lt;= min gives min).</summary>
        public static int Range(int min, int max) => max <= min ? min : s_rng.Next(min, max);
        /// <summary>float: both ends inclusive.</summary>
        public static float Range(float min, float max) => min + (max - min) * value;
        public static float value => (float)(s_rng.Next(0, 16777217) / 16777216.0);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> s_values = new Dictionary<string, string>();  // "i:5", "f:0.5", "s:text"
        static bool s_loaded;
        static string FilePath
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("GAME_PREFS_DIR");
                if (string.IsNullOrEmpty(dir)) dir = "prefs";
                return Path.Combine(dir, "playerprefs.txt");
            }
        }
        static void Ensure() { if (!s_loaded) Reload(); }

        internal static void Reload()
        {
            s_loaded = true;
            s_values.Clear();
            var path = FilePath;
            if (!File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path, Encoding.UTF8))
            {
                int tab = line.IndexOf('\t');
                if (tab <= 0) continue;
                s_values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
            }
        }
        static void Write()
        {
            var path = FilePath;
            var dir = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(dir);
            var sb = new StringBuilder();
            foreach (var kv in s_values.OrderBy(k => k.Key, StringComparer.Ordinal)) sb.Append(Escape(kv.Key)).Append('\t').Append(Escape(kv.Value)).Append('\n');
            File.WriteAllText(path, sb.ToString(), new UTF8Encoding(false));
        }
        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
                }
                else sb.Append(s[i]);
            }
            return sb.ToString();
        }
        static bool Get(string key, char kind, out string v)
        {
            Ensure();
            v = null;
            if (!s_values.TryGetValue(key, out var raw) || raw.Length < 2 || raw[0] != kind) return false;
            v = raw.Substring(2); return true;
        }
        /// <summary>
        /// Every Set rewrites the whole file at once, whereas Unity writes PlayerPrefs to disk only
        /// on PlayerPrefs.Save or when the application quits.
        /// </summary>
        static void Set(string key, char kind, string v) { Ensure(); s_values[key] = kind + ":" + v; Write(); }

        public static int GetInt(string key, int defaultValue) => Get(key, 'i', out var v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out var r) ? r : defaultValue;
        public static float GetFloat(string key, float defaultValue) => Get(key, 'f', out var v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out var r) ? r : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Get(key, 's', out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Set(key, 'i', value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Set(key, 's', value ?? "");
    }

    public sealed class Camera : Behaviour
    {
        public float orthographicSize = 5f;   // orthographic, half the view height in world units
        public static Camera main
        {
            get
            {
                foreach (var go in World.s_objects)
                    if (!go.m_destroyed && go.m_tag == "MainCamera" && go.activeInHierarchy)
                        foreach (var c in go.m_components)
                            if (c is Camera cam && !cam.m_destroyed && cam.enabled) return cam;
                return null;
            }
        }
        // 128 pixels per world unit when orthographicSize is 5 on a 1280-pixel-high screen.
        float PixelsPerUnit => Screen.height / (2f * orthographicSize);
        /// <summary>
        /// Only an orthographic camera facing +z with no rotation is modelled here; Unity's
        /// ScreenToWorldPoint also takes the camera's rotation and a perspective projection into
        /// account.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) / PixelsPerUnit, c.y + (p.y - Screen.height / 2f) / PixelsPerUnit, c.z + p.z);
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)] public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
}
