using System.Collections;
using UnityEngine;

namespace TMPro.Examples
{
    /// <summary>
    /// Every 0.1 s, scales each visible character by a random 0.95 to 1.05 about its own middle,
    /// then tilts its whole line by a random angle of up to 0.25 degrees either way.
    /// </summary>
    public class VertexShakeB : MonoBehaviour
    {
        private TMP_Text m_TextComponent;
        private bool hasTextChanged;
        
        public float AngleMultiplier = 1.0f;
        public float SpeedMultiplier =  1.0f;
        public float CurveScale = 1.0f;

        void Awake()
        {
            // Needs a TMP_Text on the same GameObject; without one this stays null and the
            // coroutine throws on its first line.
            m_TextComponent = GetComponent<TMP_Text>();
        }

        void OnEnable()
        {
            // The event is raised for every TMP text in the scene, so the handler filters for this
            // component.
            TMPro_EventManager.TEXT_CHANGED_EVENT.Add(ON_TEXT_CHANGED);
        }

        void OnDisable()
        {
            // Unsubscribe here to match OnEnable, so a disabled or destroyed object gets no
            // callbacks.
            TMPro_EventManager.TEXT_CHANGED_EVENT.Remove(ON_TEXT_CHANGED);
        }

        void Start()
        {
            // Start runs once, so if the GameObject is deactivated and then reactivated, the
            // coroutine is not started again.
            StartCoroutine(AnimateVertexColors());
        }


        void ON_TEXT_CHANGED(Object obj)
        {
            // Only changes to this component's text mark the vertex copies for reallocation.
            if (obj == m_TextComponent)
                hasTextChanged = true;
        }

