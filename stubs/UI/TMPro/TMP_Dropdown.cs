// Stand-in for part of TextMeshPro: TMP_Dropdown, a choice among a list of options.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Dropdown : Selectable
    {
        public class OptionData
        {
            public OptionData()
            {
            }

            public OptionData(string text)
            {
                this.text = text;
            }

            public string text { get; set; }
        }

        public class DropdownEvent : UnityEvent<int>
        {
        }

        private List<OptionData> m_Options = new List<OptionData>();
        private int m_Value;
        private DropdownEvent m_OnValueChanged = new DropdownEvent();

        /// <summary>The text that shows the chosen option, filled by RefreshShownValue.</summary>
        public TMP_Text captionText;

        public List<OptionData> options
        {
            get { return m_Options; }
            set { m_Options = value ?? new List<OptionData>(); }
        }

        public DropdownEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        /// <summary>
        /// Index of the chosen option, kept within the options; a change shows the option and
        /// raises onValueChanged.
        /// </summary>
        public int value
        {
            get { return m_Value; }
            set
            {
                int clamped = value;
                if (clamped > m_Options.Count - 1)
                    clamped = m_Options.Count - 1;
                if (clamped < 0)
                    clamped = 0;
                if (clamped == m_Value)
                    return;
                m_Value = clamped;
                RefreshShownValue();
                m_OnValueChanged.Invoke(m_Value);
            }
        }

        /// <summary>Shows the chosen option's text in captionText.</summary>
        public void RefreshShownValue()
        {
            if (captionText == null)
                return;
            if (m_Value >= 0 && m_Value < m_Options.Count && m_Options[m_Value] != null)
                captionText.text = m_Options[m_Value].text;
            else
                captionText.text = string.Empty;
        }
    }
}
