// Stand-in for Unity's uGUI components (UnityEngine.UI): plain data objects with Unity's events.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>Mesh builder handed to OnPopulateMesh; the stand-in draws nothing, so it only counts vertices.</summary>
    public class VertexHelper : IDisposable
    {
        public void Clear() { }
        public void Dispose() { Clear(); }
    }

    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] Color m_Color = Color.white;

        public virtual Color color
        {
            get { return m_Color; }
            set { if (!m_Color.Equals(value)) { m_Color = value; SetVerticesDirty(); } }
        }

        public virtual void SetMaterialDirty() { }
        /// <summary>
        /// Both are empty here, so nothing is queued for a rebuild; in Unity they register the
        /// graphic with the canvas update registry for the next rebuild.
        /// </summary>
        public virtual void SetVerticesDirty() { }
        protected virtual void OnPopulateMesh(VertexHelper vh) { vh.Clear(); }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        [SerializeField] Sprite m_Sprite;
        [SerializeField] float m_FillAmount = 1f;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; SetVerticesDirty(); } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp(value, 0f, 1f); SetVerticesDirty(); } }
    }

    public class Text : MaskableGraphic
    {
        [SerializeField] string m_Text = "";
        [SerializeField] int m_FontSize = 14;

        public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; SetVerticesDirty(); } }
        public int fontSize { get { return m_FontSize; } set { m_FontSize = value; } }
    }

    public class Selectable : UIBehaviour
    {
        [SerializeField] bool m_Interactable = true;

        /// <summary>
        /// IsInteractable below also requires isActiveAndEnabled and ignores canvas groups; Unity's
        /// version checks only the interactable flag and whether parent CanvasGroups allow
        /// interaction.
        /// </summary>
        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }

        /// <summary>Whether a pointer press would reach it: active in the hierarchy, enabled and interactable.</summary>
        public bool IsInteractable() { return m_Interactable && isActiveAndEnabled; }
    }

    public class Button : Selectable
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }

        [SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }

        /// <summary>Driving call (the start's "click"): a pointer click, ignored when not interactable.</summary>
        public void Click() { if (IsInteractable()) m_OnClick.Invoke(); }
    }

    public class Toggle : Selectable
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }

        public ToggleEvent onValueChanged = new ToggleEvent();
        [SerializeField] ToggleGroup m_Group;
        [SerializeField] bool m_IsOn;

        public ToggleGroup group
        {
            get { return m_Group; }
            set
            {
                if (m_Group != null) m_Group.UnregisterToggle(this);
                m_Group = value;
                if (m_Group == null) return;
                // Here the toggle registers and switches the others off even while it is inactive;
                // Unity does both only when the toggle is active.
                m_Group.RegisterToggle(this);
                if (m_IsOn) m_Group.NotifyToggleOn(this);
            }
        }

        public bool isOn { get { return m_IsOn; } set { Set(value); } }

        protected override void OnEnable() { if (m_Group != null) m_Group.RegisterToggle(this); }
        protected override void OnDisable() { if (m_Group != null) m_Group.UnregisterToggle(this); }

        void Set(bool value)
        {
            // In a group that must keep one on, the last one on cannot be switched off.
            if (!value && m_Group != null && !m_Group.allowSwitchOff && !m_Group.AnyOtherOn(this)) value = true;
            if (m_IsOn == value) return;
            m_IsOn = value;
            if (value && m_Group != null) m_Group.NotifyToggleOn(this);
            onValueChanged.Invoke(value);
        }

        /// <summary>Driving call (the start's "click"): flips isOn, ignored when not interactable.</summary>
        public void Click() { if (IsInteractable()) isOn = !isOn; }
    }

    public class ToggleGroup : UIBehaviour
    {
        [NonSerialized] readonly List<Toggle> toggles = new List<Toggle>(); // filled by the toggles as they are enabled

        public bool allowSwitchOff = false;

        internal void RegisterToggle(Toggle t) { if (!toggles.Contains(t)) toggles.Add(t); }
        internal void UnregisterToggle(Toggle t) { toggles.Remove(t); }

        internal bool AnyOtherOn(Toggle t)
        {
            foreach (Toggle o in toggles) if (o != t && o != null && o.isOn) return true;
            return false;
        }

        internal void NotifyToggleOn(Toggle t)
        {
            foreach (Toggle o in toggles.ToArray()) if (o != t && o != null) o.isOn = false;
        }

        public void SetAllTogglesOff()
        {
            bool old = allowSwitchOff;
            allowSwitchOff = true;
            try { foreach (Toggle o in toggles.ToArray()) if (o != null) o.isOn = false; }
            finally { allowSwitchOff = old; }
        }
    }

    public class InputField : Selectable
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }

        [SerializeField] string m_Text = "";
        [SerializeField] int m_CharacterLimit;
        [SerializeField] OnChangeEvent m_OnValueChanged = new OnChangeEvent();

        public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        /// <summary>Applies to text set afterwards, as in Unity; 0 means no limit.</summary>
        public int characterLimit { get { return m_CharacterLimit; } set { m_CharacterLimit = Math.Max(0, value); } }

        /// <summary>
        /// Only null and the character limit are applied here; Unity's setter also applies the line
        /// type (single-line input drops newlines) and the content type's validation.
        /// </summary>
        public string text
        {
            get { return m_Text; }
            set
            {
                string v = value ?? "";
                if (m_CharacterLimit > 0 && v.Length > m_CharacterLimit) v = v.Substring(0, m_CharacterLimit);
                if (v == m_Text) return;
                m_Text = v;
                m_OnValueChanged.Invoke(v);
            }
        }
    }

    public class ScrollRect : UIBehaviour
    {
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] RectTransform m_Content;
        [SerializeField] ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
        float h = 0f, v = 1f; // content starts at its left and top edges

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        public float horizontalNormalizedPosition { get { return h; } set { SetPosition(value, v); } }
        public float verticalNormalizedPosition { get { return v; } set { SetPosition(h, value); } }

        /// <summary>
        /// Only stores the two numbers and raises onValueChanged at once, with no clamping and no
        /// move of content; Unity moves the content to match and raises the event from its late
        /// update.
        /// </summary>
        void SetPosition(float nh, float nv)
        {
            if (nh == h && nv == v) return;
            h = nh; v = nv;
            m_OnValueChanged.Invoke(new Vector2(h, v));
        }
    }

    public class CanvasScaler : UIBehaviour
    {
        [SerializeField] float m_MatchWidthOrHeight;
        public float matchWidthOrHeight { get { return m_MatchWidthOrHeight; } set { m_MatchWidthOrHeight = Mathf.Clamp(value, 0f, 1f); } }
    }

    public class ContentSizeFitter : UIBehaviour
    {
        public enum FitMode { Unconstrained = 0, PreferredSize = 2 }

        [SerializeField] FitMode m_HorizontalFit;
        public FitMode horizontalFit { get { return m_HorizontalFit; } set { m_HorizontalFit = value; } }

        /// <summary>No layout is computed by the stand-in.</summary>
        public virtual void SetLayoutHorizontal() { }
    }

    public abstract class LayoutGroup : UIBehaviour
    {
        [SerializeField] RectOffset m_Padding = new RectOffset();
        public RectOffset padding { get { return m_Padding; } set { m_Padding = value; } }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        [SerializeField] float m_Spacing;
        public float spacing { get { return m_Spacing; } set { m_Spacing = value; } }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }

    public class GridLayoutGroup : LayoutGroup
    {
        [SerializeField] Vector2 m_CellSize = new Vector2(100f, 100f);
        [SerializeField] Vector2 m_Spacing = Vector2.zero;
        public Vector2 cellSize { get { return m_CellSize; } set { m_CellSize = value; } }
        public Vector2 spacing { get { return m_Spacing; } set { m_Spacing = value; } }
    }
}

namespace UnityEngine
{
    [Serializable]
    public class RectOffset
    {
        [SerializeField] int m_Left, m_Right;
        public int left { get { return m_Left; } set { m_Left = value; } }
        public int right { get { return m_Right; } set { m_Right = value; } }
    }
}
