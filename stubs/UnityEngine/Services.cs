// Stand-ins for Unity's online services (UnityEngine.Advertisements, RemoteSettings) and
// QualitySettings: plain local answers that let the code run; each call is logged.
using System;
using System.IO;
using Newtonsoft.Json.Linq;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed = 0, Skipped = 1, Finished = 2 }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    /// <summary>Ads are ready once initialised; a shown ad completes at once as watched to the end.</summary>
    public static class Advertisement
    {
        static bool initialized;

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
            Debug.Log("Advertisement: initialized " + gameId + (testMode ? " (test mode)" : ""));
        }

        public static bool IsReady() { return initialized; }
        public static bool IsReady(string placementId) { return initialized; }

        public static void Show() { Show(null, null); }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            ShowResult result = initialized ? ShowResult.Finished : ShowResult.Failed;
            Debug.Log("Advertisement: show " + (placementId ?? "default") + " -> " + result);
            if (showOptions != null && showOptions.resultCallback != null) showOptions.resultCallback(result);
        }
    }
}

namespace UnityEngine
{
    /// <summary>The game's remote values are the keys of remote_settings.json in the save folder, when it exists; any
    /// other key returns its default. Updated is raised once, on the first frame after start.</summary>
    public static class RemoteSettings
    {
        public delegate void UpdatedEventHandler();

        public static event UpdatedEventHandler Updated;

        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
        public static bool GetBool(string key, bool defaultValue) { return Get(key, defaultValue); }

        static JObject values;  // the file's keys, read on the first Get after a start

        static T Get<T>(string key, T defaultValue)
        {
            if (values == null)
            {
                string file = Path.Combine(Application.persistentDataPath, "remote_settings.json");
                values = File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : new JObject();
            }
            JToken value = values[key];
            return value == null ? defaultValue : value.ToObject<T>();
        }

        static bool raised;

        /// <summary>Called each frame by the engine loop; raises Updated once, on the first frame that has a subscriber.</summary>
        internal static void Frame()
        {
            if (raised || Updated == null) return;
            raised = true;
            Debug.Log("RemoteSettings: updated");
            Updated();
        }

        /// <summary>A fresh start (Engine.Reset): no subscribers, Updated not yet raised, the file read again.</summary>
        internal static void Reset() { raised = false; Updated = null; values = null; }
    }

    public static class QualitySettings
    {
        static int level = 1;

        public static int vSyncCount { get; set; }
        public static int GetQualityLevel() { return level; }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
    }
}
