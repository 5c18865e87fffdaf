/*
 * Shifts its own RectTransform by Offset while it is interactable and the left mouse button is
 * held over it, and moves it back to the saved position otherwise. Every pointer, interactable and
 * enable change only re-evaluates that condition from the current state, so the handlers can run
 * in any order.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace StreamGame.Gui.Util
{
    public class ContentPusher : SimpleInteractable
    {
        public Vector2 Offset;
        public RectTransform Content;

        private bool _pushed;
        private Vector2 _positionBackup;

        protected override void HandlePointerEnter(PointerEventData eventData)
        {
            UpdatePushed();
        }

        protected override void HandlePointerExit(PointerEventData eventData)
        {
            UpdatePushed();
        }

        protected override void HandlePointerUp(PointerEventData eventData)
        {
            // Other mouse buttons neither push nor release.
            if (eventData.button != PointerEventData.InputButton.Left)
            {
                return;
            }

            UpdatePushed();
        }

        protected override void HandlePointerDown(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
            {
                return;
            }

            UpdatePushed();
        }

        protected override void OnInteractableChanged()
        {
            UpdatePushed();
        }

        private void OnEnable()
        {
            UpdatePushed();
        }

        private void OnDisable()
        {
            UpdatePushed();
        }

        private void UpdatePushed()
        {
            // Input.GetMouseButton(0) reads whether the left button is held right now, not which
            // event arrived.
            SetPushed(Interactable && MouseOver && Input.GetMouseButton(0));
        }

        private void SetPushed(bool value)
        {
            // Repeated calls with the same state return early, so the offset is never applied
            // twice.
            if (value == _pushed)
            {
                return;
            }

            var t = ((RectTransform) transform);
            _pushed = value;
            if (value)
            {
                // The position before the push is saved and later restored as is, instead of
                // subtracting Offset.
                _positionBackup = t.anchoredPosition;
                t.anchoredPosition += Offset;
            }
            else
            {
                t.anchoredPosition = _positionBackup;
            }
        }
    }
}
