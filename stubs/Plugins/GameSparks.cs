// Stand-in for the GameSparks SDK (GameSparks.Core, GameSparks.Api.Requests/Responses/Messages): the client calls the game
// makes, answered by an in-process server (GSServer, at the end of this file) instead of the GameSparks cloud.
// Replies arrive on the next frame, as a network reply would. The server's store is a JSON file under persistentDataPath.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using UnityEngine;

namespace GameSparks.Core
{
    public interface IGSPlatform { }

    public interface IGameSparksTimer { }

    class StandInPlatform : IGSPlatform { }

    /// <summary>The SDK's entry point. It starts initialised and connected; the in-process server is reachable while the device
    /// has a network (Application.internetReachability).</summary>
    public static class GS
    {
        static Action<bool> availableHandlers;
        static bool connected = true;

        public static IGSPlatform GSPlatform { get; private set; } = new StandInPlatform();

        internal static bool Available { get { return connected && Application.internetReachability != NetworkReachability.NotReachable; } }

        /// <summary>Raised when the connection comes up or drops; a subscriber added while available hears true on the next frame.</summary>
        public static event Action<bool> GameSparksAvailable
        {
            add { GSServer.EnsurePump(); availableHandlers += value; if (Available) GSServer.Post(() => value(true)); }
            remove { availableHandlers -= value; }
        }

        public static void Initialise(IGSPlatform platform) { GSServer.EnsurePump(); GSPlatform = platform; SetConnected(true); }

        public static void ShutDown() { Disconnect(); GSPlatform = null; }

        /// <summary>Drops the connection and the authenticated session; the next request (or Reconnect) connects again.</summary>
        public static void Disconnect() { GSServer.EndSession(); SetConnected(false); }

        public static void Reconnect() { if (GSPlatform != null) SetConnected(true); }

        /// <summary>A fresh start, as after an app restart: connected, no listeners.</summary>
        internal static void Restart() { availableHandlers = null; connected = true; GSPlatform = new StandInPlatform(); }

        static void SetConnected(bool value)
        {
            GSServer.EnsurePump();
            if (connected == value) return;
            connected = value;
            GSServer.Post(() => { if (availableHandlers != null) availableHandlers(value); });
        }
    }

    /// <summary>A read-only view of a JSON object: numbers, strings, bools, nested objects and lists.</summary>
    public class GSData
    {
        internal readonly IDictionary<string, object> data;

        public GSData() : this(new Dictionary<string, object>()) { }

        public GSData(IDictionary<string, object> data) { this.data = data; }

        public bool ContainsKey(string name) { return data.ContainsKey(name); }

        object Get(string name) { object v; return data.TryGetValue(name, out v) ? Plain(v) : null; }

        public string GetString(string name)
        {
            object v = Get(name);
            return v == null || v is IDictionary || v is IList ? null : Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        double? GetNumber(string name)
        {
            object v = Get(name);
            if (v == null || v is string || v is bool || !(v is IConvertible)) return null;
            return Convert.ToDouble(v, CultureInfo.InvariantCulture);
        }

        public int? GetInt(string name) { double? d = GetNumber(name); return d.HasValue ? (int?)(int)d.Value : null; }

        public float? GetFloat(string name) { double? d = GetNumber(name); return d.HasValue ? (float?)(float)d.Value : null; }

        public GSData GetGSData(string name)
        {
            IDictionary<string, object> d = Get(name) as IDictionary<string, object>;
            return d == null ? null : new GSData(d);
        }

        public List<GSData> GetGSDataList(string name)
        {
            IList list = Get(name) as IList;
            return list == null ? null : list.OfType<IDictionary<string, object>>().Select(d => new GSData(d)).ToList();
        }

        public string JSON { get { return JsonSerializer.Serialize(Plain(data), Json); } }

        internal static readonly JsonSerializerOptions Json = new JsonSerializerOptions
        {
            IncludeFields = true, NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals
        };

        /// <summary>Turns GSData, JsonElements (from the store file) and collections into plain dictionaries, lists and values.</summary>
        internal static object Plain(object v)
        {
            if (v is GSData) return Plain(((GSData)v).data);
            if (v is IDictionary<string, object>)
                return ((IDictionary<string, object>)v).ToDictionary(p => p.Key, p => Plain(p.Value));
            if (v is JsonElement)
            {
                JsonElement e = (JsonElement)v;
                switch (e.ValueKind)
                {
                    case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => Plain(p.Value));
                    case JsonValueKind.Array: return e.EnumerateArray().Select(x => Plain(x)).ToList();
                    case JsonValueKind.String: return e.GetString();
                    case JsonValueKind.Number: long l; return e.TryGetInt64(out l) ? (object)l : e.GetDouble();
                    case JsonValueKind.True: return true;
                    case JsonValueKind.False: return false;
                    default: return null;
                }
            }
            if (v is IEnumerable && !(v is string)) return ((IEnumerable)v).Cast<object>().Select(Plain).ToList();
            return v;
        }
    }

