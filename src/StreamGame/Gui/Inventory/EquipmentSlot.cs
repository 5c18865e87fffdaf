/*
 * Displays the item worn in one EquipmentSlotType and lets the player change it. It equips an item
 * dropped from an InventorySlot whose type matches, and it unequips the current item on right
 * click. Neither action sets ItemInstance here. Both go through StreamerInventory, and
 * InventoryWindow reassigns this slot's ItemInstance when the inventory's equip events fire.
 * Default items cannot be dragged out of the slot.
 */
using StreamGame.Items;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Zenject;

namespace StreamGame.Gui.Inventory
{
    public class EquipmentSlot : ItemSlot
    {
        private StreamerInventory _streamerInventory;

        public EquipmentSlotType Slot;
        public Image DefaultItemIcon;
        public Sprite NormalBg;
        public Sprite HighlightedBg;
        
        public Image Background;
        
        [PostInject]
        private void OnCreate(StreamerInventory streamerInventory)
        {
            _streamerInventory = streamerInventory;
            Background = GetComponent<Image>();
        }

        protected override void OnItemInstanceSet()
        {
            // The placeholder icon shows only while the slot holds a default instance. An empty
            // slot (null) or a real item hides it.
            DefaultItemIcon.enabled = ItemInstance != null && ItemInstance.IsDefault;
            base.OnItemInstanceSet();
        }

        protected override void HandleBeginDrag(PointerEventData eventData)
        {
            // Empty slots and default items start no drag, so neither can be dropped onto the
            // inventory or the sell slot.
            if (ItemInstance == null || ItemInstance.IsDefault)
                return;
            base.HandleBeginDrag(eventData);
        }

        protected override void HandleDrop(PointerEventData eventData)
        {
            InventorySlot draggedSlot = eventData.pointerDrag.GetComponent<InventorySlot>();
            if (draggedSlot == null)
                return;
            // The dragged item's Item.Slot must equal this slot's type. For example, an item with
            // a different slot type dropped here is ignored.
            if (draggedSlot.ItemInstance == null || draggedSlot.ItemInstance.Item.Slot != Slot)
                return;
            _streamerInventory.EquipItem(draggedSlot.ItemInstance);
        }

        protected override void HandlePointerClick(PointerEventData eventData)
        {
            if (ItemInstance == null)
                return;
            // Unequips by the item's own slot type. That type equals Slot whenever InventoryWindow
            // placed the item here.
            if (eventData.button == PointerEventData.InputButton.Right)
                _streamerInventory.UnequipItem(ItemInstance.Item.Slot);
        }
    }
}
