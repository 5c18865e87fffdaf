/*
 * Base for clickable room objects. Unity's OnMouseDown, which needs the collider, calls
 * HandleMouseDown only while Interactable is true and the pointer is not over a UI element.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace StreamGame.Gui.StreamerRoom.Room
{
    [RequireComponent(typeof(Collider2D))]
    public class RoomInteractable : MonoBehaviour
    {
        public bool Interactable { get; set; }

        protected virtual void HandleMouseDown()
        {
        }

        private void Awake()
        {
            Interactable = true;
        }

        private void OnMouseDown()
        {
            if (!Interactable || EventSystem.current.IsPointerOverGameObject()) return;

            HandleMouseDown();
        }
    }
}