    public class GSRequestData : GSData
    {
        public GSRequestData() { }

        public GSRequestData(IDictionary<string, object> data) : base(new Dictionary<string, object>(data)) { }

        internal GSRequestData Add(string key, object value) { data[key] = value; return this; }
    }

    public class GSTypedResponse
    {
        public GSTypedResponse(GSData data) { BaseData = data; }

        public GSData BaseData { get; private set; }
        public GSData Errors { get { return BaseData.GetGSData("error"); } }
        public GSData ScriptData { get { return BaseData.GetGSData("scriptData"); } }
        public bool HasErrors { get { return Errors != null; } }
    }

    public abstract class GSTypedRequest<ActualRequest, Response> where Response : GSTypedResponse
    {
        internal readonly GSRequestData request = new GSRequestData();

        protected GSTypedRequest(string type) { request.Add("@class", "." + type); }

        internal ActualRequest Set(string key, object value) { request.Add(key, value); return (ActualRequest)(object)this; }

        public void Send(Action<Response> callback)
        {
            GSServer.Handle(request, data =>
            {
                if (callback != null) callback((Response)Activator.CreateInstance(typeof(Response), data));
            });
        }
    }
}

namespace GameSparks.Api.Responses
{
    using GameSparks.Core;

    public class AuthenticationResponse : GSTypedResponse
    {
        public AuthenticationResponse(GSData data) : base(data) { }
        public string UserId { get { return BaseData.GetString("userId"); } }
        public string DisplayName { get { return BaseData.GetString("displayName"); } }
    }

    public class RegistrationResponse : GSTypedResponse
    {
        public RegistrationResponse(GSData data) : base(data) { }
        public string UserId { get { return BaseData.GetString("userId"); } }
        public string DisplayName { get { return BaseData.GetString("displayName"); } }
    }

    public class LogEventResponse : GSTypedResponse
    {
        public LogEventResponse(GSData data) : base(data) { }
    }

    public class GetUploadUrlResponse : GSTypedResponse
    {
        public GetUploadUrlResponse(GSData data) : base(data) { }
        public string Url { get { return BaseData.GetString("url"); } }
    }

    public class GetUploadedResponse : GSTypedResponse
    {
        public GetUploadedResponse(GSData data) : base(data) { }
        public string Url { get { return BaseData.GetString("url"); } }
    }
}

namespace GameSparks.Api.Messages
{
    using GameSparks.Core;

    public class GSMessage : GSTypedResponse
    {
        public GSMessage(GSData data) : base(data) { }
    }

    /// <summary>Sent by the server when an uploaded file has been stored; BaseData holds "uploadId".</summary>
    public class UploadCompleteMessage : GSMessage
    {
        public UploadCompleteMessage(GSData data) : base(data) { }
        public static Action<UploadCompleteMessage> Listener;
    }
}

