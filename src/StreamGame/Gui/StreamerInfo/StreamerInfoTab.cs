/*
 * Builds and runs the streamer info tab. It shows rows for every stat and skill, rows for perks
 * already added, the name, the level and the experience, plus an Apply Level Up button driven by
 * the level-up helper. A PerkSelector is spawned hidden. Whenever the tab is enabled and
 * UpdatePerkRows reports perks to pick, the selector is shown and the whole window's CanvasGroup
 * is locked until its OK button, which appends the helper's temporary perks as rows. Rows are
 * tracked by perk id in _perkRows. On disable, the rows for the current temporary perks are
 * destroyed and the pending level-up is discarded.
 */
using System.Collections.Generic;
using StreamGame.Base;
using StreamGame.Gui.Util;
using StreamGame.Localization;
using StreamGame.Perks;
using StreamGame.Util;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace StreamGame.Gui.StreamerInfo
{
    public class StreamerInfoTab : MonoBehaviour
    {
        private PerkSelector _perkSelector;
        private StreamerLevelUpHelper _levelUpHelper;
        private IInstantiator _instantiator;
        private Streamer _streamer;
        /// <summary>
        /// Keyed by perk id. Dictionary.Add throws on a duplicate key, so the same perk id must not
        /// get two rows.
        /// </summary>
        private Dictionary<string, GameObject> _perkRows;
        /// <summary>
        /// The CanvasGroup of the whole window, passed in by StreamerInfoWindow. It blocks the
        /// window while the perk selector is open.
        /// </summary>
        private CanvasGroup _windowCanvasGroup;
        
        public GameObject StreamerInfoWindowPerkRowPrefab;
        public GameObject StatSkillRowPrefab;
        public GameObject PerkSelectorPrefab;
        public RectTransform StatsContainer;
        public RectTransform SkillsContainer;
        public RectTransform PerksContainer;
        public Button ApplyLevelUpButton;
        public LocalizedText LevelText;
        public LocalizedText ExperienceText;
        public LocalizedText HintText;
        public LocalizedText AddressBarText;
        public TMP_Text NameText;

        [PostInject]
        private void OnCreate(IInstantiator instantiator, StreamerLevelUpHelper levelUpHelper, PerkManager perkManager,
            Streamer streamer, CanvasGroup windowCanvasGroup)
        {
            _instantiator = instantiator;
            _levelUpHelper = levelUpHelper;
            _streamer = streamer;
            _windowCanvasGroup = windowCanvasGroup;
            _perkRows = new Dictionary<string, GameObject>();

            foreach (var stat in EnumHelper<Stat>.All)
            {
                // The same prefab serves stats and skills; each row gets its stat or skill as the
                // injection argument.
                var row = instantiator.InstantiatePrefab(true, StatSkillRowPrefab, new object[] { stat });
                row.transform.SetParent(StatsContainer, false);
            }

            foreach (var skill in EnumHelper<Skill>.All)
            {
                var row = instantiator.InstantiatePrefab(true, StatSkillRowPrefab, new object[] { skill });
                row.transform.SetParent(SkillsContainer, false);
            }

            // Without includeInactive, only active hint sources are found, and only those present
            // now. Perk rows are wired separately in AddPerkRow.
            foreach (var source in GetComponentsInChildren<HintSource>())
            {
                source.DestinationHintText = HintText;
            }

            foreach (var perk in perkManager.AddedPerks)
            {
                AddPerkRow(perk);
            }

            NameText.text = _streamer.Name;
            AddressBarText.SetTextId("gui_streamer_info_address_bar", _streamer.Name);
            // The displays are filled once here, before the matching events are subscribed below.
            OnCanApplyLevelUpChanged();
            OnStreamerExperienceChanged();
            OnStreamerLevelChanged();

            var perkSelectorObj = instantiator.InstantiatePrefab(true, PerkSelectorPrefab);
            perkSelectorObj.transform.SetParent(transform, false);
            // The selector starts hidden; OnEnable decides whether to show it.
            perkSelectorObj.gameObject.SetActive(false);
            _perkSelector = perkSelectorObj.GetComponent<PerkSelector>();

            // The null check in OnEnable covers any call made before the selector exists. This
            // explicit call gives the first opening the same check.
            OnEnable();

            _perkSelector.OkButton.onClick.AddListener(OnPerkSelectorOkButtonClick);
            _levelUpHelper.CanApplyLevelUpChanged += OnCanApplyLevelUpChanged;
            ApplyLevelUpButton.onClick.AddListener(OnApplyButtonClick);
            _streamer.LevelChanged += OnStreamerLevelChanged;
            _streamer.ExperienceChanged += OnStreamerExperienceChanged;
        }

        private void OnDestroy()
        {
            _perkSelector.OkButton.onClick.RemoveListener(OnPerkSelectorOkButtonClick);
            _levelUpHelper.CanApplyLevelUpChanged -= OnCanApplyLevelUpChanged;
            ApplyLevelUpButton.onClick.RemoveListener(OnApplyButtonClick);
            _streamer.LevelChanged -= OnStreamerLevelChanged;
            _streamer.ExperienceChanged -= OnStreamerExperienceChanged;
        }

        private void OnEnable()
        {
            // For example, with 0 perk points UpdatePerkRows returns false, and the selector stays
            // hidden with the window still interactable.
            if (_perkSelector == null || !_perkSelector.UpdatePerkRows())
            {
                return;
            }
            
            _perkSelector.gameObject.SetActive(true);
            _windowCanvasGroup.interactable = false;
        }

        private void OnDisable()
        {
            // Rows are found by reading the helper's TemporaryPerks, so this runs before the
            // level-up is discarded.
            DestroyTemporaryPerkRows();
            _levelUpHelper.DiscardLevelUp(false);
        }

        private void OnStreamerExperienceChanged()
        {
            ExperienceText.SetTextId("gui_streamer_info_experience", _streamer.Experience, _streamer.ExperienceMax);
        }
        
        private void OnStreamerLevelChanged()
        {
            LevelText.SetTextId("gui_streamer_info_level", _streamer.Level);
        }

        private void OnApplyButtonClick()
        {
            // Only reachable while the helper reports CanApplyLevelUp, because the button's
            // interactable state follows CanApplyLevelUpChanged.
            _levelUpHelper.ApplyLevelUp(false);
        }

        private void OnPerkSelectorOkButtonClick()
        {
            _perkSelector.gameObject.SetActive(false);
            _windowCanvasGroup.interactable = true;
            
            // The temporary picks are listed as rows as soon as OK is pressed, before any level-up
            // is applied.
            foreach (var perk in _levelUpHelper.TemporaryPerks)
            {
                AddPerkRow(perk);
            }
        }

        private void AddPerkRow(Perk perk)
        {
            var row = _instantiator.InstantiatePrefab(true, StreamerInfoWindowPerkRowPrefab, new object[] { perk });
            row.transform.SetParent(PerksContainer, false);

            var hintSource = row.GetComponent<HintSource>();
            hintSource.DestinationHintText = HintText;
            
            _perkRows.Add(perk.Id, row);
        }

        private void OnCanApplyLevelUpChanged()
        {
            ApplyLevelUpButton.interactable = _levelUpHelper.CanApplyLevelUp;
        }

        private void DestroyTemporaryPerkRows()
        {
            foreach (var perk in _levelUpHelper.TemporaryPerks)
            {
                // A perk id with no tracked row yields null here.
                var obj = _perkRows.GetValueOrDefault(perk.Id);
                Destroy(obj);
                _perkRows.Remove(perk.Id);
            }
        }
    }
}
