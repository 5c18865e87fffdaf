// Stand-in for part of the Unity engine: Transform and RectTransform, with parenting and sibling order.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Position, scale and place in the hierarchy. World position is the parent's world
    /// position plus the local position (no rotation or scale is composed).
    /// </summary>
    public class Transform : Component
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();
        internal Vector3 m_LocalPosition;
        internal Vector3 m_LocalScale = Vector3.one;
        internal Vector3 m_LocalEulerAngles;

        internal Transform()
        {
        }

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value, true); }
        }

        public int childCount
        {
            get { return m_Children.Count; }
        }

        public Transform GetChild(int index)
        {
            return m_Children[index];
        }

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        public Vector3 position
        {
            get { return m_Parent == null ? m_LocalPosition : m_Parent.position + m_LocalPosition; }
            set { m_LocalPosition = m_Parent == null ? value : value - m_Parent.position; }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; }
        }

        /// <summary>Rotation as Euler angles in degrees, relative to the parent.</summary>
        public Vector3 localEulerAngles
        {
            get { return m_LocalEulerAngles; }
            set { m_LocalEulerAngles = value; }
        }

        /// <summary>Rotation as Euler angles in degrees, the parent's added.</summary>
        public Vector3 eulerAngles
        {
            get { return m_Parent == null ? m_LocalEulerAngles : m_Parent.eulerAngles + m_LocalEulerAngles; }
            set { m_LocalEulerAngles = m_Parent == null ? value : value - m_Parent.eulerAngles; }
        }

        public void SetParent(Transform newParent)
        {
            SetParent(newParent, true);
        }

        /// <summary>
        /// Moves this transform to the end of the new parent's children (null: a root). With
        /// worldPositionStays the world position is kept, else the local one. The object's
        /// activity follows its new parent (Awake/OnEnable or OnDisable run as needed).
        /// </summary>
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (IsDead(this) || ReferenceEquals(newParent, m_Parent))
                return;
            if (newParent is object && IsDead(newParent))
                throw new ArgumentException("SetParent to a destroyed transform");
            for (var t = newParent; t != null; t = t.m_Parent)
            {
                if (ReferenceEquals(t, this))
                {
                    Debug.LogError("Cannot parent a transform under itself or its own child.");
                    return;
                }
            }

            var go = m_GameObject;
            bool wasActive = go.activeInHierarchy;
            Vector3 world = position;
            Vector3 worldAngles = eulerAngles;

            if (m_Parent != null)
                m_Parent.m_Children.Remove(this);
            m_Parent = newParent;
            if (newParent != null)
                newParent.m_Children.Add(this);

            if (worldPositionStays)
            {
                position = world;
                eulerAngles = worldAngles;
            }

            bool nowActive = go.activeInHierarchy;
            if (wasActive && !nowActive)
                go.DeactivateTree();
            else if (!wasActive && nowActive)
                go.ActivateTree();
        }

        public void SetAsFirstSibling()
        {
            SetSiblingIndex(0);
        }

        public void SetAsLastSibling()
        {
            if (m_Parent != null)
                SetSiblingIndex(m_Parent.m_Children.Count - 1);
        }

        public void SetSiblingIndex(int index)
        {
            if (m_Parent == null)
                return;
            var siblings = m_Parent.m_Children;
            siblings.Remove(this);
            index = Math.Max(0, Math.Min(index, siblings.Count));
            siblings.Insert(index, this);
        }

        internal virtual void CopyLocalValuesFrom(Transform other)
        {
            m_LocalPosition = other.m_LocalPosition;
            m_LocalScale = other.m_LocalScale;
            m_LocalEulerAngles = other.m_LocalEulerAngles;
        }
    }

    /// <summary>
    /// The transform of every object in this stand-in. anchoredPosition is the x and y of the
    /// local position; rect's size is sizeDelta plus the anchors' share of the parent's size.
    /// </summary>
    public class RectTransform : Transform
    {
        private Vector2 m_SizeDelta = new Vector2(100f, 100f);
        private Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
        private Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
        private Vector2 m_Pivot = new Vector2(0.5f, 0.5f);

        internal RectTransform()
        {
        }

        public Vector2 anchoredPosition
        {
            get { return new Vector2(m_LocalPosition.x, m_LocalPosition.y); }
            set { m_LocalPosition = new Vector3(value.x, value.y, m_LocalPosition.z); }
        }

        public Vector2 sizeDelta
        {
            get { return m_SizeDelta; }
            set { m_SizeDelta = value; }
        }

        public Vector2 anchorMin
        {
            get { return m_AnchorMin; }
            set { m_AnchorMin = value; }
        }

        public Vector2 anchorMax
        {
            get { return m_AnchorMax; }
            set { m_AnchorMax = value; }
        }

        public Vector2 pivot
        {
            get { return m_Pivot; }
            set { m_Pivot = value; }
        }

        /// <summary>The rectangle in local space, placed around the pivot.</summary>
        public Rect rect
        {
            get
            {
                Vector2 size = m_SizeDelta;
                if (m_Parent is RectTransform parentRect)
                {
                    Vector2 parentSize = parentRect.rect.size;
                    size = new Vector2(
                        size.x + (m_AnchorMax.x - m_AnchorMin.x) * parentSize.x,
                        size.y + (m_AnchorMax.y - m_AnchorMin.y) * parentSize.y);
                }
                return new Rect(-m_Pivot.x * size.x, -m_Pivot.y * size.y, size.x, size.y);
            }
        }

        internal override void CopyLocalValuesFrom(Transform other)
        {
            base.CopyLocalValuesFrom(other);
            if (other is RectTransform rt)
            {
                m_SizeDelta = rt.m_SizeDelta;
                m_AnchorMin = rt.m_AnchorMin;
                m_AnchorMax = rt.m_AnchorMax;
                m_Pivot = rt.m_Pivot;
            }
        }
    }
}
