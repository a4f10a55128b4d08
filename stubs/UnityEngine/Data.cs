// Stand-in for Unity's PlayerPrefs, JsonUtility and Resources (UnityEngine).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    // Kept as JSON in <persistentDataPath>/playerprefs.json: loaded lazily, written on Save() and Engine.Quit().
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs;
        static string File => Path.Combine(Application.persistentDataPath, "playerprefs.json");

        internal static void Drop() => prefs = null;

        static Dictionary<string, object> P
        {
            get
            {
                if (prefs is not null) return prefs;
                prefs = new Dictionary<string, object>();
                if (System.IO.File.Exists(File))
                    foreach (var kv in JObject.Parse(System.IO.File.ReadAllText(File)))
                        prefs[kv.Key] = kv.Value.Type == JTokenType.Integer ? (object)kv.Value.Value<int>() : kv.Value.Value<string>();
                return prefs;
            }
        }

        public static bool HasKey(string key) => P.ContainsKey(key);
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => P.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => P.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => P[key] = value;
        public static void SetString(string key, string value) => P[key] = value ?? "";
        public static void DeleteKey(string key) => P.Remove(key);
        public static void DeleteAll() => P.Clear();

        public static void Save()
        {
            var o = new JObject();
            foreach (var kv in P) o[kv.Key] = JToken.FromObject(kv.Value);
            System.IO.File.WriteAllText(File, o.ToString(Formatting.None));
        }
    }

    // Public and [SerializeField] fields only (no properties); references to UnityEngine.Object are left out.
    public static class JsonUtility
    {
        sealed class Fields : DefaultContractResolver
        {
            protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization ms)
            {
                var list = new List<JsonProperty>();
                var seen = new HashSet<string>();
                for (var t = type; t is not null && t != typeof(object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Unity skips readonly fields and fields whose custom class lacks
                        // [Serializable], but this stub serializes both and marks every field it
                        // keeps as readable and writable.
                        if (f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Object).IsAssignableFrom(f.FieldType) || !seen.Add(f.Name)) continue;
                        if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() is null) continue;
                        var p = CreateProperty(f, ms);
                        p.Readable = p.Writable = true;
                        list.Add(p);
                    }
                return list;
            }
        }

        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new Fields(),
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            ObjectCreationHandling = ObjectCreationHandling.Replace,
        };

        public static string ToJson(object obj) => obj is null ? "" : JsonConvert.SerializeObject(obj, Formatting.None, settings);
        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));
        public static object FromJson(string json, Type type) => string.IsNullOrEmpty(json) ? null : JsonConvert.DeserializeObject(json, type, settings);
    }

    public static class Resources
    {
        // A registered asset (Engine.RegisterResource), else a TextAsset from <output>/Resources/<path>.txt|.json|.csv|.bytes, else null.
        public static Object Load(string path)
        {
            if (Engine.resources.TryGetValue(path, out var o)) return o;
            foreach (var ext in new[] { ".txt", ".json", ".csv", ".bytes" })
            {
                var f = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
                // Every extension, .bytes included, is read as text, which Unity does not do for
                // .bytes, and the asset is cached so later loads of the path return the same
                // object.
                if (System.IO.File.Exists(f)) return Engine.resources[path] = new TextAsset(System.IO.File.ReadAllText(f)) { name = Path.GetFileName(path) };
            }
            return null;
        }
    }
}
