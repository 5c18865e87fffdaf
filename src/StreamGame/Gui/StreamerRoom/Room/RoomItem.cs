/*
 * Shows the item equipped in one slot as a sprite in the room. At injection it takes the slot's
 * current item, or else the default item named by DefaultItemId. Equip and unequip events for that
 * slot keep it up to date. A null item hides the sprite along with the optional wire and animation
 * objects. Otherwise the sprite is loaded from RoomItems, and the animator, if there is one, gets
 * that item's animation path or an empty one.
 */
using StreamGame.GameRules;
using StreamGame.Gui.Util;
using StreamGame.Items;
using UnityEngine;
using Zenject;

namespace StreamGame.Gui.StreamerRoom.Room
{
    [RequireComponent(typeof(SpriteRenderer))]
    public class RoomItem : MonoBehaviour
    {
        private StreamerInventory _streamerInventory;
        private SpriteRenderer _spriteRenderer;
        private Item _defaultItem;

        public EquipmentSlotType Slot;
        public string DefaultItemId;
        public SpriteRenderer Wire;
        public ImageAnimator Animation;

        [PostInject]
        private void OnCreate(StreamerInventory streamerInventory)
        {
            _streamerInventory = streamerInventory;
            _spriteRenderer = GetComponent<SpriteRenderer>();
            _defaultItem = Rules.Get.GetItem(DefaultItemId);

            IItemInstance initialItem = streamerInventory.GetItemInSlot(Slot);
            SetItem(initialItem == null ? _defaultItem : initialItem.Item);

            _streamerInventory.ItemEquipped += OnItemEquipped;
            _streamerInventory.ItemUnequipped += OnItemUnequipped;
        }

        private void OnDestroy()
        {
            _streamerInventory.ItemEquipped -= OnItemEquipped;
            _streamerInventory.ItemUnequipped -= OnItemUnequipped;
        }

        private void OnItemUnequipped(IItemInstance instance, bool swap)
        {
            // Unequips that are part of a swap are ignored, so the current sprite stays until an
            // equip event for this slot replaces it.
            if (instance.Item.Slot != Slot || swap) return;
            SetItem(_defaultItem);
        }

        private void OnItemEquipped(IItemInstance instance)
        {
            if (instance.Item.Slot != Slot) return;
            SetItem(instance.Item);
        }

        private void SetItem(Item item)
        {
            if (item == null)
            {
                SetVisible(false);
                return;
            }

            SetVisible(true);
            _spriteRenderer.sprite = Resources.Load<Sprite>("RoomItems/" + item.Icon);

            if (Animation == null) return;

            if (string.IsNullOrEmpty(item.Animation))
            {
                // An item with no animation gets an empty path instead of keeping the previous
                // item's path.
                Animation.SpritesPath = string.Empty;
            }
            else
            {
                Animation.SpritesPath = "Animations/RoomItems/" + item.Animation;
            }
        }

        private void SetVisible(bool value)
        {
            _spriteRenderer.enabled = value;

            if (Wire != null)
            {
                Wire.gameObject.SetActive(value);
            }

            if (Animation != null)
            {
                Animation.gameObject.SetActive(value);
            }
        }
    }
}
