// Stand-in for Unity's player services: Application (persistentDataPath from the setting
// PERSISTENT_DATA_PATH, the device from the setting PLATFORM, OpenURL prints the address, Quit ends the host), Time (game
// time, a frame lasts 1 / targetFrameRate), Screen (1280 x 720 until the host resizes it), QualitySettings, PlayerPrefs
// (real values, kept in a file in persistentDataPath by Save), Debug (to the console's error stream)
// and Input (touches, mouse and keys, fed frame by frame by the host through StandIn.HostInput).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using StandIn;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXPlayer = 1, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public static class Application
    {
        static string dataPath;
        /// <summary>A fresh player: the device from the setting PLATFORM (e.g. Android, IPhonePlayer), else the desktop.</summary>
        internal static void Reset()
        {
            dataPath = null;
            targetFrameRate = -1;
            var set = Environment.GetEnvironmentVariable("PLATFORM");
            platform = Enum.TryParse(set, true, out RuntimePlatform device) ? device : RuntimePlatform.LinuxPlayer;
        }
        public static string persistentDataPath
        {
            get
            {
                if (dataPath == null)
                {
                    var set = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                    dataPath = string.IsNullOrEmpty(set)
                        ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".mannequins")
                        : set;
                    Directory.CreateDirectory(dataPath);
                }
                return dataPath;
            }
        }
        public static RuntimePlatform platform { get; private set; }
        public static string identifier => "com.example.mannequins";
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>Addresses opened, for the host to print.</summary>
        public static event Action<string> URLOpened;
        /// <summary>
        /// Nothing is opened here: the address goes to the URLOpened handlers, or to standard
        /// output when there are none.
        /// </summary>
        public static void OpenURL(string url) { if (URLOpened != null) URLOpened(url); else Console.WriteLine("open URL: " + url); }
        /// <summary>
        /// Only a flag is set for the host, so the code after this call keeps running, unlike
        /// Unity, where Quit ends the player.
        /// </summary>
        public static void Quit() { Engine.QuitRequested = true; }
    }

    public static class Time
    {
        internal static double timeDouble;
        public static float time => (float)timeDouble;
        public static float deltaTime { get; private set; }
        public static int frameCount { get; private set; }
        internal static void Reset()
        {
            timeDouble = 0;
            deltaTime = 0;
            frameCount = 0;
        }
        internal static void BeginFrame()
        {
            int rate = Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;
            deltaTime = 1f / rate;
            // Time moves by a fixed 1 / rate each frame, not by real elapsed time as in Unity;
            // with no target rate set (-1), rate is 60, so deltaTime is about 0.0167.
            timeDouble += 1.0 / rate;
            frameCount++;
        }
    }

    public static class Screen
    {
        public static int width { get; internal set; }
        public static int height { get; internal set; }
        internal static void Reset()
        {
            width = 1280;
            height = 720;
        }
    }

    public static class QualitySettings
    {
        /// <summary>
        /// The value is only stored, and nothing waits for a vertical blank, unlike Unity.
        /// </summary>
        public static int vSyncCount { get; set; } = 1;
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints;
        internal static void Reset() => ints = null;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
        static Dictionary<string, int> Values
        {
            get
            {
                if (ints != null) return ints;
                ints = new Dictionary<string, int>();
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath))
                    {
                        int tab = line.LastIndexOf('\t');
                        if (tab > 0 && int.TryParse(line.Substring(tab + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v))
                            ints[line.Substring(0, tab)] = v;
                    }
                return ints;
            }
        }
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void Save()
        {
            var lines = new List<string>();
            foreach (var kv in Values) lines.Add(kv.Key + "\t" + kv.Value.ToString(CultureInfo.InvariantCulture));
            File.WriteAllLines(FilePath, lines);
        }
    }

    public static class Debug
    {
        public static bool Quiet = Environment.GetEnvironmentVariable("UNITY_LOG") == "0";
        static void Write(string kind, object message) { if (!Quiet) Console.Error.WriteLine(kind + message); }
        public static void Log(object message) => Write("", message);
        public static void LogWarning(object message) => Write("Warning: ", message);
        public static void LogError(object message) => Write("Error: ", message);
        /// <summary>
        /// Draws nothing here, while Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Minus = 45, Alpha0 = 48, Alpha1, Alpha2, Alpha3,
        Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9, Equals = 61, A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T,
        U, V, W, X, Y, Z
    }

    public static class Input
    {
        internal static Touch[] touches = new Touch[0];
        internal static readonly Queue<Touch[]> touchFrames = new Queue<Touch[]>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysHeld = new HashSet<KeyCode>();
        internal static readonly Queue<KeyCode> keyQueue = new Queue<KeyCode>();
        internal static Vector3 mouse;
        internal static bool mouseHeld, mouseDown;
        internal static void Reset()
        {
            touches = new Touch[0];
            touchFrames.Clear();
            keysDown.Clear();
            keysHeld.Clear();
            keyQueue.Clear();
            mouseHeld = mouseDown = false;
        }
        internal static void BeginFrame()
        {
            touches = touchFrames.Count > 0 ? touchFrames.Dequeue() : new Touch[0];
            mouseDown = false;
            if (touches.Length > 0)
            {
                mouse = touches[0].position;
                mouseDown = touches[0].phase == TouchPhase.Began;
                mouseHeld = touches[0].phase != TouchPhase.Ended && touches[0].phase != TouchPhase.Canceled;
            }
            else mouseHeld = false;
            if (keyQueue.Count > 0)
            {
                var k = keyQueue.Dequeue();
                keysDown.Add(k);
                keysHeld.Add(k);
            }
        }
        /// <summary>
        /// keysHeld is cleared too, so GetKey is true only in the frame a queued key arrives, while
        /// Unity keeps it true for as long as the key is held.
        /// </summary>
        internal static void EndFrame() { keysDown.Clear(); keysHeld.Clear(); }
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetKey(KeyCode key) => keysHeld.Contains(key);
        public static Vector3 mousePosition => mouse;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
    }
}

namespace StandIn
{
    using UnityEngine;

    /// <summary>What the host's touch screen and keyboard feed to UnityEngine.Input, frame by frame.</summary>
    public static class HostInput
    {
        /// <summary>Queues the touches of the coming frames, one array per frame.</summary>
        public static void QueueFrame(params Touch[] touches) => Input.touchFrames.Enqueue(touches);
        public static void QueueKey(KeyCode key) => Input.keyQueue.Enqueue(key);
        public static bool Pending => Input.touchFrames.Count > 0 || Input.keyQueue.Count > 0;
        public static void SetScreen(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }
}
