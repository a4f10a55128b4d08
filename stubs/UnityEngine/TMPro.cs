// Stand-in for TextMesh Pro's text and input components (TMPro): plain text data.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    [Flags]
    public enum FontStyles { Normal = 0, Underline = 4, Strikethrough = 64 }

    public enum TextAlignmentOptions { TopLeft = 257, Top = 258, Left = 513, Center = 514, Right = 516 }

    public abstract class TMP_Text : MaskableGraphic
    {
        [SerializeField] protected string m_text = "";
        [SerializeField] float m_fontSize = 36f, m_fontSizeMax = 72f, m_characterSpacing;
        [SerializeField] TextAlignmentOptions m_textAlignment = TextAlignmentOptions.TopLeft;
        [SerializeField] FontStyles m_fontStyle = FontStyles.Normal;
        [SerializeField] bool m_enableAutoSizing, m_enableWordWrapping = true;

        public virtual string text { get { return m_text; } set { m_text = value ?? ""; SetVerticesDirty(); } }
        public float fontSize { get { return m_fontSize; } set { m_fontSize = value; } }
        public float fontSizeMax { get { return m_fontSizeMax; } set { m_fontSizeMax = value; } }
        public float characterSpacing { get { return m_characterSpacing; } set { m_characterSpacing = value; } }
        public TextAlignmentOptions alignment { get { return m_textAlignment; } set { m_textAlignment = value; } }
        public FontStyles fontStyle { get { return m_fontStyle; } set { m_fontStyle = value; } }
        public bool enableAutoSizing { get { return m_enableAutoSizing; } set { m_enableAutoSizing = value; } }
        public bool enableWordWrapping { get { return m_enableWordWrapping; } set { m_enableWordWrapping = value; } }
    }

    public class TextMeshProUGUI : TMP_Text { }

    /// <summary>
    /// Setting text here only stores it, with null stored as empty, and raises no event; TextMesh
    /// Pro's input field also notifies its onValueChanged listeners.
    /// </summary>
    public class TMP_InputField : Selectable
    {
        [SerializeField] string m_Text = "";

        /// <summary>Driving call for the start's "type": the typed text.</summary>
        public string text { get { return m_Text; } set { m_Text = value ?? ""; } }
    }
}
