/*
 * Keeps a streamer's items: one equipped instance per slot in an array, an ordered inventory list
 * and a set of item ids offered in the shop. Equipping moves an instance out of the inventory,
 * adds its modifiers to the game and puts any previous occupant back. Unequipping removes the
 * modifiers and refills the slot with the rule's default item. Every change raises an event. Each
 * inventory instance's Index always matches its list position. State turns the contents into id
 * lists, and the constructor rebuilds from one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using StreamGame.GameRules;
using StreamGame.Util;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace StreamGame.Items
{
    public class StreamerInventory : IScriptStreamerInventory
    {
        private readonly ItemInstance[] _equipment;
        private readonly List<ItemInstance> _inventory;
        private readonly HashSet<string> _shopItems;
        private readonly IGame _game;

        /// <summary>
        /// Each event starts with an empty handler, so it can be raised without a null check.
        /// </summary>
        public event Action<IItemInstance> ItemEquipped = a => { };
        public event Action<IItemInstance, bool> ItemUnequipped = (a, b) => { };
        public event Action<IItemInstance> ItemAddedToInventory = a => { };
        public event Action<IItemInstance, int> ItemRemovedFromInventory = (a, b) => { };
        public event Action<Item> ItemAddedToShop = a => { };
        public event Action<Item> ItemRemovedFromShop = a => { };

        public StreamerInventory(IGame game, State state)
        {
            _equipment = new ItemInstance[EnumHelper<EquipmentSlotType>.Count];
            _inventory = new List<ItemInstance>();
            // The shop starts with the rule's starting items. Ids from a saved state are added on
            // top.
            _shopItems = new HashSet<string>(Rules.Get.StartingShopItems);
            _game = game;

            if (state != null)
            {
                // Restoring places each item by its own Slot, so two ids for the same slot leave
                // the later one. Modifiers are not applied and no events fire here;
                // ApplyEquipmentModifiers applies the modifiers of all occupied slots.
                foreach (var itemId in state.Equipment)
                {
                    if (itemId == null)
                    {
                        continue;
                    }

                    var item = Rules.Get.GetItem(itemId);
                    _equipment[(int) item.Slot] = new ItemInstance(item) {IsEquipped = true};
                }

                // Slots left empty get a fresh default instance. Saved state stores defaults as
                // null, so they are rebuilt here.
                foreach (var slot in EnumHelper<EquipmentSlotType>.All.Where(slot => GetItemInSlot(slot) == null))
                {
                    var defaultItem = Rules.Get.GetDefaultItem(slot);
                    if (defaultItem == null)
                    {
                        continue;
                    }

                    _equipment[(int) defaultItem.Slot] = new ItemInstance(defaultItem, true) {IsEquipped = true};
                }

                for (var i = 0; i < state.Inventory.Count; i++)
                {
                    // Indexes follow the saved order, which keeps the Index invariant.
                    _inventory.Add(new ItemInstance(Rules.Get.GetItem(state.Inventory[i])) {Index = i});
                }

                foreach (var itemId in state.ShopItems)
                {
                    _shopItems.Add(itemId);
                }
            }
        }


        public int InventoryCount => _inventory.Count;

        string IScriptStreamerInventory.GetItemInSlot(EquipmentSlotType slot)
        {
            var instance = GetItemInSlot(slot);
            return instance == null ? null : instance.Item.Id;
        }

        public IItemInstance GetItemInSlot(EquipmentSlotType slot)
        {
            return _equipment[(int) slot];
        }

        public IItemInstance GetItemAt(int index)
        {
            return _inventory[index];
        }

        public void EquipItem(IItemInstance itemInstance)
        {
            var instance = (ItemInstance) itemInstance;
            EquipItemInternal(instance);
        }

        public void UnequipItem(EquipmentSlotType slot)
        {
            var itemInstance = _equipment[(int) slot];
            if (itemInstance == null)
            {
                return;
            }

            UnequipItemInternal(itemInstance, false, true);
        }

        public bool HasItem(string id)
        {
            // Default items count as owned even when none is held.
            if (Rules.Get.IsDefaultItem(id)) return true;

            return _equipment.Where(x => x != null).Concat(_inventory).Any(instance => instance.Item.Id == id);
        }

        public int GetItemCount(string id)
        {
            // The count includes equipped default instances, so an equipped default gives at least
            // 1.
            return _equipment.Where(x => x != null).Concat(_inventory).Count(instance => instance.Item.Id == id);
        }

        public void AddItem(string id)
        {
            AddItemInternal(id);
        }

        public ItemInstance AddItem(Item item)
        {
            var instance = new ItemInstance(item);
            AddItemInternal(instance);
            return instance;
        }

        public void RemoveItem(IItemInstance itemInstance)
        {
            var instance = (ItemInstance) itemInstance;
            // An equipped instance is not in the inventory. Removing it unequips it without
            // putting it back, and the slot then takes a fresh default.
            if (instance.IsEquipped)
            {
                UnequipItemInternal(instance, false, false);
            }
            else
            {
                RemoveItemFromInventoryInternal(instance);
            }
        }

        public void RemoveItem(string id)
        {
            // A non-default equipped copy is removed first. Otherwise the first inventory copy
            // goes. If neither exists, nothing happens.
            var equipmentItem = _equipment.Where(instance => instance != null)
                .FirstOrDefault(instance => !instance.IsDefault && instance.Item.Id == id);
            if (equipmentItem != null)
            {
                UnequipItemInternal(equipmentItem, false, false);
            }
            else
            {
                var item = _inventory.FirstOrDefault(instance => instance.Item.Id == id);
                if (item != null)
                {
                    RemoveItemFromInventoryInternal(item);
                }
            }
        }

        public void EquipItem(string id, bool addNew)
        {
            // With addNew, a new instance is added to the inventory, raising its add event, and
            // then moved into the slot. Otherwise the first inventory copy is used. A null result
            // means the id was unknown or no copy was held.
            var item = addNew ? AddItemInternal(id) : _inventory.FirstOrDefault(instance => instance.Item.Id == id);
            if (item == null)
            {
                return;
            }

            EquipItem(item);
        }

        public void ApplyEquipmentModifiers()
        {
            // Adds the modifiers of every occupied slot again, whether or not they were already
            // applied.
            foreach (var modifier in _equipment.Where(e => e != null).SelectMany(x => x.Item.Modifiers))
                _game.Modify(modifier, true);
        }

        public void AddAllItems()
        {
            foreach (var item in Rules.Get.Items.Where(x => !HasItem(x.Id)))
            {
                AddItem(item);
            }
        }

        public void EquipDefaultItems()
        {
            foreach (var slot in EnumHelper<EquipmentSlotType>.All)
            {
                var item = Rules.Get.GetDefaultItem(slot);
                if (item == null)
                {
                    continue;
                }

                // Each new default swaps out the current occupant, so a non-default item already
                // in the slot goes back to the inventory.
                EquipItemInternal(new ItemInstance(item, true));
            }
        }

        /// <summary>
        /// Order matters. The old item is unequipped first, as a swap that puts no default back,
        /// and then this item takes the slot.
        /// </summary>
        private void EquipItemInternal(ItemInstance itemInstance)
        {
            if (itemInstance.IsEquipped)
            {
                return;
            }

            var equippedItem = _equipment[(int) itemInstance.Item.Slot];
            if (equippedItem != null)
            {
                // Swap mode returns a non-default occupant to the inventory and skips the default
                // refill, leaving the slot empty for this item.
                UnequipItemInternal(equippedItem, true, true);
            }

            // The removal uses Index, so a non-default instance must be in the inventory with a
            // valid Index.
            if (!itemInstance.IsDefault)
            {
                RemoveItemFromInventoryInternal(itemInstance);
            }

            itemInstance.IsEquipped = true;
            _equipment[(int) itemInstance.Item.Slot] = itemInstance;
            foreach (var modifier in itemInstance.Item.Modifiers)
            {
                _game.Modify(modifier, true);
            }

            ItemEquipped(itemInstance);
        }

        private void UnequipItemInternal(ItemInstance instance, bool swap, bool putToInventory)
        {
            // The slot is cleared first, so the default equipped below finds it empty and does not
            // unequip again.
            _equipment[(int) instance.Item.Slot] = null;

            foreach (var modifier in instance.Item.Modifiers)
            {
                _game.Modify(modifier, false);
            }

            instance.IsEquipped = false;
            ItemUnequipped(instance, swap);

            // Example: unequipping a non-default hat with putToInventory and no swap raises
            // Unequipped(hat, false), then AddedToInventory(hat), then Equipped for a new default
            // hat.
            if (!instance.IsDefault && putToInventory)
            {
                AddItemInternal(instance);
            }

            // An unequip refills the slot with a fresh default, except in a swap, where the new
            // item takes the slot.
            var item = Rules.Get.GetDefaultItem(instance.Item.Slot);
            if (item == null || swap)
            {
                return;
            }

            var newInstance = new ItemInstance(item, true);
            EquipItemInternal(newInstance);
        }

        private void RemoveItemFromInventoryInternal(ItemInstance instance)
        {
            // Later entries shift down and are renumbered. Removing B from [A0, B1, C2] leaves
            // [A0, C1], sets B's Index to -1 and reports index 1.
            _inventory.RemoveAt(instance.Index);
            for (var i = instance.Index; i < _inventory.Count; ++i)
            {
                _inventory[i].Index = i;
            }

            var index = instance.Index;
            instance.Index = -1;
            ItemRemovedFromInventory(instance, index);
        }

        private void AddItemInternal(ItemInstance instance)
        {
            // Appending at the end keeps the Index invariant without renumbering.
            instance.Index = _inventory.Count;
            _inventory.Add(instance);
            ItemAddedToInventory(instance);
        }

        private ItemInstance AddItemInternal(string id)
        {
            var item = Rules.Get.GetItem(id);
            if (item == null)
            {
                Debug.LogWarningFormat("Item with id {0} wasn't found!", id);
                return null;
            }

            return AddItem(item);
        }

        public void AddItemToShop(string id)
        {
            var item = Rules.Get.GetItem(id);
            if (item == null)
            {
                Debug.LogWarningFormat("Item with id {0} wasn't found!", id);
                return;
            }

            // HashSet.Add returns false for an id already present, so duplicates raise no event.
            if (_shopItems.Add(id))
            {
                ItemAddedToShop(item);
            }
        }

        public void RemoveItemFromShop(string id)
        {
            var success = _shopItems.Remove(id);
            if (success)
            {
                ItemRemovedFromShop(Rules.Get.GetItem(id));
            }
        }

        public bool HasItemInShop(string id)
        {
            return _shopItems.Contains(id);
        }

        public IEnumerable<Item> GetShopitemsBySlot(EquipmentSlotType slot)
        {
            // Results keep the order of the rule's item list. The query is lazy and reads the shop
            // set when it is enumerated.
            return Rules.Get.Items.Where(item => item.Slot == slot && _shopItems.Contains(item.Id));
        }

        public class State
        {
            public State(StreamerInventory streamerInventory)
            {
                // One entry per slot. Empty and default slots both become null, so only real items
                // are saved.
                Equipment = streamerInventory._equipment
                    .Select(instance => instance == null || instance.IsDefault ? null : instance.Item.Id)
                    .ToReadOnlyList();
                Inventory = streamerInventory._inventory.Select(instance => instance.Item.Id).ToList().ToReadOnlyList();
                // The shop list also holds the starting items. Its order follows the hash set.
                ShopItems = streamerInventory._shopItems.ToList().ToReadOnlyList();
            }

            private State()
            {
            }

            public IList<string> Equipment { get; private set; }
            public IList<string> Inventory { get; private set; }
            public IList<string> ShopItems { get; private set; }
        }
    }
}