namespace GameSparks.Api.Requests
{
    using GameSparks.Core;
    using GameSparks.Api.Responses;

    public class AuthenticationRequest : GSTypedRequest<AuthenticationRequest, AuthenticationResponse>
    {
        public AuthenticationRequest() : base("AuthenticationRequest") { }
        public AuthenticationRequest SetUserName(string userName) { return Set("userName", userName); }
        public AuthenticationRequest SetPassword(string password) { return Set("password", password); }
    }

    public class DeviceAuthenticationRequest : GSTypedRequest<DeviceAuthenticationRequest, AuthenticationResponse>
    {
        public DeviceAuthenticationRequest() : base("DeviceAuthenticationRequest") { }
    }

    public class RegistrationRequest : GSTypedRequest<RegistrationRequest, RegistrationResponse>
    {
        public RegistrationRequest() : base("RegistrationRequest") { }
        public RegistrationRequest SetDisplayName(string displayName) { return Set("displayName", displayName); }
        public RegistrationRequest SetUserName(string userName) { return Set("userName", userName); }
        public RegistrationRequest SetPassword(string password) { return Set("password", password); }
    }

    /// <summary>Runs a Cloud Code event: the short code and its attributes go to GSServer.LogEvent.</summary>
    public class LogEventRequest : GSTypedRequest<LogEventRequest, LogEventResponse>
    {
        public LogEventRequest() : base("LogEventRequest") { }
        public LogEventRequest SetEventKey(string eventKey) { return Set("eventKey", eventKey); }
        public LogEventRequest SetEventAttribute(string key, string value) { return Set(key, value); }
        public LogEventRequest SetEventAttribute(string key, long value) { return Set(key, value); }
    }

    public class GetUploadUrlRequest : GSTypedRequest<GetUploadUrlRequest, GetUploadUrlResponse>
    {
        public GetUploadUrlRequest() : base("GetUploadUrlRequest") { }
        public GetUploadUrlRequest SetUploadData(GSRequestData uploadData) { return Set("uploadData", uploadData); }
    }

    public class GetUploadedRequest : GSTypedRequest<GetUploadedRequest, GetUploadedResponse>
    {
        public GetUploadedRequest() : base("GetUploadedRequest") { }
        public GetUploadedRequest SetUploadId(string uploadId) { return Set("uploadId", uploadId); }
    }
}

namespace GameSparks.Core
{
    using GameSparks.Api.Messages;

    /// <summary>
    /// The in-process server. Every request's Send comes to Handle, which answers at once and delivers the reply on the
    /// next frame. Players and device logins are kept in Store and saved to a JSON file under persistentDataPath
    /// (reloaded when that folder changes, so each test folder is its own server).
    /// Requests are dispatched by class in Answer; Cloud Code events by short code in LogEvent.
    /// Shared levels live in Store.Levels (in upload order); their files go up and down through WWW.Handler (Web).
    /// </summary>
    internal static class GSServer
    {
        internal class Player { public string UserName, DisplayName, Password; }

        internal class Store
        {
            public Dictionary<string, string> Devices = new Dictionary<string, string>();  // device id -> player id
            public Dictionary<string, Player> Players = new Dictionary<string, Player>();  // player id -> player
            public List<Level> Levels = new List<Level>();                                  // shared levels, oldest first
            public Dictionary<string, Level> Pending = new Dictionary<string, Level>();    // upload URL token -> level awaiting its file
        }

        /// <summary>A shared level: its file, the upload data the game sent with it, and what players did with it.</summary>
        internal class Level
        {
            public string Id, Player, Text;          // upload id, uploader's player id, the level file
            public Dictionary<string, object> Data;  // levelName, contains1_bounce..contains6_sticky, part_of_live_event, upload_taps, upload_time
            public DateTime Uploaded;
            public List<string> Likers = new List<string>(), Reporters = new List<string>();  // player ids
            public int Played, Started;
            public bool ToDelete;
        }

