/*
 * An inventory list cell. It reports drag start and end to InventoryWindow, which highlights the
 * equipment slot matching the item's type. A right click equips the cell's item, and the window
 * then updates both lists through the inventory events.
 */
using StreamGame.Items;
using UnityEngine.EventSystems;
using Zenject;

namespace StreamGame.Gui.Inventory
{
    public class InventorySlot : ItemSlot
    {
        private InventoryWindow _inventoryWindow;
        private StreamerInventory _streamerInventory;

        [PostInject]
        private void OnCreate(InventoryWindow inventoryWindow, StreamerInventory streamerInventory)
        {
            _inventoryWindow = inventoryWindow;
            _streamerInventory = streamerInventory;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // The end-drag notice is also sent on destroy, so the equipment highlight is reset
            // when a cell is removed partway through a drag.
            _inventoryWindow.OnInventorySlotEndDrag(this);
        }

        protected override void HandleBeginDrag(PointerEventData eventData)
        {
            // The window is notified before the base drag logic, so the matching equipment slot
            // lights up as the drag begins.
            _inventoryWindow.OnInventorySlotBeginDrag(this);
            base.HandleBeginDrag(eventData);
        }

        protected override void HandleEndDrag(PointerEventData eventData)
        {
            // Restores the equipment slot's normal background before the base code removes the
            // dragged icon clone.
            _inventoryWindow.OnInventorySlotEndDrag(this);
            base.HandleEndDrag(eventData);
        }

        protected override void HandlePointerClick(PointerEventData eventData)
        {
            if (ItemInstance == null)
                return;
            if (eventData.button == PointerEventData.InputButton.Right)
                _streamerInventory.EquipItem(ItemInstance);
        }
    }
}
