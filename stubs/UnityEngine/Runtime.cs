// Stand-in for the Unity 4 engine (UnityEngine): time, input, screen, application, prefs, resources, logging and WWW.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
        public static int frameCount { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1280 by 720, while Unity reports the real screen or window size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public enum KeyCode { None, Space, UpArrow, DownArrow, LeftArrow, RightArrow, PageUp, PageDown, A, D, E, G, Q, S, T, W, Mouse0, Mouse1 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
        static HashSet<KeyCode> now = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
        internal static List<Touch> nextTouches = new List<Touch>();
        static Touch[] current = new Touch[0];
        public static Vector3 mousePosition;
        public static bool multiTouchEnabled = true;

        internal static void Clear() { held.Clear(); now.Clear(); before.Clear(); nextTouches.Clear(); current = new Touch[0]; mousePosition = Vector3.zero; }
        internal static void BeginFrame()
        {
            before = now;
            now = new HashSet<KeyCode>(held);
            current = nextTouches.ToArray();
            nextTouches.Clear();
        }

        static KeyCode Key(string name)
        {
            switch (name.ToLowerInvariant())
            {
                case "up": return KeyCode.UpArrow;
                case "down": return KeyCode.DownArrow;
                case "left": return KeyCode.LeftArrow;
                case "right": return KeyCode.RightArrow;
            }
            KeyCode k;
            if (Enum.TryParse(name.Replace(" ", ""), true, out k)) return k;
            throw new ArgumentException("Input Key named: " + name + " is unknown");
        }

        public static bool GetKey(KeyCode k) { return now.Contains(k); }
        public static bool GetKeyDown(KeyCode k) { return now.Contains(k) && !before.Contains(k); }
        public static bool GetKeyUp(KeyCode k) { return !now.Contains(k) && before.Contains(k); }
        public static bool GetKeyDown(string name) { return GetKeyDown(Key(name)); }
        public static bool GetMouseButton(int b) { return GetKey(KeyCode.Mouse0 + b); }
        public static bool GetMouseButtonDown(int b) { return GetKeyDown(KeyCode.Mouse0 + b); }
        public static bool GetMouseButtonUp(int b) { return GetKeyUp(KeyCode.Mouse0 + b); }

        public static float GetAxis(string axis)
        {
            KeyCode plus, plus2, minus, minus2;
            if (axis == "Horizontal") { plus = KeyCode.RightArrow; plus2 = KeyCode.D; minus = KeyCode.LeftArrow; minus2 = KeyCode.A; }
            else if (axis == "Vertical") { plus = KeyCode.UpArrow; plus2 = KeyCode.W; minus = KeyCode.DownArrow; minus2 = KeyCode.S; }
            else throw new ArgumentException("Input Axis " + axis + " is not setup.");
            // Each axis jumps straight to -1, 0 or 1, while Unity moves keyboard axes gradually
            // toward their target using the axis sensitivity and gravity.
            return ((GetKey(plus) || GetKey(plus2)) ? 1 : 0) - ((GetKey(minus) || GetKey(minus2)) ? 1 : 0);
        }

        public static int touchCount { get { return current.Length; } }
        public static Touch[] touches { get { return current.ToArray(); } }
        public static Touch GetTouch(int i) { return current[i]; }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        /// <summary>
        /// These always report not in the editor and reachable over a local network, while Unity
        /// reports where the game actually runs and the device's real network state.
        /// </summary>
        public static bool isEditor { get { return false; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static void LoadLevel(string name) { loadedLevelName = name; Host.pendingLevel = name; }
        public static void LoadLevel(int index) { LoadLevel(Host.Scenes.Keys.ElementAt(index)); }
        public static void OpenURL(string url) { Host.OpenedUrls.Add(url); Debug.Log("OpenURL " + url); }
    }

    public class AsyncOperation { }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for this run, while Unity saves them to disk between runs.
        /// </summary>
        internal static Dictionary<string, object> prefs = new Dictionary<string, object>();
        static T Get<T>(string key, T otherwise) { object v; return prefs.TryGetValue(key, out v) && v is T ? (T)v : otherwise; }
        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            Object o;
            // A path with no prefab gives a 2 by 2 texture named after the path, while Unity
            // returns null for a missing resource.
            return Host.Prefabs.TryGetValue(path, out o) ? o : new Texture2D(2, 2) { name = path };
        }
    }

    public static class Debug
    {
        static readonly Queue<string> recent = new Queue<string>();
        static void Write(string line, bool error)
        {
            Host.Log.Add(line);
            if (error) Host.Errors.Add(line);
            if (!Host.Echo || (!error && recent.Contains(line))) return;  // what a script logs each frame is printed once
            Console.WriteLine(line);
            recent.Enqueue(line);
            if (recent.Count > 4) recent.Dequeue();
        }
        public static void Log(object message) { Write(message == null ? "Null" : message.ToString(), false); }
        public static void LogWarning(object message) { Write("Warning: " + message, false); }
        public static void LogError(object message) { Write("Error: " + message, true); }
        public static void LogException(Exception e) { Write(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace, true); }
    }

    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
        readonly Task<byte[]> fetch;
        readonly string url;
        public WWW(string url)
        {
            this.url = url;
            if (!url.Contains("://")) url = new Uri(new Uri(AppContext.BaseDirectory), url).AbsoluteUri;  // a path of the player's own data
            if (url.StartsWith("file://"))
            {
                fetch = Task.Run(() => File.ReadAllBytes(new Uri(url).LocalPath));
                try { fetch.Wait(); } catch (AggregateException) { }  // a local file is there by the next frame
            }
            else fetch = client.GetByteArrayAsync(url);
        }
        public bool isDone { get { return fetch.IsCompleted; } }
        public string error
        {
            get
            {
                if (!fetch.IsCompleted) return null;
                return fetch.IsFaulted ? fetch.Exception.GetBaseException().Message : null;
            }
        }
        public byte[] bytes { get { fetch.Wait(); return fetch.Result; } }
        public string text { get { return error == null ? System.Text.Encoding.UTF8.GetString(bytes) : ""; } }
        public Texture2D texture { get { return new Texture2D(2, 2) { name = url, data = error == null ? bytes : null }; } }
    }
}
