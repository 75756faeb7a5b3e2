// Stand-in for the Unity engine's static services and value types: Debug, Time, Application,
// PlayerPrefs, Resources, Input, Screen, Mathf, Vector2, Vector3, Color, Touch. Only the members
// that the game's scripts, the host and the tests call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        public static readonly List<string> errors = new List<string>();
        /// <summary>
        /// Log writes to standard output here, where Unity writes to its own log and console;
        /// LogError also keeps each message in errors.
        /// </summary>
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message)
        {
            errors.Add(message.ToString());
            Console.Error.WriteLine(message);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    public static class Application
    {
        public static bool quit;
        public static string openedURL;
        public static int loadedLevel { get { return Player.loadedLevel; } }
        public static string loadedLevelName { get { return Player.scenes[Player.loadedLevel].name; } }
        public static void LoadLevel(int index) { Player.Request(index); }
        public static void LoadLevel(string name) { Player.Request(name); }

        /// <summary>
        /// Quit only sets the flag that Host.Main checks; in Unity it closes the running player.
        /// </summary>
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            quit = true;
        }

        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL " + url);
            openedURL = url;
        }
    }

    /// <summary>Ints and strings by key; Save writes them to `path`, which Load reads back.</summary>
    public static class PlayerPrefs
    {
        public static string path = "PlayerPrefs.txt";
        public static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }

        public static void Save()
        {
            File.WriteAllLines(path, values.Select(p => (p.Value is int ? "int" : "string") + "\t" + p.Key + "\t" + p.Value));
        }

        /// <summary>
        /// Unity reads saved prefs on its own at startup; here nothing is loaded until Load is
        /// called.
        /// </summary>
        public static void Load()
        {
            if (!File.Exists(path)) return;
            foreach (var parts in File.ReadAllLines(path).Select(l => l.Split('\t')))
                values[parts[1]] = parts[0] == "int" ? int.Parse(parts[2]) : (object)parts[2];
        }
    }

    /// <summary>The game's art is missing: every load gives a blank placeholder named after the path's last part.</summary>
    public static class Resources
    {
        /// <summary>
        /// Load always makes a new instance, where Unity returns null when no asset lies at the
        /// path.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            var asset = (Object)Activator.CreateInstance(systemTypeInstance);
            asset.name = path.Substring(path.LastIndexOf('/') + 1);
            return asset;
        }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
    }

    public enum KeyCode { Escape }

    public enum TouchPhase { Began, Moved, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    /// <summary>What the host sets for one frame: keys and mouse buttons pressed, and touches.</summary>
    public static class Input
    {
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly HashSet<int> buttonsDown = new HashSet<int>();
        public static readonly HashSet<int> buttonsUp = new HashSet<int>();
        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];

        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return buttonsDown.Contains(button); }
        public static bool GetMouseButtonUp(int button) { return buttonsUp.Contains(button); }

        internal static void Clear()
        {
            keysDown.Clear();
            buttonsDown.Clear();
            buttonsUp.Clear();
            touches = new Touch[0];
        }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1080, where Unity reports the real screen height.
        /// </summary>
        public static int height { get { return 1080; } }
    }

    public static class Mathf
    {
        public static float Floor(float f) { return (float)Math.Floor(f); }
        public static float Clamp(float value, float min, float max) { return Math.Max(min, Math.Min(max, value)); }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public override string ToString() { return "(" + x + ", " + y + ")"; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }
}
