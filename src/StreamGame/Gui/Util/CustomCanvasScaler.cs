/*
 * A CanvasScaler that, in constant pixel size mode, shrinks the UI to fit when the screen is
 * smaller than ScaleThresholds and recomputes the factor whenever the screen size changes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StreamGame.Gui.Util
{
    public class CustomCanvasScaler : CanvasScaler
    {
        private int _lastWidth;
        private int _lastHeight;
        private Vector2 _scaleThresholds;

        public Vector2 ScaleThresholds
        {
            get { return _scaleThresholds; }
            set
            {
                if (_scaleThresholds == value)
                {
                    return;
                }

                _scaleThresholds = value;
                // Applied immediately, in any scale mode, then pushed through the base update.
                AdjustScale();
                Update();
            }
        }

        public void UpdateCanvasScaler()
        {
            // Public entry point to the protected Update.
            Update();
        }

        protected override void Update()
        {
            if (uiScaleMode == ScaleMode.ConstantPixelSize)
            {
                if (Screen.width != _lastWidth || Screen.height != _lastHeight)
                {
                    AdjustScale();

                    _lastWidth = Screen.width;
                    _lastHeight = Screen.height;
                }
            }
            base.Update();
        }

        private void AdjustScale()
        {
            // The tighter axis wins and the UI is never scaled up: thresholds of 1920×1080 on a
            // 1280×1024 screen give min(0.667, 0.948) = 0.667, while a larger screen clamps to 1.
            var scale = Mathf.Min(Screen.width/ScaleThresholds.x, Screen.height/ScaleThresholds.y);
            scaleFactor = Mathf.Clamp(scale, 0.1f, 1);
        }
    }
}
