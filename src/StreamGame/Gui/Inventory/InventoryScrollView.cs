/*
 * Dropping an equipped item back onto the inventory list area unequips it. Drops from anything
 * other than an EquipmentSlot, and drops of empty slots or default items, are ignored.
 */
using StreamGame.Gui.Util;
using StreamGame.Items;
using UnityEngine.EventSystems;
using Zenject;

namespace StreamGame.Gui.Inventory
{
    public class InventoryScrollView : SimpleInteractable
    {
        private StreamerInventory _streamerInventory;
        
        [PostInject]
        private void OnCreate(StreamerInventory streamerInventory)
        {
            _streamerInventory = streamerInventory;
        }

        protected override void HandleDrop(PointerEventData eventData)
        {
            EquipmentSlot draggedSlot = eventData.pointerDrag.GetComponent<EquipmentSlot>();
            if (draggedSlot == null)
                return;
            if (draggedSlot.ItemInstance == null || draggedSlot.ItemInstance.IsDefault)
                return;
            _streamerInventory.UnequipItem(draggedSlot.Slot);
        }
    }
}