        const string UploadUrl = "https://upload.gamesparks.stand-in/", DownloadUrl = "https://download.gamesparks.stand-in/";
        static readonly System.Random rng = new System.Random();

        static Store store;
        static string storePath;
        static string session;  // player id of the authenticated connection, null when none
        static readonly List<Action> queue = new List<Action>();
        static Pump pump;

        /// <summary>Runs the queued replies and events each frame, in the order they were posted.</summary>
        class Pump : MonoBehaviour
        {
            void Update()
            {
                for (int n = queue.Count; n > 0 && queue.Count > 0; n--)
                {
                    Action a = queue[0];
                    queue.RemoveAt(0);
                    a();
                }
            }
        }

        internal static void Post(Action action) { EnsurePump(); queue.Add(action); }

        /// <summary>Creates the pump object; if the old one was destroyed (the engine was reset, e.g. for the next test),
        /// the SDK and server state of that run are dropped first, as a new process would start.</summary>
        internal static void EnsurePump()
        {
            if (pump != null) return;
            if (!ReferenceEquals(pump, null))
            {
                queue.Clear();
                store = null;
                session = null;
                GS.Restart();
            }
            GameObject go = new GameObject("GameSparks");
            UnityEngine.Object.DontDestroyOnLoad(go);
            pump = go.AddComponent<Pump>();
            WWW.Handler = Web;
        }

        internal static void EndSession() { session = null; }

        internal static void Handle(GSData request, Action<GSData> reply)
        {
            EnsurePump();
            if (!GS.Available) GS.Reconnect();
            GSData answer = GS.Available ? Answer(request) : Error("error", "timeout");
            Post(() => reply(answer));
        }

        static GSData Answer(GSData rq)
        {
            Load();
            string type = rq.GetString("@class");
            switch (type)
            {
                case ".DeviceAuthenticationRequest": return DeviceAuthentication();
                case ".RegistrationRequest": return Registration(rq);
                case ".AuthenticationRequest": return Authentication(rq);
            }
            if (session == null) return Error("authentication", "NOTAUTHORIZED");
            switch (type)
            {
                case ".LogEventRequest": return LogEvent(rq.GetString("eventKey"), rq);
                case ".GetUploadUrlRequest":
                    // The upload data waits under a one-time token until the file is posted to the URL.
                    string token = NewId();
                    store.Pending[token] = new Level { Player = session, Data = (Dictionary<string, object>)GSData.Plain(rq.GetGSData("uploadData") ?? new GSData()) };
                    Save();
                    return Reply("url", UploadUrl + token);
                case ".GetUploadedRequest":
                    Level level = Find(rq.GetString("uploadId"));
                    return level == null ? Error("uploadId", "INVALID") : Reply("url", DownloadUrl + level.Id);
            }
            return Error(type, "not implemented in stand-in");
        }

