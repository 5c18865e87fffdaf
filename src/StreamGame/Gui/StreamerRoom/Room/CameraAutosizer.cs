/*
 * Sets an orthographic camera's size from the screen size. It checks the resolution every frame,
 * also in edit mode, but recomputes only when the resolution changes.
 */
using UnityEngine;

namespace StreamGame.Gui.StreamerRoom.Room
{
    [RequireComponent(typeof(Camera))]
    [ExecuteInEditMode]
    public class CameraAutosizer : MonoBehaviour
    {
        private int _lastWidth;
        private int _lastHeight;

        private Camera _camera;

        public Vector2 ReferenceResolution;
        public float PixelsPerUnit;

        private void Awake()
        {
            _camera = GetComponent<Camera>();
            AdjustSize();
            _lastWidth = Screen.width;
            _lastHeight = Screen.height;
        }

        private void Update()
        {
            if (Screen.width == _lastWidth && Screen.height == _lastHeight) return;
            
            AdjustSize();
            _lastWidth = Screen.width;
            _lastHeight = Screen.height;
        }

        private void AdjustSize()
        {
            float width = Mathf.Max(ReferenceResolution.x, Screen.width);
            float height = Mathf.Max(ReferenceResolution.y, Screen.height);
            float horSize = height / (2f * PixelsPerUnit);
            float aspectRatio = (float)Screen.width / Screen.height;
            float verSize = width / (2f * PixelsPerUnit * aspectRatio);
            // Example with reference 1920x1080 and 100 pixels per unit on a 1280x1024 screen: both
            // sides clamp up to the reference, horSize is 5.4, and verSize is 1920 / (200 * 1.25)
            // = 7.68. The larger value, 7.68, keeps the full reference width visible.
            _camera.orthographicSize = Mathf.Max(verSize, horSize); // Fit smaller side
        }
    }
}
