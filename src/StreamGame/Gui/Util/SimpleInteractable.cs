/*
 * Base for UI elements that take pointer and drag events from the event system and pass each one
 * to an overridable handler only while the element is interactable. Interactability combines a
 * flag set from code with a flag taken from the CanvasGroups above the object. When either of
 * these underlying flags changes, OnInteractableChanged runs. MouseOver tracks whether the pointer
 * is over the object whether or not it is interactable.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace StreamGame.Gui.Util
{
    public abstract class SimpleInteractable : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler,
        IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IBeginDragHandler, IDragHandler, IEndDragHandler,
        IDropHandler
    {
        /// <summary>
        /// Updated on enter and exit before the interactable check, so it stays accurate while the
        /// element is not interactable.
        /// </summary>
        public bool MouseOver { get; private set; }


        private bool _interactableSelf = true;

        public bool InteractableSelf
        {
            get => _interactableSelf;
            set
            {
                if (_interactableSelf == value)
                {
                    return;
                }

                _interactableSelf = value;
                OnInteractableChanged();
            }
        }

        private bool _canvasGroupInteractable = true;

        /// <summary>
        /// Both flags must be true; turning off either one blocks every handler below.
        /// </summary>
        public bool Interactable => InteractableSelf && _canvasGroupInteractable;

        protected virtual void HandlePointerEnter(PointerEventData eventData)
        {
        }

        protected virtual void HandlePointerExit(PointerEventData eventData)
        {
        }

        protected virtual void HandlePointerClick(PointerEventData eventData)
        {
        }

        protected virtual void HandlePointerUp(PointerEventData eventData)
        {
        }

        protected virtual void HandlePointerDown(PointerEventData eventData)
        {
        }

        protected virtual void HandleBeginDrag(PointerEventData eventData)
        {
        }

        protected virtual void HandleDrag(PointerEventData eventData)
        {
        }

        protected virtual void HandleEndDrag(PointerEventData eventData)
        {
        }

        protected virtual void HandleDrop(PointerEventData eventData)
        {
        }

        /// <summary>
        /// Runs whenever either underlying flag actually changes, even if the combined Interactable
        /// value stays the same. Overrides should read Interactable rather than assume it flipped.
        /// </summary>
        protected virtual void OnInteractableChanged()
        {
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            MouseOver = true;
            if (Interactable)
            {
                HandlePointerEnter(eventData);
            }
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            MouseOver = false;
            if (Interactable)
            {
                HandlePointerExit(eventData);
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (Interactable)
            {
                HandlePointerClick(eventData);
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (Interactable)
            {
                HandlePointerDown(eventData);
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (Interactable)
            {
                HandlePointerUp(eventData);
            }
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            if (Interactable)
            {
                HandleBeginDrag(eventData);
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (Interactable)
            {
                HandleDrag(eventData);
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (Interactable)
            {
                HandleEndDrag(eventData);
            }
        }

        public void OnDrop(PointerEventData eventData)
        {
            if (Interactable)
            {
                HandleDrop(eventData);
            }
        }

        private bool CanvasGroupInteractable
        {
            get => _canvasGroupInteractable;
            set
            {
                if (_canvasGroupInteractable == value)
                {
                    return;
                }

                _canvasGroupInteractable = value;
                OnInteractableChanged();
            }
        }

        /// <summary>
        /// Reads the CanvasGroup state once at start. Until then, the group flag keeps its default
        /// of true.
        /// </summary>
        protected virtual void Start()
        {
            OnCanvasGroupChanged();
        }

        /// <summary>
        /// Clears the hover state, so a disabled object does not keep reporting the pointer over
        /// it.
        /// </summary>
        private void OnDisable()
        {
            MouseOver = false;
        }

        /// <summary>
        /// Walks from this object up to the root. The first CanvasGroup that ignores parent groups
        /// or is not interactable decides the result. Groups that are interactable and do not
        /// ignore parents are passed over. With no deciding group, interaction is allowed.
        /// </summary>
        private void OnCanvasGroupChanged()
        {
            var groupAllowInteraction = true;
            var t = transform;
            while (t != null)
            {
                var group = t.GetComponent<CanvasGroup>();
                if (group != null)
                {
                    // Example: a child group that is interactable and ignores parents, under a
                    // parent group that is not interactable, stops the walk at the child and gives
                    // true.
                    if (group.ignoreParentGroups || !group.interactable)
                    {
                        groupAllowInteraction = group.interactable;
                        break;
                    }
                }

                t = t.parent;
            }

            CanvasGroupInteractable = groupAllowInteraction;
        }
    }
}
