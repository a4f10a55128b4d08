// Stand-in for Unity's Transform and RectTransform (UnityEngine): hierarchy plus local/world placement with quaternion maths.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 lpos, lscale = Vector3.one;
        Quaternion lrot = Quaternion.identity;

        public Vector3 localPosition { get => lpos; set => lpos = value; }
        public Quaternion localRotation { get => lrot; set => lrot = value; }
        public Vector3 localScale { get => lscale; set => lscale = value; }

        public Transform parent { get => parentT; set => SetParent(value, true); }
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => new List<Transform>(children).GetEnumerator();

        public Vector3 position
        {
            get => parentT is null ? lpos : parentT.TransformPoint(lpos);
            set => lpos = parentT is null ? value : parentT.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentT is null ? lrot : parentT.rotation * lrot;
            set => lrot = parentT is null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        /// <summary>
        /// Multiplies the scales axis by axis and ignores rotation; Unity derives lossyScale from
        /// the full world matrix, so the two differ once a scaled parent has a rotated child.
        /// </summary>
        public Vector3 lossyScale => parentT is null ? lscale : Vector3.Mul(parentT.lossyScale, lscale);

        public Vector3 TransformPoint(Vector3 p)
        {
            var q = lpos + lrot * Vector3.Mul(lscale, p);
            return parentT is null ? q : parentT.TransformPoint(q);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (!(parentT is null)) p = parentT.InverseTransformPoint(p);
            return Vector3.Div(Quaternion.Inverse(lrot) * (p - lpos), lscale);
        }

        public void Rotate(Vector3 eulers) => lrot = lrot * Quaternion.Euler(eulers);
        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));

        public void SetParent(Transform parent) => SetParent(parent, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p is not null && p.destroyed) p = null;
            if (ReferenceEquals(p, parentT)) return;
            for (var t = p; t is not null; t = t.parentT)
                if (ReferenceEquals(t, this)) { Debug.LogError("SetParent: a transform cannot be its own ancestor"); return; }
            Vector3 wp = position, ws = lossyScale; Quaternion wr = rotation;
            var oldRoot = gameObject.Root;
            if (parentT is not null) parentT.children.Remove(this);
            parentT = p;
            if (p is not null) p.children.Add(this);
            else gameObject.sceneData = oldRoot.sceneData;
            if (worldPositionStays)
            {
                position = wp; rotation = wr;
                lscale = p is null ? ws : Vector3.Div(ws, p.lossyScale);
            }
            gameObject.RefreshTree();
        }

        public void SetAsLastSibling()
        {
            // A root transform is left where it is here; in Unity it moves to the end of its
            // scene's root objects.
            if (parentT is null) return;
            parentT.children.Remove(this);
            parentT.children.Add(this);
        }

        internal virtual void CopyFrom(Transform o) { lpos = o.lpos; lrot = o.lrot; lscale = o.lscale; }
    }

    // A RectTransform: anchors, offsets, pivot and size kept as data, linked the way Unity links them.
    public class RectTransform : Transform
    {
        Vector2 aMin = new Vector2(0.5f, 0.5f), aMax = new Vector2(0.5f, 0.5f), piv = new Vector2(0.5f, 0.5f), size = new Vector2(100, 100), anchored;

        public Vector2 anchorMin { get => aMin; set => aMin = value; }
        public Vector2 anchorMax { get => aMax; set => aMax = value; }
        public Vector2 pivot { get => piv; set => piv = value; }
        public Vector2 sizeDelta { get => size; set => size = value; }

        public Vector2 offsetMin
        {
            get => new Vector2(anchored.x - size.x * piv.x, anchored.y - size.y * piv.y);
            set
            {
                var o = offsetMin; float dx = value.x - o.x, dy = value.y - o.y;
                size = new Vector2(size.x - dx, size.y - dy);
                anchored = new Vector2(anchored.x + dx * (1 - piv.x), anchored.y + dy * (1 - piv.y));
            }
        }

        public Vector2 offsetMax
        {
            get => new Vector2(anchored.x + size.x * (1 - piv.x), anchored.y + size.y * (1 - piv.y));
            set
            {
                var o = offsetMax; float dx = value.x - o.x, dy = value.y - o.y;
                size = new Vector2(size.x + dx, size.y + dy);
                anchored = new Vector2(anchored.x + dx * piv.x, anchored.y + dy * piv.y);
            }
        }

        public Rect rect
        {
            get
            {
                float w = size.x, h = size.y;
                if (parentT is RectTransform pr)
                {
                    var r = pr.rect;
                    w += r.width * (aMax.x - aMin.x); h += r.height * (aMax.y - aMin.y);
                }
                return new Rect(w, h);
            }
        }

        internal override void CopyFrom(Transform o)
        {
            base.CopyFrom(o);
            if (o is RectTransform r) { aMin = r.aMin; aMax = r.aMax; piv = r.piv; size = r.size; anchored = r.anchored; }
        }
    }

    /// <summary>
    /// Carries only width and height; Unity's Rect also has x, y, position, center, min and max.
    /// </summary>
    public struct Rect
    {
        public Rect(float width, float height) { this.width = width; this.height = height; }
        public float width { get; set; }
        public float height { get; set; }
    }
}
