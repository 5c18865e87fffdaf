/*
 * Shows the technology tree: it places an item for each technology from the rules into the slot
 * its SlotIndex names, displays the streamer's technology points, and enables the apply button
 * while the manager reports that a level-up can be applied. Level changes made through the items
 * are committed by the apply button and discarded when the window is destroyed, so closing without
 * applying drops them.
 */
using StreamGame.Base;
using StreamGame.GameRules;
using Rules = StreamGame.GameRules.Rules;
using StreamGame.Localization;
using StreamGame.Technologies;
using StreamGame.Gui.Util;
using StreamGame.Gui.Util.Tooltips;

using UnityEngine;
using UnityEngine.UI;
using Zenject;
using TMPro;


namespace StreamGame.Gui.Technologies
{
    public class TechnologiesWindow : GuiWindow
    {
        public Button CloseButton;
        public Button ApplyLevelUpButton;
        public TMP_Text TechnologyPointsValueText;
        public TechnologySlot[] TechnologySlots;
        public GameObject TechnologyItemPrefab;

        private TechnologyManager _technologyManager;
        private Streamer _streamer;

        [PostInject]
        private void OnCreate(IInstantiator instantiator, TechnologyManager technologyManager, Streamer streamer)
        {
            _technologyManager = technologyManager;
            _streamer = streamer;

            // Called once up front because the handler otherwise runs only on later changes.
            OnTechnologyPointsChanged();

            foreach (var technology in Rules.Get.Technologies)
            {
                // Technologies whose slot index has no matching slot are left out of the window.
                if (technology.SlotIndex >= TechnologySlots.Length)
                {
                    continue;
                }
                var slot = TechnologySlots[technology.SlotIndex];
                var technologyInstance = _technologyManager.GetTechnology(technology.Id);
                // The technology instance and its slot are passed as extra injection arguments
                // alongside what the container supplies.
                var technologyItem = instantiator.InstantiatePrefab(true, TechnologyItemPrefab, new object[] {technologyInstance, slot});
                technologyItem.transform.SetParent(slot.transform, false);
            }

            // Sets the button state once before subscribing to later changes.
            OnCanApplyLevelUpChanged();

            CloseButton.onClick.AddListener(Close);
            ApplyLevelUpButton.onClick.AddListener(OnApplyLevelUpButtonClick);
            _streamer.TechnologyPointsChanged += OnTechnologyPointsChanged;
            _technologyManager.CanApplyLevelUpChanged += OnCanApplyLevelUpChanged;
        }

        private void OnDestroy()
        {
            // Unapplied level changes are dropped whichever way the window was closed.
            _technologyManager.DiscardLevelUp();

            CloseButton.onClick.RemoveListener(Close);
            ApplyLevelUpButton.onClick.RemoveListener(OnApplyLevelUpButtonClick);
            _streamer.TechnologyPointsChanged -= OnTechnologyPointsChanged;
            _technologyManager.CanApplyLevelUpChanged -= OnCanApplyLevelUpChanged;
        }

        public override void OnEscapePressed()
        {
            Close();
        }

        private void OnApplyLevelUpButtonClick()
        {
            _technologyManager.ApplyLevelUp();
        }

        private void OnTechnologyPointsChanged()
        {
            TechnologyPointsValueText.text = _streamer.TechnologyPoints.ToString();
        }

        private void OnCanApplyLevelUpChanged()
        {
            ApplyLevelUpButton.interactable = _technologyManager.CanApplyLevelUp;
        }
    }
}
