// Stand-in for part of Unity's UI: Text, a Graphic showing a string.
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        private string m_Text = string.Empty;
        private int m_FontSize = 14;

        public virtual string text
        {
            get { return m_Text; }
            set
            {
                var newText = value ?? string.Empty;
                if (m_Text == newText)
                    return;
                m_Text = newText;
                // Unity's setter also calls SetLayoutDirty; this stub marks only vertices dirty.
                SetVerticesDirty();
            }
        }

        public int fontSize
        {
            get { return m_FontSize; }
            set
            {
                if (m_FontSize == value)
                    return;
                m_FontSize = value;
                SetVerticesDirty();
            }
        }
    }
}
