/*
 * On pointer enter, writes this element's hint id into a shared hint text; nothing here clears it
 * when the pointer leaves.
 */
using StreamGame.Localization;
using UnityEngine;
using UnityEngine.EventSystems;

namespace StreamGame.Gui.Util
{
    public class HintSource : SimpleInteractable
    {
        public string HintId;
        public LocalizedText DestinationHintText;

        private void Awake()
        {
            if (string.IsNullOrEmpty(HintId))
            {
                // A missing id becomes a placeholder built from the object's name, so an unset
                // hint is noticeable.
                HintId = gameObject.name + " hint missing!";
            }
        }

        protected override void HandlePointerEnter(PointerEventData eventData)
        {
            if (DestinationHintText != null)
            {
                DestinationHintText.SetTextId(HintId);
            }
        }
    }
}