        /// <summary>The game's Cloud Code short codes; rq holds the event attributes. session is the caller's player id.</summary>
        /// Lists hold every matching level (newest first unless the rule orders them otherwise), each as Entry shapes it.
        static GSData LogEvent(string eventKey, GSData rq)
        {
            IEnumerable<Level> all = store.Levels.AsEnumerable().Reverse();
            Level l = Find(rq.GetString("uploadID") ?? rq.GetString("level_ID"));
            switch (eventKey)
            {
                case "NewLvls": return List("newLevels", all);
                case "TopLvls": return List("topLevels", all.OrderByDescending(x => x.Likers.Count).ThenByDescending(x => x.Played));
                case "RandLvls": return List("randomLevels", all.OrderBy(x => rng.Next()));
                // Trending: likes plus completed plays, divided by the level's age in days plus two, so recent activity ranks first.
                case "TrendLvls": return List("trendingLevels", all.OrderByDescending(x => (x.Likers.Count + x.Played) / ((DateTime.UtcNow - x.Uploaded).TotalDays + 2)));
                case "Search_for_my_levels": return List("search_my_levels", all.Where(x => x.Player == rq.GetString("player_ID")));
                case "Search_for_LIVE": return List("live_levels", all.Where(x => true.Equals(GSData.Plain(x.Data.GetValueOrDefault("part_of_live_event")))));
                case "Search_for_level_name":
                case "Search_lvls": return List("search_levels", all.Where(x => Has(new GSData(x.Data).GetString("levelName"), rq.GetString("level_name"))));
                case "Search_for_creator_name":
                    // Any of the one-off name and the ten friend names, each matching a part of the creator's name.
                    List<string> names = Enumerable.Range(0, 11).Select(i => rq.GetString(i == 0 ? "creator_name_temp" : "creator_name_" + i)).Where(n => !string.IsNullOrEmpty(n)).ToList();
                    return List("search_names", all.Where(x => names.Any(n => Has(Creator(x), n))));
                case "Search_for_reported": return List("reported_names", all.Where(x => x.ToDelete || x.Reporters.Count >= (rq.GetInt("report_threshold") ?? 1)));
                case "ReqLvls": return List("uploadedData", all);
                case "ReqLvlNum": return Reply("scriptData", new Dictionary<string, object> { { "numLvls", store.Levels.Count } });
                // Per-level events, on the level named by uploadID (level_ID for moderation); an unknown level is an error.
                case "RateEvt": return Change(l, x => { x.Likers.Remove(session); if (rq.GetInt("direction") > 0) x.Likers.Add(session); });
                case "times_plyd": return Change(l, x => x.Played++);
                case "times_started": return Change(l, x => x.Started++);
                case "report_level": return Change(l, x => { if (!x.Reporters.Contains(session)) x.Reporters.Add(session); });
                case "set_to_delete": return Change(l, x => x.ToDelete = true);
                case "LEVEL_NOT_OFFENSIVE": return Change(l, x => { x.Reporters.Clear(); x.ToDelete = false; });
                case "DELETE_LEVEL": return Change(l, x => store.Levels.Remove(x));
                default: return Error("eventKey", "not implemented in stand-in: " + eventKey);
            }
        }

        /// <summary>One list entry as GameSparksManager.GetDataFromDataSet and FileDownloader read it; ratings is the like count.</summary>
        static Dictionary<string, object> Entry(Level l)
        {
            Dictionary<string, object> uploaded = new Dictionary<string, object>(l.Data);
            uploaded["uploadId"] = l.Id;
            return new Dictionary<string, object> { { "_id", l.Id }, { "playerName", Creator(l) }, { "ratings", l.Likers.Count },
                { "timesPlayed", l.Played }, { "timesStarted", l.Started }, { "uploadedData", uploaded } };
        }

        static GSData List(string key, IEnumerable<Level> levels)
        {
            return Reply("scriptData", new Dictionary<string, object> { { key, levels.Select(Entry).ToList() } });
        }

        static GSData Change(Level l, Action<Level> change)
        {
            if (l == null) return Error("uploadID", "UNKNOWN_LEVEL");
            change(l);
            Save();
            return Reply("scriptData", new Dictionary<string, object>());
        }

        static Level Find(string uploadId) { return store.Levels.FirstOrDefault(x => x.Id == uploadId); }

        static string Creator(Level l) { Player p; return store.Players.TryGetValue(l.Player ?? "", out p) ? p.DisplayName ?? string.Empty : string.Empty; }

        static bool Has(string text, string part) { return (text ?? string.Empty).IndexOf(part ?? string.Empty, StringComparison.OrdinalIgnoreCase) >= 0; }

