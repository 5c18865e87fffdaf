/*
 * A cell in the minigame window that holds at most one moderator instance. During
 * ModeratorSelection a click makes it the selector's current slot, and SetModerator replaces its
 * instance by spawning a new one through Zenject with the model, window and slot. While Playing a
 * click uses the held moderator's ability. OnGameStart hides the clear button and starts the
 * ability cooldown. PostInject needs a parent MinigameWindow whose ModeratorSelector is already
 * assigned.
 */
using System;
using DG.Tweening;
using StreamGame.Gui.Util;
using StreamGame.Minigame;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Zenject;
using Object = UnityEngine.Object;
using Rules = StreamGame.GameRules.Rules;

namespace StreamGame.Minigame
{
    /// <summary>
    /// Represents minigame moderator slot - cell where moderator is located
    /// </summary>
    public class MinigameModeratorSlot : SimpleInteractable
    {
        private MinigameWindow _minigameWindow;
        private IInstantiator _instantiator;
        private MinigameModeratorSelector _selector;

        #region Serialized variables

        public ModeratorSlotPosition Position;

        public GameObject ModeratorInstancePrefab;

        public Button ClearSlotButton;

        public Image SelectedImage;

        #endregion

        #region Zenject initialization

        [PostInject]
        void OnCreate(IInstantiator instantiator)
        {
            _minigameWindow = GetComponentInParent<MinigameWindow>();
            _instantiator = instantiator;
            _selector = _minigameWindow.ModeratorSelector;

            SelectedImage.gameObject.SetActive(false);
            ClearSlotButton.gameObject.SetActive(false);
            // The clear button starts hidden and is shown once a moderator is placed.
            ClearSlotButton.onClick.AddListener(OnClearSlotButtonClick);
        }

        #endregion

        #region Unity events

        void OnDestroy()
        {
            ClearSlotButton.onClick.RemoveListener(OnClearSlotButtonClick);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Moderator instance in control
        /// </summary>
        public MinigameModeratorInstance Moderator { get; private set; }

        /// <summary>
        /// Displays information about is current slot selected
        /// </summary>
        public bool Selected
        {
            // Write-only; which slot is selected is tracked by the selector.
            set { SelectedImage.gameObject.SetActive(value); }
        }

        #endregion

        #region Processing input

        protected override void HandlePointerClick(PointerEventData eventData)
        {
            // Ability use works only while Playing; clicks in any other state except
            // ModeratorSelection do nothing.
            if(_minigameWindow.State == MinigameState.Playing && Moderator != null)
            {
                Moderator.UseAbility();
            }
            else if(_minigameWindow.State == MinigameState.ModeratorSelection)
            {
                _selector.CurrentSlot = this;
            }
        }

        #endregion

        #region Logic

        /// <summary>
        /// Set moderator to slot
        /// </summary>
        /// <param name="moderator">Minigame moderator to install or null for removing</param>
        public void SetModerator(MinigameModerator moderator)
        {
            if(Moderator != null)
            {
                // Unity destroys the object at the end of the frame, so Moderator can still be
                // read on the next line to release the panel item.
                Destroy(Moderator.gameObject);
                _selector.UnselectModerator(Moderator.MinigameModerator);
            }

            // Moderator is not reset here; once Unity finishes destroying the old object, null
            // checks on it through Unity's overloaded equality see null.
            if (moderator == null)
            {
                ClearSlotButton.gameObject.SetActive(false);
                return;
            }

            ClearSlotButton.gameObject.SetActive(true);
            // The extra arguments supply the instance's PostInject with its moderator, window and
            // this slot.
            var moderatorInstance = _instantiator.InstantiatePrefab(false, ModeratorInstancePrefab, new object[] { moderator, _minigameWindow, this });
            // Parented without keeping world position, so the prefab's local layout applies inside
            // the slot.
            moderatorInstance.transform.SetParent(transform, false);
            var moderatorComponent = moderatorInstance.GetComponent<MinigameModeratorInstance>();
            Moderator = moderatorComponent;
        }

        private void OnClearSlotButtonClick()
        {
            SetModerator(null);
        }

        /// <summary>
        /// Called when minigame initialization is complete
        /// </summary>
        public void OnGameStart()
        {
            ClearSlotButton.gameObject.SetActive(false);
            if(Moderator != null)
            {
                Moderator.OnGameStart();
            }
        }

        #endregion
    }
}
