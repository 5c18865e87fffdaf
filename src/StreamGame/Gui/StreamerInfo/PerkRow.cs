/*
 * A single row in a perk list, bound to one injected perk. It shows the perk's localized name and
 * sets its hint id. When its optional toggle is switched, it adds or removes the perk as a
 * temporary pick on the level-up helper, recolours the name and shows or hides the highlight
 * background. The toggle stays usable while it is on or the streamer still has perk points, and
 * this is re-checked whenever the streamer's perk points change.
 */
using StreamGame.Base;
using StreamGame.Gui.Util;
using StreamGame.Localization;
using StreamGame.Perks;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace StreamGame.Gui.StreamerInfo
{
    public class PerkRow : MonoBehaviour
    {
        private StreamerLevelUpHelper _levelUpHelper;
        private Perk _perk;
        private Streamer _streamer;

        public LocalizedText PerkNameText;
        public Toggle SelectPerkToggle;
        public Color SelectedTextColor;
        public Color DefaultTextColor;
        public Image HighlightedBackgroundImage;

        [PostInject]
        private void OnCreate(StreamerLevelUpHelper levelUpHelper, Streamer streamer, Perk perk)
        {
            _levelUpHelper = levelUpHelper;
            _perk = perk;
            _streamer = streamer;
            
            PerkNameText.SetTextId(_perk.Name);
            PerkNameText.TextColor = DefaultTextColor;
            
            // Called once directly so the toggle state is right before the first PerkPointsChanged
            // event.
            OnPerkPointsChanged();
            _streamer.PerkPointsChanged += OnPerkPointsChanged;
            // The toggle is optional; a row without it only displays the perk.
            if (SelectPerkToggle != null)
            {
                SelectPerkToggle.onValueChanged.AddListener(OnSelectPerkToggleValueChanged);
            }

            // The HintSource is optional too; when present, its hint id is the perk's Text.
            var hintSource = GetComponent<HintSource>();
            if (hintSource != null)
            {
                hintSource.HintId = perk.Text;
            }
        }

        private void OnDestroy()
        {
            // The streamer's event keeps a reference to this row until the handler is removed
            // here.
            _streamer.PerkPointsChanged -= OnPerkPointsChanged;
            if (SelectPerkToggle != null)
            {
                SelectPerkToggle.onValueChanged.RemoveListener(OnSelectPerkToggleValueChanged);
            }
        }

        private void OnPerkPointsChanged()
        {
            if (SelectPerkToggle != null)
            {
                // A ticked row stays clickable even at zero points, so the pick can be undone. For
                // example, with 0 points an unticked row is locked, and with 1 point every
                // unticked row is enabled.
                SelectPerkToggle.interactable = SelectPerkToggle.isOn || _streamer.PerkPoints > 0;
            }
        }

        private void OnSelectPerkToggleValueChanged(bool value)
        {
            if (value)
            {
                PerkNameText.TextColor = SelectedTextColor;
                HighlightedBackgroundImage.enabled = true;
                _levelUpHelper.AddTemporaryPerk(_perk);
            }
            else
            {
                PerkNameText.TextColor = DefaultTextColor;
                HighlightedBackgroundImage.enabled = false;
                _levelUpHelper.RemoveTemporaryPerk(_perk);
            }
        }
    }
}
