// Stand-in for part of TextMeshPro: TMP_Text, a Graphic showing a string, with a plain layout.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Text : Graphic
    {
        /// <summary>Every character takes a cell of this width and of LineHeight on one line.</summary>
        private const float CharWidth = 18f;
        private const float LineHeight = 36f;

        private string m_Text = string.Empty;
        private int m_MaxVisibleCharacters = 99999;
        private readonly TMP_TextInfo m_TextInfo = new TMP_TextInfo();
        private bool m_LayoutDone;

        /// <summary>A change raises TMPro_EventManager.TEXT_CHANGED_EVENT with this component.</summary>
        public virtual string text
        {
            get { return m_Text; }
            set
            {
                var newText = value ?? string.Empty;
                if (m_Text == newText)
                    return;
                m_Text = newText;
                SetVerticesDirty();
                // Once laid out, the layout follows the text, so readers of textInfo see the new one.
                if (m_LayoutDone)
                    ForceMeshUpdate();
                TMPro_EventManager.TEXT_CHANGED_EVENT.Raise(this);
            }
        }

        /// <summary>The alpha of color.</summary>
        public float alpha
        {
            get { return color.a; }
            set
            {
                var c = color;
                c.a = value;
                color = c;
            }
        }

        public int maxVisibleCharacters
        {
            get { return m_MaxVisibleCharacters; }
            set
            {
                if (m_MaxVisibleCharacters == value)
                    return;
                m_MaxVisibleCharacters = value;
                SetVerticesDirty();
            }
        }

        /// <summary>The layout filled by ForceMeshUpdate; always the same object.</summary>
        public TMP_TextInfo textInfo
        {
            get { return m_TextInfo; }
        }

        /// <summary>
        /// Lays the text out now: one character entry per char, all on one line, and one mesh
        /// holding four vertices (bottom left, top left, top right, bottom right) per visible
        /// (non-whitespace) character.
        /// </summary>
        public virtual void ForceMeshUpdate()
        {
            m_LayoutDone = true;
            var info = m_TextInfo;
            var s = m_Text;
            int count = s.Length;

            if (info.characterInfo == null || info.characterInfo.Length != count)
                info.characterInfo = new TMP_CharacterInfo[count];

            int visible = 0;
            for (int i = 0; i < count; i++)
            {
                if (!char.IsWhiteSpace(s[i]))
                    visible++;
            }

            var vertices = new Vector3[visible * 4];
            int vertexIndex = 0;
            for (int i = 0; i < count; i++)
            {
                float x0 = i * CharWidth;
                float x1 = x0 + CharWidth;
                bool isVisible = !char.IsWhiteSpace(s[i]);
                info.characterInfo[i] = new TMP_CharacterInfo
                {
                    isVisible = isVisible,
                    materialReferenceIndex = 0,
                    vertexIndex = vertexIndex,
                    bottomLeft = new Vector3(x0, 0f, 0f),
                    topRight = new Vector3(x1, LineHeight, 0f)
                };
                if (isVisible)
                {
                    vertices[vertexIndex + 0] = new Vector3(x0, 0f, 0f);
                    vertices[vertexIndex + 1] = new Vector3(x0, LineHeight, 0f);
                    vertices[vertexIndex + 2] = new Vector3(x1, LineHeight, 0f);
                    vertices[vertexIndex + 3] = new Vector3(x1, 0f, 0f);
                    vertexIndex += 4;
                }
            }
            info.characterCount = count;

            if (info.lineInfo == null || info.lineInfo.Length != 1)
                info.lineInfo = new TMP_LineInfo[1];
            info.lineCount = count > 0 ? 1 : 0;
            info.lineInfo[0] = new TMP_LineInfo
            {
                firstCharacterIndex = 0,
                lastCharacterIndex = count > 0 ? count - 1 : 0
            };

            if (info.meshInfo == null || info.meshInfo.Length != 1)
                info.meshInfo = new TMP_MeshInfo[1];
            var mesh = info.meshInfo[0].mesh;
            if (mesh == null)
                mesh = new Mesh();
            mesh.vertices = (Vector3[])vertices.Clone();
            info.meshInfo[0].mesh = mesh;
            info.meshInfo[0].vertices = vertices;
        }

        /// <summary>Takes the mesh as the one drawn for the given mesh index.</summary>
        public virtual void UpdateGeometry(Mesh mesh, int index)
        {
            if (m_TextInfo.meshInfo != null && index >= 0 && index < m_TextInfo.meshInfo.Length)
                m_TextInfo.meshInfo[index].mesh = mesh;
        }
    }
}
