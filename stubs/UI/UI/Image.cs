// Stand-in for part of Unity's UI: Image, a Graphic showing a sprite.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        private Sprite m_Sprite;
        private float m_FillAmount = 1f;
        private bool m_PreserveAspect;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set
            {
                m_Sprite = value;
                SetVerticesDirty();
                SetMaterialDirty();
            }
        }

        /// <summary>How much of the image is shown, kept within 0..1.</summary>
        public float fillAmount
        {
            get { return m_FillAmount; }
            set
            {
                m_FillAmount = Mathf.Clamp(value, 0f, 1f);
                SetVerticesDirty();
            }
        }

        public bool preserveAspect
        {
            get { return m_PreserveAspect; }
            set
            {
                m_PreserveAspect = value;
                SetVerticesDirty();
            }
        }

        /// <summary>Sizes the rect to the sprite's texture in pixels.</summary>
        public void SetNativeSize()
        {
            var rt = rectTransform;
            if (m_Sprite == null || rt == null)
                return;
            var texture = m_Sprite.texture;
            if (texture == null)
                return;
            rt.anchorMax = rt.anchorMin;
            rt.sizeDelta = new Vector2(texture.width, texture.height);
            SetVerticesDirty();
        }
    }
}
