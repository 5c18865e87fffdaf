// Stand-in for part of Unity's UI: Toggle, an on/off control that may belong to a ToggleGroup.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Toggle : Selectable, IPointerClickHandler
    {
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        private bool m_IsOn;
        private ToggleGroup m_Group;

        public ToggleEvent onValueChanged = new ToggleEvent();

        /// <summary>
        /// Setting a new value raises onValueChanged; switching on a toggle of a group first
        /// switches the group's other toggles off. While the toggle and its group are active and
        /// enabled, the group's last toggle on stays on unless the group allows switching off.
        /// </summary>
        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value)
                    return;
                if (!value && m_Group != null && IsActiveAndEnabled(this) && IsActiveAndEnabled(m_Group) && !m_Group.MaySwitchOff(this))
                    return;
                m_IsOn = value;
                if (m_IsOn && m_Group != null)
                    m_Group.NotifyToggleOn(this);
                onValueChanged.Invoke(m_IsOn);
            }
        }

        /// <summary>Joining a group while on switches the group's other toggles off.</summary>
        public ToggleGroup group
        {
            get { return m_Group; }
            set
            {
                if (ReferenceEquals(m_Group, value))
                    return;
                if (m_Group != null)
                    m_Group.UnregisterToggle(this);
                m_Group = value;
                if (m_Group != null)
                {
                    m_Group.RegisterToggle(this);
                    if (m_IsOn)
                        m_Group.NotifyToggleOn(this);
                }
            }
        }

        /// <summary>A copied toggle joins its group when enabled.</summary>
        private void OnEnable()
        {
            if (m_Group != null)
                m_Group.RegisterToggle(this);
        }

        /// <summary>A left click on an active, enabled and interactable toggle flips it.</summary>
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
                return;
            if (!IsActiveAndEnabled(this) || !IsInteractable())
                return;
            isOn = !isOn;
        }

        private static bool IsActiveAndEnabled(Behaviour behaviour)
        {
            return behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }
    }
}
