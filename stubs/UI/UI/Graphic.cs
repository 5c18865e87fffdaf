// Stand-in for part of Unity's UI: Graphic, the base of everything drawn on a canvas.
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        private Color m_Color = Color.white;
        private bool m_RaycastTarget = true;
        private bool m_VertsDirty = true;

        public virtual Color color
        {
            get { return m_Color; }
            set
            {
                m_Color = value;
                SetVerticesDirty();
            }
        }

        public virtual bool raycastTarget
        {
            get { return m_RaycastTarget; }
            set { m_RaycastTarget = value; }
        }

        /// <summary>The object's transform, which for UI objects is a RectTransform.</summary>
        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }

        /// <summary>Marks the mesh for rebuilding; it is rebuilt once, in the next LateUpdate.</summary>
        public virtual void SetVerticesDirty()
        {
            m_VertsDirty = true;
        }

        /// <summary>The stand-in draws with no material, so there is nothing to rebuild.</summary>
        public virtual void SetMaterialDirty()
        {
        }

        /// <summary>
        /// Fills the mesh: by default one quad over the rect in the graphic's color.
        /// </summary>
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            var rt = rectTransform;
            if (rt == null)
                return;

            var r = rt.rect;
            float x0 = r.x;
            float y0 = r.y;
            float x1 = r.x + r.width;
            float y1 = r.y + r.height;
            Color32 c = color;
            vh.AddVert(new Vector3(x0, y0), c, new Vector2(0, 0));
            vh.AddVert(new Vector3(x0, y1), c, new Vector2(0, 1));
            vh.AddVert(new Vector3(x1, y1), c, new Vector2(1, 1));
            vh.AddVert(new Vector3(x1, y0), c, new Vector2(1, 0));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }

        /// <summary>
        /// After the frame's updates, a mesh marked dirty is rebuilt by running OnPopulateMesh
        /// with a fresh VertexHelper.
        /// </summary>
        protected virtual void LateUpdate()
        {
            if (!m_VertsDirty)
                return;
            m_VertsDirty = false;
            OnPopulateMesh(new VertexHelper());
        }
    }
}
