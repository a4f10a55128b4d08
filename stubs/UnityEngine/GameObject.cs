// Stand-in for Unity's GameObject, Component and Behaviour (UnityEngine).
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Keeps each object's transform as the first entry of its component list, along with its own
    /// active flag and the scene it was created in. Attaching a MonoBehaviour, calling SetActive or
    /// setting Behaviour.enabled each pass the affected behaviours to Engine.Refresh. The root
    /// object's scene data decides the scene of the whole hierarchy.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal SceneData sceneData;
        Transform tr;

        // Passing typeof(RectTransform) makes the object's transform a RectTransform (as Unity does); other types are added.
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            tr = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            tr.go = this;
            this.components.Add(tr);
            sceneData = Engine.CreationScene;
            Engine.allObjects.Add(this);
            foreach (var t in components) if (t != typeof(RectTransform)) AddComponent(t);
        }

        public GameObject gameObject => this;
        public Transform transform => tr;
        public string tag { get; set; } = "Untagged";
        public Scene scene => new Scene(Root.sceneData);
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (tr.parentT is null || tr.parentT.gameObject.activeInHierarchy);

        internal GameObject Root { get { var t = tr; while (t.parentT is not null) t = t.parentT; return t.gameObject; } }
        internal bool InScene => Root.sceneData is { loaded: true };

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            RefreshTree();
        }

        // Re-evaluates Awake/OnEnable/OnDisable for every behaviour of this object and its children.
        internal void RefreshTree()
        {
            foreach (var c in components.ToArray()) if (c is MonoBehaviour b) Engine.Refresh(b);
            foreach (var t in tr.children.ToArray()) t.gameObject.RefreshTree();
        }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t) return t;
            return default;
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        // Depth first over this object and its children; only active objects count.
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default;
            var r = GetComponent<T>();
            if (r != null) return r;
            foreach (var t in tr.children)
            {
                r = t.gameObject.GetComponentInChildren<T>();
                if (r != null) return r;
            }
            return default;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return tr;
            if (type == typeof(RectTransform)) return tr as RectTransform ?? ToRect();
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (rc.type is not null && GetComponent(rc.type) is null) AddComponent(rc.type);
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            return c;
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
            if (c is MonoBehaviour b) { Engine.behaviours.Add(b); Engine.Refresh(b); }
        }

        RectTransform ToRect()
        {
            var old = tr;
            var rt = new RectTransform { go = this };
            rt.CopyFrom(old);
            rt.parentT = old.parentT;
            if (old.parentT is not null) old.parentT.children[old.parentT.children.IndexOf(old)] = rt;
            foreach (var ch in old.children) { ch.parentT = rt; rt.children.Add(ch); }
            components[0] = tr = rt;
            old.destroyed = true;
            return rt;
        }

        // Calls the method named methodName on every MonoBehaviour of this object (used for animation events).
        public void SendMessage(string methodName) => SendMessage(methodName, null);
        public void SendMessage(string methodName, object value)
        {
            if (!activeInHierarchy) return;
            bool any = false;
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour b && !b.destroyed) any |= Engine.Message(b, methodName, value, true);
            if (!any) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go?.transform;
        internal override string GetName() => go is null ? base.GetName() : go.name;
        internal override void SetName(string value) { if (go is null) base.SetName(value); else go.name = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;
        public bool enabled
        {
            get => enabledFlag;
            set { if (enabledFlag == value) return; enabledFlag = value; if (this is MonoBehaviour b) Engine.Refresh(b); }
        }
        public bool isActiveAndEnabled => enabledFlag && go is not null && go.activeInHierarchy;
    }
}
