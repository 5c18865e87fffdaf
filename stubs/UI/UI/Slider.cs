// Stand-in for part of Unity's UI: Slider, a value kept within a range.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float>
        {
        }

        private float m_MinValue;
        private float m_MaxValue = 1f;
        private float m_Value;
        private SliderEvent m_OnValueChanged = new SliderEvent();

        public SliderEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        /// <summary>Changing the range clamps the value into it (raising onValueChanged if it moves).</summary>
        public float minValue
        {
            get { return m_MinValue; }
            set
            {
                if (m_MinValue == value)
                    return;
                m_MinValue = value;
                Set(m_Value);
            }
        }

        public float maxValue
        {
            get { return m_MaxValue; }
            set
            {
                if (m_MaxValue == value)
                    return;
                m_MaxValue = value;
                Set(m_Value);
            }
        }

        /// <summary>The value, clamped to minValue..maxValue; a change raises onValueChanged.</summary>
        public float value
        {
            get { return m_Value; }
            set { Set(value); }
        }

        private void Set(float input)
        {
            float clamped = input;
            if (clamped > m_MaxValue)
                clamped = m_MaxValue;
            if (clamped < m_MinValue)
                clamped = m_MinValue;
            if (m_Value == clamped)
                return;
            m_Value = clamped;
            m_OnValueChanged.Invoke(m_Value);
        }
    }
}
