/*
 * Switches a text colour and a background sprite or colour between a normal and a highlighted
 * state. The state is either set from outside through Highlighted or, with Autohighlight, follows
 * the pointer entering and leaving and the interactable flag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

namespace StreamGame.Gui.Util
{
    public class Highlighter : SimpleInteractable
    {
        public TMP_Text Text;
        public Sprite NormalBackground;
        public Sprite HighlightedBackground;
        public Image Background;
        public bool ChangeBackgroundColor;
        public Color NormalTextColor = Color.white;
        public Color HighlightedTextColor = Color.white;
        public Color NormalBackgroundColor = Color.white;
        public Color HighlightedBackgroundColor = Color.white;
        public bool Autohighlight;

        private bool _highlighted;

        public bool Highlighted
        {
            get { return _highlighted; }
            // The visuals are reapplied on every set, even when the value is unchanged.
            set
            {
                _highlighted = value;
                UpdateBackground();
                UpdateText();
            }
        }

        protected override void HandlePointerEnter(PointerEventData eventData)
        {
            if (Autohighlight)
            {
                Highlighted = true;
            }
        }

        protected override void HandlePointerExit(PointerEventData eventData)
        {
            if (Autohighlight)
            {
                Highlighted = false;
            }
        }

        protected override void OnInteractableChanged()
        {
            if (!Autohighlight)
            {
                return;
            }
            // Becoming non-interactable removes the highlight; becoming interactable restores it
            // only if the pointer is over the element.
            Highlighted = Interactable && MouseOver;
        }

        private void OnEnable()
        {
            if (Autohighlight)
            {
                // Resyncs with the pointer after the object is re-enabled.
                Highlighted = MouseOver;
            }
        }

        private void UpdateText()
        {
            // Text and Background are optional, and a missing one is skipped.
            if (Text == null)
            {
                return;
            }
            Text.color = Highlighted ? HighlightedTextColor : NormalTextColor;
        }

        private void UpdateBackground()
        {
            if (Background == null)
            {
                return;
            }
            // ChangeBackgroundColor chooses between tinting the current sprite and swapping
            // sprites; only one of the two is applied.
            if (ChangeBackgroundColor)
            {
                Background.color =  Highlighted ? HighlightedBackgroundColor : NormalBackgroundColor;
            }
            else
            {
                Background.sprite = Highlighted ? HighlightedBackground : NormalBackground;
            }
        }
    }
}