        /// <summary>
        /// WWW.Handler: a form posted to an upload URL stores its file as a new level under a new upload id (the text
        /// answered) and sends UploadCompleteMessage on the next frame; a GET of a download URL answers the level file.
        /// </summary>
        static (string text, string error) Web(string url, WWWForm form)
        {
            Load();
            Level l;
            string token = url != null && url.StartsWith(UploadUrl, StringComparison.Ordinal) ? url.Substring(UploadUrl.Length) : null;
            if (token != null && form != null && form.BinaryData.Count > 0 && store.Pending.TryGetValue(token, out l))
            {
                store.Pending.Remove(token);
                l.Id = NewId();
                l.Text = Encoding.UTF8.GetString(form.BinaryData[0].contents);
                l.Uploaded = DateTime.UtcNow;
                store.Levels.Add(l);
                Save();
                GSData message = new GSData(new Dictionary<string, object> { { "@class", ".UploadCompleteMessage" }, { "uploadId", l.Id }, { "uploadData", Entry(l)["uploadedData"] } });
                Post(() => { if (UploadCompleteMessage.Listener != null) UploadCompleteMessage.Listener(new UploadCompleteMessage(message)); });
                return (l.Id, null);
            }
            l = form == null && url != null && url.StartsWith(DownloadUrl, StringComparison.Ordinal) ? Find(url.Substring(DownloadUrl.Length)) : null;
            return l != null ? (l.Text, null) : (null, "404 Not Found");
        }

        static GSData DeviceAuthentication()
        {
            string device = DeviceId(), id;
            bool created = !store.Devices.TryGetValue(device, out id);
            if (created)
            {
                id = NewId();
                store.Devices[device] = id;
                store.Players[id] = new Player();
                Save();
            }
            return LoggedIn(id, created);
        }

        /// <summary>A new named player; the name must be free. Registering also logs the new player in.</summary>
        static GSData Registration(GSData rq)
        {
            string name = rq.GetString("userName");
            if (string.IsNullOrEmpty(name)) return Error("USERNAME", "REQUIRED");
            if (store.Players.Values.Any(p => p.UserName == name)) return Error("USERNAME", "TAKEN");
            string id = NewId();
            store.Players[id] = new Player { UserName = name, DisplayName = rq.GetString("displayName") ?? name, Password = rq.GetString("password") ?? string.Empty };
            Save();
            return LoggedIn(id, true);
        }

        static GSData Authentication(GSData rq)
        {
            string name = rq.GetString("userName"), password = rq.GetString("password") ?? string.Empty;
            KeyValuePair<string, Player> found = store.Players.FirstOrDefault(p => p.Value.UserName != null && p.Value.UserName == name);
            if (found.Value == null || found.Value.Password != password) return Error("DETAILS", "UNRECOGNISED");
            return LoggedIn(found.Key, false);
        }

        static GSData LoggedIn(string id, bool newPlayer)
        {
            session = id;
            return new GSData(new Dictionary<string, object> { { "userId", id }, { "displayName", store.Players[id].DisplayName }, { "newPlayer", newPlayer } });
        }

        static GSData Reply(string key, object value) { return new GSData(new Dictionary<string, object> { { key, value } }); }

        internal static GSData Error(string key, string value)
        {
            return new GSData(new Dictionary<string, object> { { "error", new Dictionary<string, object> { { key, value } } } });
        }

        static string NewId() { return Guid.NewGuid().ToString("N").Substring(0, 24); }

        static string DataFile(string name)
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            return Path.Combine(Application.persistentDataPath, name);
        }

        /// <summary>This device's id, kept beside the game's data as the phone's own id would be.</summary>
        static string DeviceId()
        {
            string file = DataFile("GameSparksDevice.txt");
            if (!File.Exists(file)) File.WriteAllText(file, NewId());
            return File.ReadAllText(file).Trim();
        }

        static void Load()
        {
            string path = DataFile("GameSparksServer.json");
            if (store != null && path == storePath) return;
            storePath = path;
            session = null;
            store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path), GSData.Json) : new Store();
        }

        static void Save() { File.WriteAllText(storePath, JsonSerializer.Serialize(store, GSData.Json)); }
    }
}
