/*
 * Panel listing the channel's moderators so they can be placed into the window's slots during
 * moderator selection. PostInject creates one item per moderator id through Zenject, passing the
 * moderator model and this selector. A slot click sets CurrentSlot. Picking an item installs its
 * moderator in that slot and moves the selection to the next empty slot. Emptying a slot calls
 * UnselectModerator, which shows that item's button again.
 */
using System.Collections.Generic;
using System.Linq;
using StreamGame.Base;
using StreamGame.GameRules;
using UnityEngine;
using Zenject;

namespace StreamGame.Minigame
{
    /// <summary>
    /// Represents control panel for selecting minigame moderators
    /// </summary>
    public class MinigameModeratorSelector : MonoBehaviour
    {
        /// <summary>
        /// Items in the channel's order; searched to find the item whose moderator leaves a slot.
        /// </summary>
        private List<MinigameModeratorSelectorItem> _items;
        /// <summary>
        /// The setter keeps the selected image visible on this slot only.
        /// </summary>
        private MinigameModeratorSlot _currentSlot;

        #region Serialized variables

        public GameObject ModeratorSelectorItemPrefab;

        public RectTransform ItemsContainer;

        public MinigameWindow MinigameWindow;

        #endregion

        #region Zenject initialization

        [PostInject]
        void OnCreate(Channel channel, IInstantiator instantiator)
        {
            _items = new List<MinigameModeratorSelectorItem>();

            foreach (var moderatorId in channel.ModeratorIds)
            {
                var moderator = Rules.Get.GetMinigameMinigameModerator(moderatorId);
                // The extra arguments feed the item's PostInject, which takes the moderator and
                // this selector.
                var item = instantiator.InstantiatePrefab(true, ModeratorSelectorItemPrefab, new object[] { moderator, this });
                item.transform.SetParent(ItemsContainer, false);
                _items.Add(item.GetComponent<MinigameModeratorSelectorItem>());
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Current selected slot
        /// </summary>
        public MinigameModeratorSlot CurrentSlot
        {
            get { return _currentSlot; }
            set
            {
                if(_currentSlot == value)
                {
                    return;
                }
                if(_currentSlot != null)
                {
                    _currentSlot.Selected = false;
                }
                _currentSlot = value;
                if(_currentSlot != null)
                {
                    _currentSlot.Selected = true;
                }
            }
        }

        #endregion

        /// <summary>
        /// Called when moderator is selected
        /// </summary>
        /// <param name="moderator">Moderator for selecting</param>
        public void SelectModerator(MinigameModerator moderator)
        {
            // A slot must already be current. If it held a moderator, SetModerator releases that
            // one's item first.
            CurrentSlot.SetModerator(moderator);
            var nextSelected =
                MinigameWindow.ModeratorSlots.FirstOrDefault(s => s.Moderator == null);
            if(nextSelected != null)
            {
                CurrentSlot = nextSelected;
            }
        }

        /// <summary>
        /// Called when moderator is unselected
        /// </summary>
        /// <param name="moderator">Unselected moderator</param>
        public void UnselectModerator(MinigameModerator moderator)
        {
            // Matches by reference and throws when no item holds this moderator.
            var item = _items.First(x => x.MinigameModerator == moderator);
            item.Selected = false;
        }
    }
}
