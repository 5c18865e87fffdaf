// Stand-in for part of Unity's UI: CanvasScaler, which works out the canvas scale each update.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode
        {
            ConstantPixelSize = 0,
            ScaleWithScreenSize = 1
        }

        public enum ScreenMatchMode
        {
            MatchWidthOrHeight = 0,
            Expand = 1,
            Shrink = 2
        }

        private float m_ScaleFactor = 1f;

        public ScaleMode uiScaleMode { get; set; } = ScaleMode.ConstantPixelSize;
        public ScreenMatchMode screenMatchMode { get; set; } = ScreenMatchMode.MatchWidthOrHeight;

        /// <summary>With MatchWidthOrHeight: 0 follows the width, 1 the height, between blends them.</summary>
        public float matchWidthOrHeight { get; set; }

        public float referencePixelsPerUnit { get; set; } = 100f;
        public Vector2 referenceResolution { get; set; } = new Vector2(800, 600);

        /// <summary>The scale used in ConstantPixelSize mode (at least 0.01).</summary>
        public float scaleFactor
        {
            get { return m_ScaleFactor; }
            set { m_ScaleFactor = value < 0.01f ? 0.01f : value; }
        }

        /// <summary>The scale worked out by the last update.</summary>
        internal float appliedScaleFactor { get; private set; } = 1f;

        protected virtual void Update()
        {
            float factor;
            if (uiScaleMode == ScaleMode.ScaleWithScreenSize)
                factor = ScreenSizeFactor();
            else
                factor = m_ScaleFactor;
            appliedScaleFactor = factor;
        }

        private float ScreenSizeFactor()
        {
            float width = Screen.width;
            float height = Screen.height;
            float refWidth = referenceResolution.x;
            float refHeight = referenceResolution.y;
            if (refWidth <= 0 || refHeight <= 0 || width <= 0 || height <= 0)
                return 1f;

            float ratioX = width / refWidth;
            float ratioY = height / refHeight;
            switch (screenMatchMode)
            {
                case ScreenMatchMode.Expand:
                    return Math.Min(ratioX, ratioY);
                case ScreenMatchMode.Shrink:
                    return Math.Max(ratioX, ratioY);
                default:
                    // A blend in log space, so doubling one side counts as much as halving the other.
                    double logX = Math.Log(ratioX, 2);
                    double logY = Math.Log(ratioY, 2);
                    double t = matchWidthOrHeight < 0 ? 0 : (matchWidthOrHeight > 1 ? 1 : matchWidthOrHeight);
                    return (float)Math.Pow(2, logX + (logY - logX) * t);
            }
        }
    }
}
