// Stand-in for part of the Unity engine: assets (Sprite, Texture, Texture2D, AudioClip, TextAsset, Mesh), blank unless loaded.
namespace UnityEngine
{
    public class Texture : Object
    {
        protected Texture()
        {
        }

        /// <summary>Blank textures are 0x0.</summary>
        public int width
        {
            // Fixed at 0; in Unity width and height give the texture's size in pixels.
            get { return 0; }
        }

        public int height
        {
            get { return 0; }
        }
    }

    public sealed class Texture2D : Texture
    {
        internal Texture2D()
        {
        }
    }

    /// <summary>A blank sprite over a blank 0x0 texture.</summary>
    public sealed class Sprite : Object
    {
        private readonly Texture2D m_Texture = new Texture2D();

        internal Sprite()
        {
        }

        public Texture2D texture
        {
            get { return m_Texture; }
        }
    }

    public sealed class AudioClip : Object
    {
        internal AudioClip()
        {
        }
    }

    public class TextAsset : Object
    {
        private readonly string m_Text;

        internal TextAsset()
            : this(string.Empty)
        {
        }

        internal TextAsset(string text)
        {
            m_Text = text ?? string.Empty;
        }

        public string text
        {
            get { return m_Text; }
        }

        public override string ToString()
        {
            return m_Text;
        }
    }

    public sealed class Mesh : Object
    {
        private Vector3[] m_Vertices = new Vector3[0];

        public Mesh()
        {
        }

        public Vector3[] vertices
        {
            get { return (Vector3[]) m_Vertices.Clone(); }
            set { m_Vertices = value == null ? new Vector3[0] : (Vector3[]) value.Clone(); }
        }
    }
}
