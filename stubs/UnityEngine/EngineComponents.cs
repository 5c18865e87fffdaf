// Stand-in for part of the Unity engine: built-in components (Canvas, CanvasGroup, Camera, Animator, AudioSource, renderers, colliders) and RectTransformUtility.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RenderMode
    {
        ScreenSpaceOverlay = 0,
        ScreenSpaceCamera = 1,
        WorldSpace = 2,
    }

    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public bool pixelPerfect { get; set; }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }

    /// <summary>A camera; Camera.main is one on a "Main Camera" object made when first asked for.</summary>
    public sealed class Camera : Behaviour
    {
        private static Camera s_Main;

        public float orthographicSize { get; set; } = 5f;
        public Color backgroundColor { get; set; } = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0f);

        public static Camera main
        {
            get
            {
                if (s_Main == null)
                    s_Main = new GameObject("Main Camera").AddComponent<Camera>();
                return s_Main;
            }
        }

        internal static void ResetState()
        {
            s_Main = null;
        }
    }

    /// <summary>Keeps the parameters set on it; there is no animation.</summary>
    public sealed class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            m_Bools[name] = value;
        }
    }

    /// <summary>
    /// Plays nothing audible. isPlaying is true from Play() with a clip until Stop() (clips of
    /// the stand-in have no length, so they never end by themselves), and false while the
    /// source is disabled or its object inactive. PlayOneShot does not change isPlaying.
    /// </summary>
    public sealed class AudioSource : Behaviour
    {
        private bool m_Playing;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;

        public bool isPlaying
        {
            get { return m_Playing && m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy; }
        }

        public void Play()
        {
            m_Playing = clip != null && m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy;
        }

        public void Stop()
        {
            m_Playing = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
        }

        internal override void OnEnabledChanged()
        {
            if (!m_Enabled)
                m_Playing = false;
        }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class Collider2D : Behaviour
    {
    }

    public static class RectTransformUtility
    {
        /// <summary>The screen point less the rectangle's world position; always true.</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 position = rect.position;
            localPoint = new Vector2(screenPoint.x - position.x, screenPoint.y - position.y);
            return true;
        }
    }
}
