// Stand-in for the Unity engine: static services (Time, Input, Random, Debug, Application,
// Screen, PlayerPrefs, SceneManager) and yield instructions.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1;
        public static float deltaTime { get { return Host.FrameStep * timeScale; } }
    }

    public enum KeyCode { None = 0, Space = 32, Escape = 27 }

    public static class Input
    {
        static readonly HashSet<string> keys = new HashSet<string>();
        static readonly HashSet<int> buttons = new HashSet<int>();
        static float scroll;

        public static Vector3 mousePosition { get; private set; }
        /// <summary>
        /// Unknown key names just give false here, unlike Unity, which throws ArgumentException for
        /// a key name it does not know.
        /// </summary>
        public static bool GetKeyDown(string name) { return keys.Contains(name); }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key.ToString().ToLowerInvariant()); }
        public static bool GetMouseButtonDown(int button) { return buttons.Contains(button); }
        /// <summary>
        /// Every axis but the scroll wheel reads 0 in this stub, whereas Unity reads configured
        /// axes and throws for one that is not set up.
        /// </summary>
        public static float GetAxis(string axis) { return axis == "Mouse ScrollWheel" ? scroll : 0; }

        /// <summary>Host side: what the player's command holds down for the next frame.</summary>
        public static void Press(string key) { keys.Add(key); }
        public static void Click(int button) { buttons.Add(button); }
        public static void Scroll(float amount) { scroll = amount; }
        public static void MoveMouse(Vector3 p) { mousePosition = p; }
        internal static void Clear() { keys.Clear(); buttons.Clear(); scroll = 0; }
    }

    public static class Random
    {
        /// <summary>
        /// The generator starts from the fixed seed 0, so runs repeat unless InitState is called,
        /// unlike Unity, which seeds it differently at each start.
        /// </summary>
        static System.Random rng = new System.Random(0);
        public static void InitState(int seed) { rng = new System.Random(seed); }
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
    }

    public static class Debug
    {
        /// <summary>
        /// Log output is dropped unless the UNITY_LOG environment variable is set, and otherwise it
        /// goes to standard error rather than a console window.
        /// </summary>
        public static bool Quiet = Environment.GetEnvironmentVariable("UNITY_LOG") == null;
        public static void Log(object message) { if (!Quiet) Console.Error.WriteLine("[log] " + message); }
    }

    public enum SystemLanguage { Chinese, English, Japanese, ChineseSimplified, ChineseTraditional, Unknown }

    public static class Application
    {
        public static string dataPath = AppContext.BaseDirectory.TrimEnd('/');
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static void Quit() { Host.RequestQuit(); }
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        public static bool fullScreen { get; private set; }
        public static Resolution currentResolution { get { return new Resolution { width = 1920, height = 1080 }; } }
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
    }

    /// <summary>Kept in a small text file in the working folder, so settings last between runs.</summary>
    public static class PlayerPrefs
    {
        public static string FilePath = "PlayerPrefs.txt";
        static Dictionary<string, string> values;
        static string loadedFrom;

        static Dictionary<string, string> Values
        {
            get
            {
                string full = Path.GetFullPath(FilePath);
                if (values == null || loadedFrom != full)
                {
                    values = new Dictionary<string, string>();
                    loadedFrom = full;
                    if (File.Exists(full))
                        foreach (string line in File.ReadAllLines(full))
                        {
                            int tab = line.IndexOf('\t');
                            if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
                        }
                }
                return values;
            }
        }

        static void Set(string key, string value)
        {
            Values[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> p in values) lines.Add(p.Key + "\t" + p.Value);
            File.WriteAllLines(loadedFrom, lines);
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static int GetInt(string key) { return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0; }
        public static float GetFloat(string key) { return Values.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0; }
        public static string GetString(string key) { return Values.TryGetValue(key, out string v) ? v : ""; }
        public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
        /// <summary>
        /// Line breaks become spaces here, so a stored string can differ from what was set, whereas
        /// Unity keeps them.
        /// </summary>
        public static void SetString(string key, string value) { Set(key, value.Replace("\n", " ")); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal readonly string scene;
        internal bool ready;
        public bool isDone { get; internal set; }
        public float progress { get; private set; }
        public bool allowSceneActivation { get; set; } = true;
        internal AsyncOperation(string scene) { this.scene = scene; }
        internal void Step()
        {
            progress = Math.Min(0.9f, progress + 0.3f);
            if (progress >= 0.9f && allowSceneActivation) { progress = 1; ready = true; }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string name) { Host.RequestScene(name); }
        public static AsyncOperation LoadSceneAsync(string name) { return Host.RequestSceneAsync(name); }
    }
}
