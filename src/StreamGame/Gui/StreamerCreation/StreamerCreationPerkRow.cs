/*
 * A toggle row for one perk on the creation screen: switching it on adds the perk to the level-up
 * helper as a temporary perk, and switching it off removes it. When the helper discards the
 * level-up, the row resets its toggle to off without calling back into the helper.
 */
using StreamGame.Base;
using StreamGame.Gui.Util;
using StreamGame.Perks;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using LocalizedText = StreamGame.Localization.LocalizedText;

namespace StreamGame.Gui.StreamerCreation
{
    public class StreamerCreationPerkRow : MonoBehaviour
    {
        public Toggle SelectPerkToggle;
        public LocalizedText PerkNameText;

        private Perk _perk;
        private StreamerLevelUpHelper _levelUpHelper;

        /// <summary>
        /// True only while the row changes its own toggle, so the change is not sent to the helper.
        /// </summary>
        private bool _suppressEvent;

        [PostInject]
        void OnCreate(StreamerLevelUpHelper levelUpHelper, Perk perk)
        {
            this._perk = perk;
            this._levelUpHelper = levelUpHelper;

            this.PerkNameText.SetTextId(this._perk.Name);

            this._levelUpHelper.LevelUpDiscarded += this.OnLevelUpDiscarded;
            this.SelectPerkToggle.onValueChanged.AddListener(this.OnSelectPerkToggleValueChanged);

            HintSource hintSource = this.GetComponent<HintSource>();

            if (hintSource != null)
            {
                // The hint uses the perk's description text id, while the label uses its name.
                hintSource.HintId = perk.Text;
            }
        }
        void OnDestroy()
        {
            this._levelUpHelper.LevelUpDiscarded -= this.OnLevelUpDiscarded;
            this.SelectPerkToggle.onValueChanged.RemoveListener(this.OnSelectPerkToggleValueChanged);
        }

        private void OnSelectPerkToggleValueChanged(bool value)
        {
            if (this._suppressEvent)
            {
                return;
            }
            if (value)
            {
                this._levelUpHelper.AddTemporaryPerk(this._perk);
            }
            else
            {
                // This also runs when the shared group switches this toggle off because another
                // perk was chosen.
                this._levelUpHelper.RemoveTemporaryPerk(this._perk);
            }
        }

        private void OnLevelUpDiscarded()
        {
            this._suppressEvent = true;
            // Setting isOn raises onValueChanged at once; the flag keeps that call from removing a
            // perk from a level-up that is already discarded.
            this.SelectPerkToggle.isOn = false;
            this._suppressEvent = false;
        }
    }
}
