/*
 * A drop target for selling items. Dropping a filled, non-default ItemSlot opens a MessageBox
 * asking for confirmation; the sell button calls Streamer.SellItem and plays a sound. While a drag
 * carrying an item hovers over it, the background goes to full opacity, and it returns to half
 * opacity on exit.
 */
using StreamGame.Audio;
using StreamGame.Base;
using StreamGame.Gui.Util;
using StreamGame.Util;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Zenject;

namespace StreamGame.Gui.Inventory
{
    public class SellSlot : SimpleInteractable
    {
        private Streamer _streamer;

        public AudioClip ItemSoldClip;
        private bool _highlighted;
        private Image _background;

        [PostInject]
        private void OnCreate(Streamer streamer)
        {
            _streamer = streamer;
            _background = GetComponent<Image>();
        }

        protected override void HandleDrop(PointerEventData eventData)
        {
            ItemSlot itemSlot = eventData.pointerDrag.GetComponent<ItemSlot>();
            // Default items cannot be sold. Empty slots and non-slot drags are also ignored.
            if (itemSlot == null || itemSlot.ItemInstance == null || itemSlot.ItemInstance.IsDefault)
                return;
            
            // The parent InventoryWindow gives access to the window manager that opens the
            // MessageBox.
            InventoryWindow inventoryWindow = GetComponentInParent<InventoryWindow>();
            
            MessageBox mbox = inventoryWindow.Windows.Open<MessageBox>();
            Items.Item item = itemSlot.ItemInstance.Item;
            Color rarityColor = GuiHelper.GetRarityColor(item.Rarity);
            mbox.SetHeaderTextId("gui_inventory_sell_mbox_confirm", rarityColor.ToHex(), item.Name, item.SellPrice);
            // The sale happens only when the button is pressed. The lambda reads
            // itemSlot.ItemInstance at that moment, not at drop time.
            mbox.AddButton("gui_inventory_sell", true, () =>
            {
                _streamer.SellItem(itemSlot.ItemInstance);
                AudioPlayer.Get.PlaySound(ItemSoldClip);
            });
            mbox.AddButton("gui_button_cancel", true);
        }

        protected override void HandlePointerEnter(PointerEventData eventData)
        {
            // pointerDrag is null when the pointer enters without a drag, so plain hovering never
            // highlights.
            if (_highlighted || eventData.pointerDrag == null)
                return;

            ItemSlot itemSlot = eventData.pointerDrag.GetComponent<ItemSlot>();
            if (itemSlot == null || itemSlot.ItemInstance == null)
                return;
            
            _highlighted = true;
            _background.color = _background.color.WithA(1);
        }

        protected override void HandlePointerExit(PointerEventData eventData)
        {
            if (!_highlighted)
                return;
            // Dims back to half opacity. The _highlighted flag keeps repeated exits from doing
            // anything.
            _background.color = _background.color.WithA(0.5f);
            _highlighted = false;
        }

        protected override void OnInteractableChanged()
        {
            // A null event is passed, which HandlePointerExit never reads.
            if (!Interactable)
                HandlePointerExit(null);
        }
    }
}
