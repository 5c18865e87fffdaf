/*
 * Keeps the inventory window's slot widgets in step with StreamerInventory. On creation it spawns
 * one InventorySlot per inventory item and fills the child EquipmentSlots by type. Afterwards,
 * inventory events add, remove or reassign slots. InventorySlots call back during drags so the
 * window can highlight the equipment slot that accepts the dragged item. Subscriptions are removed
 * in OnDestroy.
 */
using System.Collections.Generic;
using System.Linq;
using StreamGame.Items;
using StreamGame.Util;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace StreamGame.Gui.Inventory
{
    public class InventoryWindow : GuiWindow
    {
        private IInstantiator _instantiator;
        private StreamerInventory _streamerInventory;
    
        private List<InventorySlot> _inventorySlots;
        private EquipmentSlot[] _equipmentSlots;
        
        public Button CloseButton;
        public RectTransform InventorySlotsContainer;
        public GameObject InventorySlotPrefab;
        public RectTransform StreamerAppearanceContainer;
        public GameObject StreamerAppearancePrefab;
        public Sprite SlotBg;
        public Sprite HighlightedSlotBg;
    
        [PostInject]
        private void OnCreate(IInstantiator instantiator, StreamerInventory streamerInventory)
        {
            _instantiator = instantiator;
            _streamerInventory = streamerInventory;
            _inventorySlots = new List<InventorySlot>();
            // Ordering by the enum's int value lets _equipmentSlots[(int)type] find a slot
            // directly. This relies on the enum values running from 0 upward, with exactly one
            // child EquipmentSlot per value.
            _equipmentSlots = GetComponentsInChildren<EquipmentSlot>().OrderBy(slot => (int) slot.Slot).ToArray();

            GameObject streamerAppearance = instantiator.InstantiatePrefab(true, StreamerAppearancePrefab);
            streamerAppearance.transform.SetParent(StreamerAppearanceContainer, false);
            
            // Cells are created in inventory index order, so _inventorySlots[i] shows item i.
            // OnItemRemovedFromInventory depends on that match.
            for (int i = 0; i < _streamerInventory.InventoryCount; i++)
            {
                InventorySlot newSlot = CreateInventorySlot();
                newSlot.ItemInstance = _streamerInventory.GetItemAt(i);
                _inventorySlots.Add(newSlot);
            }
            // Every slot type is filled, including types with no equipped item, for which
            // GetItemInSlot's result is assigned as is.
            foreach (EquipmentSlotType slot in EnumHelper<EquipmentSlotType>.All)
                _equipmentSlots[(int)slot].ItemInstance = _streamerInventory.GetItemInSlot(slot);

            _streamerInventory.ItemEquipped += OnItemEquipped;
            _streamerInventory.ItemUnequipped += OnItemUnequipped;
            _streamerInventory.ItemAddedToInventory += OnItemAddedToInventory;
            _streamerInventory.ItemRemovedFromInventory += OnItemRemovedFromInventory;
            CloseButton.onClick.AddListener(Close);
        }

        private void OnDestroy()
        {
            _streamerInventory.ItemEquipped -= OnItemEquipped;
            _streamerInventory.ItemUnequipped -= OnItemUnequipped;
            _streamerInventory.ItemAddedToInventory -= OnItemAddedToInventory;
            _streamerInventory.ItemRemovedFromInventory -= OnItemRemovedFromInventory;
            CloseButton.onClick.RemoveListener(Close);
        }

        public override void OnEscapePressed()
        {
            Close();
        }

        public void OnInventorySlotBeginDrag(InventorySlot slot)
        {
            EquipmentSlotType slotType = slot.ItemInstance.Item.Slot;
            EquipmentSlot equipmentSlot = _equipmentSlots[(int)slotType];
            // Swaps the sprite on the Image that EquipmentSlot grabbed in its own OnCreate.
            // OnInventorySlotEndDrag restores NormalBg.
            equipmentSlot.Background.sprite = equipmentSlot.HighlightedBg;
        }
        
        public void OnInventorySlotEndDrag(InventorySlot slot)
        {
            EquipmentSlotType slotType = slot.ItemInstance.Item.Slot;
            EquipmentSlot equipmentSlot = _equipmentSlots[(int)slotType];
            equipmentSlot.Background.sprite = equipmentSlot.NormalBg;
        }

        private void OnItemEquipped(IItemInstance instance)
        {
            _equipmentSlots[(int) instance.Item.Slot].ItemInstance = instance;
        }

        private void OnItemUnequipped(IItemInstance instance, bool swap)
        {
            // When swap is true, the slot keeps its current instance and is not cleared;
            // OnItemEquipped then assigns the new one.
            if (swap)
                return;
            _equipmentSlots[(int) instance.Item.Slot].ItemInstance = null;
        }

        private void OnItemAddedToInventory(IItemInstance instance)
        {
            // New items are appended at the end, which keeps cell order matching inventory indices
            // as long as the inventory also appends.
            InventorySlot newSlot = CreateInventorySlot();
            newSlot.ItemInstance = instance;
            _inventorySlots.Add(newSlot);
        }

        private void OnItemRemovedFromInventory(IItemInstance instance, int formerIndex)
        {
            // formerIndex is the item's position before removal. For example, removing index 1 of
            // 3 destroys the second cell, and the third cell shifts to index 1, just as the
            // inventory does.
            InventorySlot slot = _inventorySlots[formerIndex];
            _inventorySlots.RemoveAt(formerIndex);
            Destroy(slot.gameObject);
        }

        private InventorySlot CreateInventorySlot()
        {
            // The window itself is passed to the instantiator, matching the InventoryWindow
            // parameter of InventorySlot.OnCreate.
            GameObject newSlotGo = _instantiator.InstantiatePrefab(true, InventorySlotPrefab, this);
            // Passing false keeps the prefab's local layout values instead of preserving its world
            // position.
            newSlotGo.transform.SetParent(InventorySlotsContainer, false);
            return newSlotGo.GetComponent<InventorySlot>();
        }
    }
}
