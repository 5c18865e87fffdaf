/*
 * Shows the shop items for one equipment slot as rows and keeps them in step with the inventory's
 * shop list. After injection it fills the container with the items already in the shop for its
 * slot, then subscribes to the inventory's add and remove events; OnDestroy unsubscribes them.
 * Rows are created through the injector with the item as an extra argument, and a removal finds
 * its row by comparing item references.
 */
using System;
using System.Linq;
using StreamGame.Items;
using StreamGame.Localization;
using UnityEngine;
using Zenject;

namespace StreamGame.Gui.Shop
{
    public class ShopTab : MonoBehaviour
    {
        public LocalizedText AddressBarText;
        public GameObject ShopItemPrefab;
        public RectTransform ShopItemsContainer;

        private StreamerInventory _streamerInventory;

        private IInstantiator _instantiator;
        private EquipmentSlotType _slot;

        [PostInject]
        void OnCreate(IInstantiator instantiator, EquipmentSlotType slot, StreamerInventory streamerInventory)
        {
            _instantiator = instantiator;
            _streamerInventory = streamerInventory;
            _slot = slot;

            // The slot's enum name is appended to a second text id, which is passed as an argument
            // to the address bar text.
            AddressBarText.SetTextId("gui_shop_address_bar", "equipment_slot_plural_untranslated_" + slot);

            foreach (Item item in streamerInventory.GetShopitemsBySlot(_slot))
            {
                AddShopItem(item);
            }

            _streamerInventory.ItemAddedToShop += OnItemAddedToShop;
            _streamerInventory.ItemRemovedFromShop += OnItemRemovedFromShop;
        }

        void OnDestroy()
        {
            _streamerInventory.ItemAddedToShop -= OnItemAddedToShop;
            _streamerInventory.ItemRemovedFromShop -= OnItemRemovedFromShop;
        }

        void OnItemRemovedFromShop(Item item)
        {
            // Every tab listens to the same inventory, so events for items of other slots must be
            // ignored here.
            if (item.Slot != _slot)
            {
                return;
            }
            // Single throws when no row or more than one row holds this exact item instance, so an
            // item may appear at most once in this tab.
            ShopItem shopItem = ShopItemsContainer.GetComponentsInChildren<ShopItem>().Single(shopItem1 => ReferenceEquals(shopItem1.Item, item));
            Destroy(shopItem.gameObject);
        }

        void OnItemAddedToShop(Item item)
        {
            if (item.Slot == _slot)
            {
                AddShopItem(item);
            } 
        }

        void AddShopItem(Item item)
        {
            GameObject row = _instantiator.InstantiatePrefab(true, ShopItemPrefab, item);
            // Passing false keeps the prefab's local layout values rather than its world position.
            row.transform.SetParent(ShopItemsContainer, false);
        }
    }
}
