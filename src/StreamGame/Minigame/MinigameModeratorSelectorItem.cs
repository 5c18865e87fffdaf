/*
 * One entry in the selector panel, showing a moderator's name, damage, attack delay and optional
 * ability through localized texts and icons loaded from Resources. Clicking its button marks it
 * selected, which hides the button so the same moderator cannot be picked twice, then asks the
 * selector to place the moderator in the current slot. The selector clears Selected again when
 * that moderator is removed from its slot.
 */
using StreamGame.GameRules;
using StreamGame.Localization;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace StreamGame.Minigame
{
    /// <summary>
    /// Represents part of control panel for selecting minigame moderators
    /// </summary>
    public class MinigameModeratorSelectorItem : MonoBehaviour
    {
        private bool _selected;
        private MinigameModeratorSelector _selector;

        #region Serialized variables

        public Button SelectButton;

        public Image ModeratorIcon;

        public Image AbilityIcon;

        public LocalizedText NameText;

        public LocalizedText DamageText;

        public LocalizedText AttackSpeedText;

        public LocalizedText AbilityNameText;

        public LocalizedText AbilityDescriptionText;

        #endregion

        #region Zenject initialization

        [PostInject]
        void OnCreate(MinigameModerator moderator, MinigameModeratorSelector selector)
        {
            MinigameModerator = moderator;
            _selector = selector;

            // Text ids are built from the moderator id, so id "alpha" reads
            // "moderator_alpha_name"; an id missing from the tables only logs a warning and leaves
            // the text as it was.
            NameText.SetTextId("moderator_" + moderator.Id + "_name");
            DamageText.SetTextId("gui_minigame_window_moderator_damage", moderator.Damage);
            // The float delay is passed as is; the localized format string decides how it is
            // printed.
            AttackSpeedText.SetTextId("gui_minigame_window_moderator_attack_speed", moderator.AttackDelay);
            ModeratorIcon.sprite = Resources.Load<Sprite>("MinigameModerators/" + moderator.Image);

            // Without an ability, its name, description and icon are hidden instead of filled.
            if(moderator.Ability != null)
            {
                AbilityNameText.SetTextId("moderator_" + moderator.Id + "_ability_name");
                AbilityDescriptionText.SetTextId("moderator_" + moderator.Id + "_ability_text");
                AbilityIcon.sprite = Resources.Load<Sprite>("MinigameModerators/" + moderator.Ability.Image);
            }
            else
            {
                AbilityNameText.gameObject.SetActive(false);
                AbilityDescriptionText.gameObject.SetActive(false);
                AbilityIcon.gameObject.SetActive(false);
            }

            // Paired with the RemoveListener in OnDestroy.
            SelectButton.onClick.AddListener(OnSelectButtonClick);
        }

        #endregion

        #region Unity events

        void OnDestroy()
        {
            SelectButton.onClick.RemoveListener(OnSelectButtonClick);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Data model of minigame moderator 
        /// </summary>
        public MinigameModerator MinigameModerator { get; private set; }

        /// <summary>
        /// Displays information about is current moderator selected
        /// </summary>
        public bool Selected
        {
            get { return _selected; }
            set
            {
                if (_selected == value)
                {
                    return;
                }
                _selected = value;
                // The button is shown only while the moderator is not placed.
                SelectButton.gameObject.SetActive(!_selected);
            }
        }

        #endregion

        #region Logic

        void OnSelectButtonClick()
        {
            // Hidden before the selector runs, so the moderator is marked as used by the time it
            // is installed.
            Selected = true;
            _selector.SelectModerator(MinigameModerator);
        }

        #endregion
    }
}