        // Method containing main Coroutine body A.K.A the Coroutine method
        IEnumerator AnimateVertexColors()
        {
            // Force a layout so textInfo holds characters and meshes before the first pass.
            m_TextComponent.ForceMeshUpdate();
            TMP_TextInfo textInfo = m_TextComponent.textInfo;

            Vector3[][] copyOfVertices = new Vector3[0][];
            // Start as changed so the copy buffers are allocated on the first pass.
            hasTextChanged = true;

            while (true)
            {

                // Reallocate the vertex copies when the text has changed.
                if (hasTextChanged)
                {
                    // The outer array only grows, and the upload loop stops at meshInfo.Length, so
                    // leftover entries are never read.
                    if (copyOfVertices.Length < textInfo.meshInfo.Length)
                    {
                        copyOfVertices = new Vector3[textInfo.meshInfo.Length][];
                    }

                    // Each inner buffer must match its mesh's current vertex count, or indexing by
                    // vertexIndex can go out of range.
                    for (int i = 0; i < textInfo.meshInfo.Length; i++)
                    {
                        int length = textInfo.meshInfo[i].vertices.Length;
                        copyOfVertices[i] = new Vector3[length];
                    }

                    hasTextChanged = false;
                }

                int characterCount = textInfo.characterCount;

                // If No Characters then just yield and wait for some text to be added
                if (characterCount == 0)
                {
                    // With no characters, poll four times a second instead of every tick.
                    yield return new WaitForSeconds(0.25f);
                    continue;
                }

                int lineCount = textInfo.lineCount;

                // Iterate through each line of the entire text body
                for (int i = 0; i < lineCount; i++)
                {
                    int firstCharacterOfLine = textInfo.lineInfo[i].firstCharacterIndex;
                    int lastCharacterOfLine = textInfo.lineInfo[i].lastCharacterIndex;

                    // Get the rotation center of the line based on the bottom left and top right corner of the line.
                    Vector3 center = (textInfo.characterInfo[firstCharacterOfLine].bottomLeft + textInfo.characterInfo[lastCharacterOfLine].topRight) / 2;
                    // One angle per line per tick, so every character on a line tilts together
                    // about that line's center.
                    Quaternion rotation = Quaternion.Euler(0, 0, Random.Range(-0.25f, 0.25f));

                    // Iterate through each character of the line.
                    for (int c = firstCharacterOfLine; c <= lastCharacterOfLine; c++)
                    {
                        // Skip characters that are not visible
                        if (!textInfo.characterInfo[c].isVisible) continue;

                        // Get the index of the material / sub text object used by this character.
                        int materialIndex = textInfo.characterInfo[c].materialReferenceIndex;

                        // Get the index of the first vertex of this character.
                        int vertexIndex = textInfo.characterInfo[c].vertexIndex;

                        // Get a reference to this vertices.
                        Vector3[] vertices = textInfo.meshInfo[materialIndex].vertices;

                        // Determine the center point of each character.
                        Vector3 charMidBasline = (vertices[vertexIndex + 0] + vertices[vertexIndex + 2]) / 2;

                        // Need to translate all 4 vertices of the character to aligned with the middle of the character / baseline.
                        // This is needed so the matrix TRS is applied at the origin for each character.
                        copyOfVertices[materialIndex][vertexIndex + 0] = vertices[vertexIndex + 0] - charMidBasline;
                        copyOfVertices[materialIndex][vertexIndex + 1] = vertices[vertexIndex + 1] - charMidBasline;
                        copyOfVertices[materialIndex][vertexIndex + 2] = vertices[vertexIndex + 2] - charMidBasline;
                        copyOfVertices[materialIndex][vertexIndex + 3] = vertices[vertexIndex + 3] - charMidBasline;

                        // Each character gets its own scale, drawn again every tick.
                        float zoomFactor = Random.Range(0.95f, 1.05f);
                        Matrix4x4 matrix = Matrix4x4.TRS(Vector3.one, Quaternion.identity, Vector3.one * zoomFactor);
                        copyOfVertices[materialIndex][vertexIndex + 0] = matrix.MultiplyPoint3x4(copyOfVertices[materialIndex][vertexIndex + 0]);
                        copyOfVertices[materialIndex][vertexIndex + 1] = matrix.MultiplyPoint3x4(copyOfVertices[materialIndex][vertexIndex + 1]);
                        copyOfVertices[materialIndex][vertexIndex + 2] = matrix.MultiplyPoint3x4(copyOfVertices[materialIndex][vertexIndex + 2]);
                        copyOfVertices[materialIndex][vertexIndex + 3] = matrix.MultiplyPoint3x4(copyOfVertices[materialIndex][vertexIndex + 3]);

                        // Restore the character's position before rotating, so scaling happens
                        // about the character and rotation about the line.
                        copyOfVertices[materialIndex][vertexIndex + 0] += charMidBasline;
                        copyOfVertices[materialIndex][vertexIndex + 1] += charMidBasline;
                        copyOfVertices[materialIndex][vertexIndex + 2] += charMidBasline;
                        copyOfVertices[materialIndex][vertexIndex + 3] += charMidBasline;

                        // Move relative to the line center so the shared rotation pivots there.
                        copyOfVertices[materialIndex][vertexIndex + 0] -= center;
                        copyOfVertices[materialIndex][vertexIndex + 1] -= center;
                        copyOfVertices[materialIndex][vertexIndex + 2] -= center;
                        copyOfVertices[materialIndex][vertexIndex + 3] -= center;

                        matrix = Matrix4x4.TRS(Vector3.one, rotation, Vector3.one);
                        copyOfVertices[materialIndex][vertexIndex + 0] = matrix.MultiplyPoint3x4(copyOfVertices[materialIndex][vertexIndex + 0]);
                        copyOfVertices[materialIndex][vertexIndex + 1] = matrix.MultiplyPoint3x4(copyOfVertices[materialIndex][vertexIndex + 1]);
                        copyOfVertices[materialIndex][vertexIndex + 2] = matrix.MultiplyPoint3x4(copyOfVertices[materialIndex][vertexIndex + 2]);
                        copyOfVertices[materialIndex][vertexIndex + 3] = matrix.MultiplyPoint3x4(copyOfVertices[materialIndex][vertexIndex + 3]);

                        copyOfVertices[materialIndex][vertexIndex + 0] += center;
                        copyOfVertices[materialIndex][vertexIndex + 1] += center;
                        copyOfVertices[materialIndex][vertexIndex + 2] += center;
                        copyOfVertices[materialIndex][vertexIndex + 3] += center;

                    }
                }

                // Upload the changed vertices to the Mesh.
                for (int i = 0; i < textInfo.meshInfo.Length; i++)
                {
                    // Only the copy is uploaded and textInfo vertices are left as laid out, so
                    // each tick starts from the original positions and the jitter never builds up.
                    textInfo.meshInfo[i].mesh.vertices = copyOfVertices[i];
                    m_TextComponent.UpdateGeometry(textInfo.meshInfo[i].mesh, i);
                }

                // Roughly ten updates per second.
                yield return new WaitForSeconds(0.1f);
            }
        }

    }
}
