// Stand-in for part of Unity's UI: Selectable, the base of the interactive controls.
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour, ISelectHandler, IDeselectHandler
    {
        private bool m_Interactable = true;

        public bool interactable
        {
            get { return m_Interactable; }
            set { m_Interactable = value; }
        }

        /// <summary>
        /// Interactable when its own flag is set and no enclosing CanvasGroup forbids it (up to
        /// a group that ignores its parents).
        /// </summary>
        public virtual bool IsInteractable()
        {
            if (!m_Interactable)
                return false;
            for (var t = transform; t != null; t = t.parent)
            {
                var group = t.gameObject.FindComponent<CanvasGroup>();
                if (group != null)
                {
                    if (!group.interactable)
                        return false;
                    if (group.ignoreParentGroups)
                        break;
                }
            }
            return true;
        }

        /// <summary>Makes this the selected element of the current EventSystem.</summary>
        public virtual void Select()
        {
            EventSystem.current.SetSelected(this);
        }

        public virtual void OnSelect(BaseEventData eventData)
        {
        }

        public virtual void OnDeselect(BaseEventData eventData)
        {
        }
    }
}
