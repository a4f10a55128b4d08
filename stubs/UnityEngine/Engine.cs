// Driving API of the Unity stand-in (not a Unity type): the host and tests run the player loop, scenes, input and settings with it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> allObjects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour b, string m, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<AsyncOperation> pendingOps = new List<AsyncOperation>();
        static readonly List<MonoBehaviour> deferred = new List<MonoBehaviour>();
        internal static int deferDepth;

        internal static readonly List<SceneData> scenes = new List<SceneData>();
        internal static SceneData activeScene = NewUntitled(), ddolScene = new SceneData("DontDestroyOnLoad", -1) { loaded = true }, buildingScene;
        static bool buildingPrefab;
        internal static SceneData CreationScene => buildingPrefab ? null : buildingScene ?? activeScene;
        static readonly Dictionary<string, (int index, Action build)> sceneNames = new Dictionary<string, (int, Action)>();
        static readonly List<(string name, LoadSceneMode mode)> pendingLoads = new List<(string, LoadSceneMode)>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();

        static readonly Queue<Action> inputSteps = new Queue<Action>();
        static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
        static double fixedAccum;
        static int fixedStep;

        static string dataPath = Environment.GetEnvironmentVariable("GAME_DATA_PATH") is { Length: > 0 } p ? p : Path.Combine(Directory.GetCurrentDirectory(), "save");

        /// <summary>Where Application.persistentDataPath points (default: env GAME_DATA_PATH, else ./save); setting it drops the PlayerPrefs cache.</summary>
        public static string PersistentDataPath { get => dataPath; set { dataPath = value; PlayerPrefs.Drop(); } }
        /// <summary>Application.internetReachability: ReachableViaLocalAreaNetwork when true (default), NotReachable when false.</summary>
        public static bool InternetReachable { get; set; } = true;
        /// <summary>Debug.isDebugBuild: a development build (default false, as a user runs it).</summary>
        public static bool DebugBuild { get; set; }
        /// <summary>Where Debug.Log/LogWarning/LogError and print go (default Console.WriteLine); warnings and errors are prefixed "[Warning] "/"[Error] ".</summary>
        public static Action<string> LogSink { get; set; } = Console.WriteLine;
        /// <summary>True once Application.Quit was called.</summary>
        public static bool QuitRequested { get; internal set; }
        /// <summary>Raised (inside Frame, before Update) when a Tap is released: the screen position.</summary>
        public static event Action<Vector2> Tapped;
        /// <summary>Raised (inside Frame, before Update) for a Drag: pointer position before this step, its delta (from+delta = new position),
        /// phase 0=start (at from) 1=move 2=end (at to; delta zero).</summary>
        public static event Action<Vector2, Vector2, int> Dragged;

        /// <summary>Registers the builder of a scene: SceneManager.LoadScene(name) runs it on the next frame.</summary>
        public static void RegisterScene(string name, int buildIndex, Action builder)
        {
            sceneNames[name] = (buildIndex, builder);
        }

        /// <summary>The project's Script Execution Order: scripts of a type with a higher number awake after those of a lower one
        /// (default 0) when a scene or a copy is built.</summary>
        public static readonly Dictionary<Type, int> ExecutionOrder = new Dictionary<Type, int>();

        /// <summary>Registers an asset (a prefab from Prefab(), a ScriptableObject, a TextAsset) that Resources.Load(path) returns.</summary>
        public static void RegisterResource(string path, Object asset) => resources[path] = asset;

        /// <summary>Builds a prefab: a GameObject (and everything created inside build) that is an asset, outside every scene,
        /// never awakened nor updated; Instantiate it to get live copies.</summary>
        public static GameObject Prefab(string name, Action<GameObject> build = null)
        {
            bool prev = buildingPrefab;
            buildingPrefab = true;
            try { var go = new GameObject(name); build?.Invoke(go); return go; }
            finally { buildingPrefab = prev; }
        }

        /// <summary>Screen position of a one-frame press of mouse button 0 (touchCount 1), released on the following frame (raises Tapped then).</summary>
        public static void Tap(Vector2 screenPos)
        {
            inputSteps.Enqueue(() => { Input.Set(screenPos, true); Input.down = true; });
            inputSteps.Enqueue(() => { Input.Set(screenPos, false); Input.up = true; Raise(() => Tapped?.Invoke(screenPos)); });
        }

        /// <summary>A one-finger drag over steps+2 frames: press at from, steps moves to to, release (raises Dragged for each).</summary>
        public static void Drag(Vector2 from, Vector2 to, int steps)
        {
            steps = Math.Max(1, steps);
            inputSteps.Enqueue(() => { Input.Set(from, true); Input.down = true; Raise(() => Dragged?.Invoke(from, Vector2.zero, 0)); });
            for (int i = 1; i <= steps; i++)
            {
                float a = (float)(i - 1) / steps, b = (float)i / steps;
                var p0 = new Vector2(from.x + (to.x - from.x) * a, from.y + (to.y - from.y) * a);
                var p1 = new Vector2(from.x + (to.x - from.x) * b, from.y + (to.y - from.y) * b);
                inputSteps.Enqueue(() => { Input.Set(p1, true); Raise(() => Dragged?.Invoke(p0, new Vector2(p1.x - p0.x, p1.y - p0.y), 1)); });
            }
            inputSteps.Enqueue(() => { Input.Set(to, false); Input.up = true; Raise(() => Dragged?.Invoke(to, Vector2.zero, 2)); });
        }

        /// <summary>Input.GetKeyDown(key) is true during the next frame.</summary>
        public static void PressKey(KeyCode key) => pendingKeys.Add(key);

        /// <summary>All root GameObjects of the loaded scenes and DontDestroyOnLoad, in creation order.</summary>
        public static List<GameObject> Roots()
        {
            var r = new List<GameObject>();
            foreach (var go in allObjects) if (!go.destroyed && go.transform.parentT is null && go.InScene) r.Add(go);
            return r;
        }

        /// <summary>Application end: OnApplicationQuit to the active behaviours, then PlayerPrefs.Save().</summary>
        public static void Quit()
        {
            foreach (var b in behaviours.ToArray()) if (b.enableDone && !b.destroyed) Message(b, "OnApplicationQuit");
            PlayerPrefs.Save();
        }

        /// <summary>Runs n frames.</summary>
        public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

        /// <summary>One player-loop frame: time, scene loads, Start, RemoteSettings, input (and Tapped/Dragged), FixedUpdate steps
        /// (+WaitForFixedUpdate), Update, Invoke, coroutines, animators, LateUpdate, end-of-frame coroutines, destroys.</summary>
        public static void Frame()
        {
            Time.frames++;
            Time.unscaled += 1 / 60.0;
            Time.dt = (float)(Time.timeScale / 60.0);
            Time.now += Time.dt;
            LoadPending();
            foreach (var b in behaviours.ToArray()) if (b.enableDone && !b.destroyed && !b.startDone) CallStart(b);
            Raise(RemoteSettings.Frame);
            if (inputSteps.Count > 0) inputSteps.Dequeue()();
            Input.keys.UnionWith(pendingKeys); pendingKeys.Clear();
            fixedAccum += Time.dt;
            while (Time.fixedDt > 0 && fixedAccum >= Time.fixedDt - 1e-7)
            {
                fixedAccum -= Time.fixedDt;
                fixedStep++;
                Time.inFixed = true;
                Each("FixedUpdate");
                Resume(Wait.Fixed); // still the fixed step: deltaTime is fixedDeltaTime after WaitForFixedUpdate too
                Time.inFixed = false;
                DestroyPending(); // as Unity: delayed destroys also run at the fixed rate, so no second step reaches them
            }
            Each("Update");
            foreach (var iv in invokes.ToArray())
                if (Time.now >= iv.at - 1e-6) { invokes.Remove(iv); if (!iv.b.destroyed) Message(iv.b, iv.m); }
            Resume(Wait.Frame);
            Raise(() => Animator.Frame(Time.deltaTime));
            Each("LateUpdate");
            Resume(Wait.EndOfFrame);
            DestroyPending();
            foreach (var op in pendingOps) op.isDone = true;
            pendingOps.Clear();
            allObjects.RemoveAll(g => g.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
            Input.down = Input.up = false;
            Input.keys.Clear();
        }

        static void DestroyPending()
        {
            while (pendingDestroy.Count > 0)
            {
                var l = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (var o in l) DestroyNow(o);
            }
        }

        /// <summary>For tests: destroys everything, clears scenes, registrations, resources, time, input, quit flag and the PlayerPrefs cache.</summary>
        public static void Reset()
        {
            foreach (var go in allObjects.ToArray()) if (go.transform.parentT is null) DestroyNow(go);
            allObjects.Clear(); behaviours.Clear(); pendingDestroy.Clear(); coroutines.Clear(); invokes.Clear();
            pendingOps.Clear(); deferred.Clear(); deferDepth = 0;
            scenes.Clear(); sceneNames.Clear(); pendingLoads.Clear(); resources.Clear(); ExecutionOrder.Clear();
            activeScene = NewUntitled(); ddolScene = new SceneData("DontDestroyOnLoad", -1) { loaded = true }; buildingScene = null; buildingPrefab = false;
            Time.Reset(); fixedAccum = 0; fixedStep = 0;
            inputSteps.Clear(); pendingKeys.Clear(); Input.Set(Vector2.zero, false); Input.down = Input.up = false; Input.keys.Clear();
            PlayerPrefs.Drop(); QuitRequested = false; RemoteSettings.Reset();
        }

        static SceneData NewUntitled() { var s = new SceneData("Untitled", -1) { loaded = true }; scenes.Add(s); return s; }

        static void Raise(Action a)
        {
            try { a(); } catch (Exception e) { LogException(e); }
        }

        static void CallStart(MonoBehaviour b)
        {
            b.startDone = true;
            var m = Find(b.GetType(), "Start", 0);
            if (m is not null && Call(m, b, null, false) is IEnumerator it) b.StartCoroutine(it);
        }

        static void Each(string message)
        {
            foreach (var b in behaviours.ToArray())
            {
                if (!b.enableDone || b.destroyed) continue;
                if (!b.startDone) { CallStart(b); if (!b.enableDone || b.destroyed) continue; }
                var m = Find(b.GetType(), message, 0);
                if (m is not null) Call(m, b, null, true);
            }
        }

        // ---- messages ----
        static readonly Dictionary<(Type, string, int), MethodInfo> found = new Dictionary<(Type, string, int), MethodInfo>();

        internal static bool IsBase(Type t) => t == typeof(object) || t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour)
            || t == typeof(MonoBehaviour) || t == typeof(ScriptableObject);

        // The method named name with argc parameters, declared on the most derived class first, any visibility.
        internal static MethodInfo Find(Type type, string name, int argc)
        {
            if (found.TryGetValue((type, name, argc), out var m)) return m;
            for (var t = type; m is null && t is not null && !IsBase(t); t = t.BaseType)
                foreach (var x in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (x.Name == name && x.GetParameters().Length == argc && !x.IsGenericMethodDefinition) { m = x; break; }
            found[(type, name, argc)] = m;
            return m;
        }

        // Sends a message by name (with one argument when withArg, else none); true if the receiver had such a method.
        internal static bool Message(Object target, string name, object arg = null, bool withArg = false)
        {
            var m = withArg ? Find(target.GetType(), name, 1) ?? Find(target.GetType(), name, 0) : Find(target.GetType(), name, 0);
            if (m is null) return false;
            Call(m, target, m.GetParameters().Length == 1 ? new[] { arg } : null, true);
            return true;
        }

        // Invokes m, logging (not throwing) any exception as Unity does; an IEnumerator result becomes a coroutine if asked.
        internal static object Call(MethodInfo m, object target, object[] args, bool startCoroutine)
        {
            object r = null;
            try { r = m.Invoke(target, args); }
            catch (TargetInvocationException e) { LogException(e.InnerException ?? e); }
            catch (Exception e) { LogException(e); }
            if (startCoroutine && r is IEnumerator it && target is MonoBehaviour b) { b.StartCoroutine(it); return null; }
            return r;
        }

        internal static void LogException(Exception e) => Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);

        // ---- activation ----
        // Brings a behaviour's Awake/OnEnable/OnDisable state in line with its object; deferred while a scene or a copy is being built.
        internal static void Refresh(MonoBehaviour b)
        {
            if (deferDepth > 0) { if (!b.refreshQueued) { b.refreshQueued = true; deferred.Add(b); } return; }
            if (b.destroyed || b.go is null) return;
            bool live = b.go.activeInHierarchy && b.go.InScene;
            if (live && !b.awakeDone)
            {
                b.awakeDone = true;
                Message(b, "Awake");
                live = !b.destroyed && b.go.activeInHierarchy && b.go.InScene;
            }
            if (live && b.enabledFlag)
            {
                if (!b.enableDone) { b.enableDone = true; Message(b, "OnEnable"); }
            }
            else
            {
                if (b.enableDone) { b.enableDone = false; Message(b, "OnDisable"); }
                if (!live) StopCos(b, null);
            }
        }

        internal static void FlushDeferred()
        {
            while (deferDepth == 0 && deferred.Count > 0)
            {
                var l = deferred.OrderBy(b => ExecutionOrder.TryGetValue(b.GetType(), out int o) ? o : 0).ToArray();
                deferred.Clear();
                foreach (var b in l) { b.refreshQueued = false; Refresh(b); }
            }
        }

        internal static void DestroyNow(Object o)
        {
            if (o is null || o.destroyed || o.dying) return;
            o.dying = true;
            if (o is GameObject go)
            {
                var tree = new List<GameObject>();
                Collect(go, tree);
                foreach (var g in tree) foreach (var c in g.components.ToArray()) if (c is MonoBehaviour b && b.enableDone) { b.enableDone = false; Message(b, "OnDisable"); }
                foreach (var g in tree) foreach (var c in g.components.ToArray()) if (c is MonoBehaviour b && b.awakeDone) Message(b, "OnDestroy");
                go.transform.parentT?.children.Remove(go.transform);
                foreach (var g in tree)
                {
                    g.destroyed = true;
                    foreach (var c in g.components) { c.destroyed = true; if (c is MonoBehaviour b) StopCos(b, null); }
                }
            }
            else if (o is Transform) { o.dying = false; Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); }
            else if (o is Component c)
            {
                if (c is MonoBehaviour b)
                {
                    if (b.enableDone) { b.enableDone = false; Message(b, "OnDisable"); }
                    if (b.awakeDone) Message(b, "OnDestroy");
                    StopCos(b, null);
                }
                c.go?.components.Remove(c);
                c.destroyed = true;
            }
            else o.destroyed = true;
        }

        static void Collect(GameObject g, List<GameObject> into)
        {
            into.Add(g);
            foreach (var t in g.transform.children) Collect(t.gameObject, into);
        }

        // ---- coroutines ----
        internal static Coroutine StartCo(MonoBehaviour owner, IEnumerator routine, string method)
        {
            if (owner.go is null || !owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be startDone because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            if (routine is null) return null;
            var co = new Coroutine { owner = owner, root = routine, method = method };
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCos(MonoBehaviour b, Func<Coroutine, bool> which)
        {
            foreach (var c in coroutines) if (ReferenceEquals(c.owner, b) && (which is null || which(c))) c.done = true;
        }

        static void Step(Coroutine co)
        {
            while (!co.done)
            {
                if (co.owner.destroyed || !co.owner.go.activeInHierarchy) { co.done = true; return; }
                var top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { LogException(e); co.done = true; return; }
                if (co.done) return;
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) { co.done = true; Waiters(co); }
                    continue;
                }
                co.mark = Time.frames;
                switch (top.Current)
                {
                    case WaitForSeconds w: co.wait = Wait.Seconds; co.until = Time.now + w.seconds; return;
                    case WaitForFixedUpdate _: co.wait = Wait.Fixed; co.mark = fixedStep; return;
                    case WaitForEndOfFrame _: co.wait = Wait.EndOfFrame; return;
                    case Coroutine c: if (c.done) continue; co.wait = Wait.Routine; co.waitOn = c; return;
                    case AsyncOperation op: if (op.isDone) continue; co.wait = Wait.Async; co.waitOn = op; return;
                    case IEnumerator e: co.stack.Push(e); continue;
                    default: co.wait = Wait.Frame; return;
                }
            }
        }

        // A coroutine that waits for another resumes as soon as that one ends.
        static void Waiters(Coroutine ended)
        {
            foreach (var c in coroutines.ToArray()) if (!c.done && c.wait == Wait.Routine && c.waitOn == ended) Step(c);
        }

        static void Resume(Wait phase)
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.done) continue;
                bool ready;
                if (phase == Wait.Fixed) ready = co.wait == Wait.Fixed && co.mark < fixedStep;
                else if (phase == Wait.EndOfFrame) ready = co.wait == Wait.EndOfFrame;
                else ready = co.mark < Time.frames && (co.wait == Wait.Frame || co.wait == Wait.Seconds && Time.now >= co.until - 1e-6
                    || co.wait == Wait.Routine && ((Coroutine)co.waitOn).done || co.wait == Wait.Async && ((AsyncOperation)co.waitOn).isDone);
                if (ready) Step(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        // ---- scenes ----
        internal static void QueueLoad(string name, LoadSceneMode mode) => pendingLoads.Add((name, mode));
        internal static bool Known(string name) => sceneNames.ContainsKey(name);

        static void LoadPending()
        {
            var loads = pendingLoads.ToArray();
            pendingLoads.Clear();
            foreach (var (name, mode) in loads)
            {
                var (index, build) = sceneNames[name];
                if (mode == LoadSceneMode.Single)
                {
                    foreach (var go in allObjects.ToArray())
                        if (!go.destroyed && go.transform.parentT is null && go.sceneData is not null && go.sceneData != ddolScene) DestroyNow(go);
                    foreach (var s in scenes) s.loaded = false;
                    scenes.Clear();
                }
                var sd = new SceneData(name, index) { loaded = true };
                scenes.Add(sd);
                if (mode == LoadSceneMode.Single) activeScene = sd;
                var prev = buildingScene;
                buildingScene = sd;
                deferDepth++;
                try { build?.Invoke(); }
                catch (Exception e) { LogException(e); }
                finally { deferDepth--; buildingScene = prev; FlushDeferred(); }
            }
        }

        internal static AsyncOperation Unload(SceneData sd)
        {
            if (sd is null || !sd.loaded) { Debug.LogError("Scene to unload is invalid"); return null; }
            sd.loaded = false;
            scenes.Remove(sd);
            foreach (var go in allObjects.ToArray())
                if (!go.destroyed && go.transform.parentT is null && go.sceneData == sd) Object.Destroy(go);
            if (activeScene == sd) activeScene = scenes.Count > 0 ? scenes[0] : NewUntitled();
            var op = new AsyncOperation();
            pendingOps.Add(op);
            return op;
        }
    }
}
