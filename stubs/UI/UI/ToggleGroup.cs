// Stand-in for part of Unity's UI: ToggleGroup, which keeps at most one of its toggles on, and
// unless allowSwitchOff is set, does not let its last toggle on be switched off.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ToggleGroup : UIBehaviour
    {
        private readonly List<Toggle> m_Toggles = new List<Toggle>();

        public bool allowSwitchOff;

        internal void RegisterToggle(Toggle toggle)
        {
            if (!m_Toggles.Contains(toggle))
                m_Toggles.Add(toggle);
        }

        internal void UnregisterToggle(Toggle toggle)
        {
            m_Toggles.Remove(toggle);
        }

        /// <summary>Whether the toggle may be switched off: the group allows it, or another toggle is on.</summary>
        internal bool MaySwitchOff(Toggle toggle)
        {
            return allowSwitchOff || m_Toggles.Exists(t => t != null && !ReferenceEquals(t, toggle) && t.isOn);
        }

        /// <summary>Switches off every other toggle of the group (each raising its own event).</summary>
        internal void NotifyToggleOn(Toggle toggle)
        {
            m_Toggles.RemoveAll(t => t == null);
            foreach (var other in m_Toggles.ToArray())
            {
                if (!ReferenceEquals(other, toggle))
                    other.isOn = false;
            }
        }
    }
}
