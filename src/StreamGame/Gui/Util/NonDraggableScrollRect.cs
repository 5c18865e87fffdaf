/*
 * A ScrollRect whose drag handlers do nothing, so pointer drags never scroll it, while inherited
 * handlers such as OnScroll are kept.
 */
using UnityEngine.EventSystems;

namespace StreamGame.Gui.Util
{
    public class NonDraggableScrollRect : UnityEngine.UI.ScrollRect
    {
        public override void OnBeginDrag(PointerEventData eventData)
        {
        }

        public override void OnDrag(PointerEventData eventData)
        {
        }

        public override void OnEndDrag(PointerEventData eventData)
        {
        }
    }
}
