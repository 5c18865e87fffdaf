// Stand-in for part of Unity's EventSystems: the EventSystem, which keeps the selected UI element.
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        private static EventSystem s_Current;

        private Selectable m_Selected;
        private bool m_SelectionGuard;

        /// <summary>
        /// The scene's event system, created on its own GameObject the first time it is asked for
        /// (and again if that one was destroyed).
        /// </summary>
        public static EventSystem current
        {
            get
            {
                if (s_Current == null)
                {
                    var found = new GameObject("EventSystem").AddComponent<EventSystem>();
                    if (s_Current == null)
                        s_Current = found;
                }
                return s_Current;
            }
        }

        protected override void Awake()
        {
            base.Awake();
            if (s_Current == null)
                s_Current = this;
        }

        /// <summary>There is no pointer in the stand-in, so it is never over a UI object.</summary>
        public bool IsPointerOverGameObject()
        {
            return false;
        }

        /// <summary>
        /// Makes the selectable the selected one: the previous one gets OnDeselect, the new one
        /// OnSelect. A selection asked for from inside those callbacks is ignored.
        /// </summary>
        internal void SetSelected(Selectable selectable)
        {
            if (m_SelectionGuard)
                return;
            if (ReferenceEquals(m_Selected, selectable))
                return;

            m_SelectionGuard = true;
            try
            {
                var previous = m_Selected;
                m_Selected = selectable;
                if (previous != null)
                    previous.OnDeselect(new BaseEventData(this));
                if (selectable != null)
                    selectable.OnSelect(new BaseEventData(this));
            }
            finally
            {
                m_SelectionGuard = false;
            }
        }

        /// <summary>Each frame the selected element gets OnUpdateSelected.</summary>
        protected virtual void Update()
        {
            if (m_Selected == null)
                return;
            var handler = m_Selected as IUpdateSelectedHandler;
            if (handler != null)
                handler.OnUpdateSelected(new BaseEventData(this));
        }
    }
}
