// Stand-in for Unity's UnityEngine.Object: names, Unity's null, Instantiate (deep copy with re-pointed references), Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed, dying;
        string objName = "";

        public string name { get => GetName(); set => SetName(value); }
        internal virtual string GetName() => objName;
        internal virtual void SetName(string value) => objName = value;

        static bool IsNull(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object x, Object y) => IsNull(x) ? IsNull(y) : !IsNull(y) && ReferenceEquals(x, y);
        public static bool operator !=(Object x, Object y) => !(x == y);
        public static implicit operator bool(Object exists) => !IsNull(exists);
        public override bool Equals(object other) => other is null ? destroyed : other is Object o && this == o;
        /// <summary>
        /// The hash is the runtime identity hash of this instance, whereas Unity returns the
        /// object's instance ID.
        /// </summary>
        public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null, false, default, default);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Cloner.Clone(original, parent, false, default, default);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Cloner.Clone(original, null, true, position, rotation);

        // Destroyed at the end of the current frame (DestroyImmediate: at once).
        public static void Destroy(Object obj) { if (!IsNull(obj)) Engine.pendingDestroy.Add(obj); }
        public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go is null) return;
            if (go.transform.parentT is not null) { Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects."); return; }
            go.sceneData = Engine.ddolScene;
        }

        // First object of that type on an active GameObject of a loaded scene.
        public static Object FindObjectOfType(Type type)
        {
            foreach (var go in Engine.allObjects)
            {
                if (go.destroyed || !go.activeInHierarchy || !go.InScene) continue;
                if (type.IsInstanceOfType(go)) return go;
                foreach (var c in go.components) if (type.IsInstanceOfType(c)) return c;
            }
            return null;
        }
    }

    // Instantiate's copier: fields that point inside the copied tree are re-pointed to the copies.
    static class Cloner
    {
        static readonly object Keep = new object();

        internal static Object Clone(Object original, Transform parent, bool pose, Vector3 pos, Quaternion rot)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo is null)
            {
                var copy = (Object)Blank(original.GetType());
                map[original] = copy;
                CopyFields(original, copy, map, 0);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Engine.deferDepth++;
            try
            {
                var pairs = new List<(Component, Component)>();
                var root = CloneTree(srcGo, null, map, pairs);
                root.name = srcGo.name + "(Clone)";
                foreach (var (s, d) in pairs) CopyFields(s, d, map, 0);
                if (parent is not null) root.transform.SetParent(parent, false);
                if (pose) { root.transform.position = pos; root.transform.rotation = rot; }
                return (Object)map[original];
            }
            finally { Engine.deferDepth--; Engine.FlushDeferred(); }
        }

        static GameObject CloneTree(GameObject src, GameObject parent, Dictionary<object, object> map, List<(Component, Component)> pairs)
        {
            var go = new GameObject(src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            go.active = src.active;
            go.tag = src.tag;
            go.transform.CopyFrom(src.transform);
            map[src] = go; map[src.transform] = go.transform;
            if (parent is not null) { go.transform.parentT = parent.transform; parent.transform.children.Add(go.transform); }
            foreach (var c in src.components.ToArray())
            {
                if (c is Transform) continue;
                var d = (Component)Blank(c.GetType());
                if (c is Behaviour b) ((Behaviour)d).enabledFlag = b.enabledFlag;
                map[c] = d; pairs.Add((c, d));
                go.Attach(d);
            }
            foreach (var child in src.transform.children.ToArray()) CloneTree(child.gameObject, go, map, pairs);
            return go;
        }

        static object Blank(Type t)
        {
            try { return Activator.CreateInstance(t, true); }
            catch (MissingMethodException) { return RuntimeHelpers.GetUninitializedObject(t); }
        }

        static bool EngineBase(Type t) => t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)
            || t == typeof(Transform) || t == typeof(RectTransform) || t == typeof(GameObject) || t == typeof(ScriptableObject) || t == typeof(object);

        static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
        {
            for (var t = src.GetType(); t is not null && !EngineBase(t); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Every instance field below the engine base types is copied unless marked
                    // NonSerialized, including private fields without SerializeField and
                    // non-serializable values, while Unity's Instantiate copies only serialized
                    // fields and leaves the rest as the new object's construction sets them.
                    if (f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    var v = Convert(f.GetValue(src), map, depth);
                    if (v != Keep) f.SetValue(dst, v);
                }
        }

        static object Convert(object v, Dictionary<object, object> map, int depth)
        {
            if (v is null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            var t = v.GetType();
            if (t.IsValueType || v is string) return v;
            // Delegates are copied and re-targeted to the cloned objects, whereas Unity does not
            // serialize plain delegate fields, so a clone keeps whatever its construction gave
            // them.
            if (v is Delegate d) return Rebind(d, map);
            if (v is Array a)
            {
                var c = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) { var e = Convert(a.GetValue(i), map, depth); c.SetValue(e == Keep ? a.GetValue(i) : e, i); }
                return c;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var c = (IList)Activator.CreateInstance(t);
                foreach (var x in (IList)v) { var e = Convert(x, map, depth); c.Add(e == Keep ? x : e); }
                return c;
            }
            if (map.TryGetValue(v, out var done)) return done;
            if (t.IsDefined(typeof(SerializableAttribute), false) && depth < 10 && !(t.Namespace ?? "").StartsWith("System"))
            {
                var c = Blank(t);
                map[v] = c;
                CopyFields(v, c, map, depth + 1);
                return c;
            }
            return Keep;
        }

        static Delegate Rebind(Delegate d, Dictionary<object, object> map)
        {
            Delegate r = null;
            foreach (var one in d.GetInvocationList())
                r = Delegate.Combine(r, one.Target is Object o && map.TryGetValue(o, out var m) ? Delegate.CreateDelegate(one.GetType(), m, one.Method) : one);
            return r;
        }
    }
}
