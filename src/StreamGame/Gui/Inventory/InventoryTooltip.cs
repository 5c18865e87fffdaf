/*
 * Fills an item tooltip when it is spawned for a TooltipTrigger. It sets the name in the item's
 * rarity color, the description, the modifier list and the sell price. Name, description and price
 * go through LocalizedText ids. The modifiers are plain text built by GuiHelper, so they are
 * rebuilt whenever the current language changes.
 */
using StreamGame.Gui.Util;
using StreamGame.Gui.Util.Tooltips;
using StreamGame.Items;
using StreamGame.Localization;
using TMPro;
using UnityEngine;
using Zenject;

namespace StreamGame.Gui.Inventory
{
    public class InventoryTooltip : MonoBehaviour
    {
        private Item _item;

        public LocalizedText NameText;
        public LocalizedText DescriptionText;
        public TMP_Text ModifiersText;
        public LocalizedText SellPriceText;
        
        [PostInject]
        private void OnCreate(TooltipTrigger trigger)
        {
            // The item is read from the ItemSlot on the trigger's object. ItemSlot enables the
            // trigger only while it holds an instance.
            ItemSlot slot = trigger.GetComponent<ItemSlot>();
            _item = slot.ItemInstance.Item;

            NameText.SetTextId(_item.Name);
            NameText.TextColor = GuiHelper.GetRarityColor(_item.Rarity);
            DescriptionText.SetTextId(_item.Description);
            UpdateModifiersText();
            SellPriceText.SetTextId("gui_inventory_tooltip_price", _item.SellPrice);

            LocalizationManager.Get.CurrentLanguageChanged += OnCurrentLanguageChanged;
        }

        private void UpdateModifiersText()
        {
            // When the item has no modifiers, the text object is hidden rather than left empty.
            if (_item.Modifiers.Count == 0)
            {
                ModifiersText.gameObject.SetActive(false);
                return;
            }
            ModifiersText.gameObject.SetActive(true);
            ModifiersText.text = GuiHelper.GetModifiersText(_item.Modifiers);
        }

        private void OnDestroy()
        {
            // Unsubscribing keeps the static LocalizationManager from calling into a destroyed
            // tooltip.
            LocalizationManager.Get.CurrentLanguageChanged -= OnCurrentLanguageChanged;
        }

        private void OnCurrentLanguageChanged()
        {
            UpdateModifiersText();
        }
    }
}
