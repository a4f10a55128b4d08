// Stand-in for Unity's runtime statics (UnityEngine): Time, Input, Screen, Application, Debug, AudioSettings and their enums.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    // Deterministic: every frame is 1/60 s of real time, scaled by timeScale for game time.
    public static class Time
    {
        internal static double now, unscaled;
        internal static float dt, fixedDt = 0.02f, scale = 1f;
        internal static int frames;
        internal static bool inFixed;
        public static float deltaTime => inFixed ? fixedDt : dt;
        public static float time => (float)now;
        public static float realtimeSinceStartup => (float)unscaled;
        public static float fixedDeltaTime { get => fixedDt; set => fixedDt = value; }
        public static float timeScale { get => scale; set => scale = value; }
        internal static void Reset() { now = unscaled = 0; dt = 0; fixedDt = 0.02f; scale = 1f; frames = 0; inFixed = false; }
    }

    public static class AudioSettings
    {
        public static double dspTime => Time.unscaled;
    }

    public enum KeyCode { Escape = 27 }

    // Fed by Engine.Tap / Engine.Drag / Engine.PressKey.
    public static class Input
    {
        internal static Vector3 pos;
        internal static bool held, down, up;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static void Set(Vector2 p, bool isHeld) { pos = new Vector3(p.x, p.y, 0); held = isHeld; }
        public static Vector3 mousePosition => pos;
        /// <summary>
        /// Only button 0 is ever reported as pressed, unlike Unity, which also tracks the secondary
        /// and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        /// <summary>
        /// A held primary button counts as one touch here, while in Unity mouse input does not
        /// change touchCount.
        /// </summary>
        public static int touchCount => held ? 1 : 0;
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed here, unlike Unity, which reports the actual display.
        /// </summary>
        public static int width { get; } = 1080;
        public static int height { get; } = 1920;
    }

    public enum NetworkReachability { NotReachable = 0, ReachableViaLocalAreaNetwork = 2 }
    public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
    public enum SystemLanguage
    {
        English = 10, French = 14, German = 15, Italian = 21, Japanese = 22, Korean = 23, Spanish = 34,
        ChineseSimplified = 40, ChineseTraditional = 41
    }

    public static class Application
    {
        public static string persistentDataPath { get { Directory.CreateDirectory(Engine.PersistentDataPath); return Engine.PersistentDataPath; } }
        /// <summary>
        /// The platform and system language are fixed values, unlike Unity, which reports the
        /// running device.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static SystemLanguage systemLanguage => SystemLanguage.English;
        public static NetworkReachability internetReachability => Engine.InternetReachable ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
        public static int targetFrameRate { get; set; } = -1;
        public static string version => "1.0";
        /// <summary>
        /// The URL is only logged, and nothing is opened.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
        public static void Quit() => Engine.QuitRequested = true;
    }

    public static class Debug
    {
        public static bool isDebugBuild => Engine.DebugBuild;
        static string Text(object m) => m is null ? "Null" : m.ToString();
        public static void Log(object message) => Engine.LogSink?.Invoke(Text(message));
        public static void LogWarning(object message) => Engine.LogSink?.Invoke("[Warning] " + Text(message));
        public static void LogError(object message) => Engine.LogSink?.Invoke("[Error] " + Text(message));
    }
}
