// Stand-in for Unity's renderers, materials, sprites and textures (UnityEngine): data only, nothing is drawn.
using System;

namespace UnityEngine
{
    public class Material : Object
    {
        [SerializeField] Color m_Color = Color.white;

        /// <summary>Driving call for the start: a blank placeholder material.</summary>
        public Material() { }
        public Material(Material source) { name = source.name; m_Color = source.m_Color; }

        public Color color { get { return m_Color; } set { m_Color = value; } }
    }

    public class Sprite : Object { }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        byte[] data;

        public Texture2D(int width, int height) { }

        /// <summary>Keeps the encoded image; nothing is decoded.</summary>
        public bool LoadImage(byte[] data) { this.data = data; return true; }
    }

    public class Renderer : Component
    {
        [SerializeField] bool m_Enabled = true;
        [SerializeField] Material m_Material;
        bool instanced;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

        public Material sharedMaterial { get { return m_Material; } set { m_Material = value; instanced = false; } }

        /// <summary>As in Unity, reading gives this renderer its own copy of the shared material.</summary>
        public Material material
        {
            get
            {
                if (!instanced && m_Material != null) { m_Material = new Material(m_Material); m_Material.name += " (Instance)"; }
                instanced = true;
                return m_Material;
            }
            set { m_Material = value; instanced = true; }
        }
    }

    public class SpriteRenderer : Renderer
    {
        [SerializeField] Color m_Color = Color.white;
        public Color color { get { return m_Color; } set { m_Color = value; } }
    }

    public class LineRenderer : Renderer
    {
        [SerializeField] Vector3[] m_Positions = new Vector3[0];
        [SerializeField] float m_StartWidth = 1f, m_EndWidth = 1f, m_WidthMultiplier = 1f;

        public int positionCount
        {
            get { return m_Positions.Length; }
            set { Array.Resize(ref m_Positions, Math.Max(0, value)); }
        }

        public float startWidth { get { return m_StartWidth; } set { m_StartWidth = value; } }
        public float endWidth { get { return m_EndWidth; } set { m_EndWidth = value; } }
        public float widthMultiplier { get { return m_WidthMultiplier; } set { m_WidthMultiplier = value; } }

        /// <summary>As in Unity, an index out of range is logged, not thrown.</summary>
        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= m_Positions.Length) { Debug.LogError("LineRenderer.SetPosition index out of bounds!"); return; }
            m_Positions[index] = position;
        }

        /// <summary>As in Unity, copies at most positionCount points.</summary>
        public void SetPositions(Vector3[] positions)
        {
            Array.Copy(positions, m_Positions, Math.Min(positions.Length, m_Positions.Length));
        }
    }
}
