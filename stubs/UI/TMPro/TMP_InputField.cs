// Stand-in for part of TextMeshPro: TMP_InputField, an editable single-line text.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_InputField : Selectable, IUpdateSelectedHandler
    {
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        protected enum EditState
        {
            Continue,
            Finish
        }

        private string m_Text = string.Empty;
        private bool m_AllowInput;
        private OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        private readonly Event m_KeyEvent = new Event();

        /// <summary>The text that shows the field's contents, filled by UpdateLabel.</summary>
        public TMP_Text textComponent;

        /// <summary>A change updates the label and raises onValueChanged.</summary>
        public string text
        {
            get { return m_Text; }
            set
            {
                var newText = value ?? string.Empty;
                if (m_Text == newText)
                    return;
                m_Text = newText;
                UpdateLabel();
                m_OnValueChanged.Invoke(m_Text);
            }
        }

        public OnChangeEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        /// <summary>True while the field is selected and takes key presses.</summary>
        public bool isFocused
        {
            get { return m_AllowInput; }
        }

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);
            m_AllowInput = true;
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            m_AllowInput = false;
            base.OnDeselect(eventData);
        }

        /// <summary>While focused, applies the queued key presses, then shows the text.</summary>
        public virtual void OnUpdateSelected(BaseEventData eventData)
        {
            if (!isFocused)
                return;

            bool updateLabel = false;
            while (Event.PopEvent(m_KeyEvent))
            {
                if (m_KeyEvent.rawType == EventType.KeyDown)
                {
                    updateLabel = true;
                    if (KeyPressed(m_KeyEvent) == EditState.Finish)
                    {
                        m_AllowInput = false;
                        break;
                    }
                }
            }
            if (updateLabel)
                UpdateLabel();

            eventData.Use();
        }

        /// <summary>
        /// Applies one key press. The stand-in's events carry no key or character, so a key
        /// press changes nothing and editing goes on.
        /// </summary>
        protected EditState KeyPressed(Event evt)
        {
            return EditState.Continue;
        }

        /// <summary>Shows the current text in textComponent.</summary>
        protected void UpdateLabel()
        {
            if (textComponent != null)
                textComponent.text = m_Text;
        }
    }
}
