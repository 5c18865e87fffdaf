/*
 * An item's data, readable from outside but set only inside the class. Its modifiers default to an
 * empty read-only list.
 */
using System.Collections.Generic;
using StreamGame.Modifiers;

namespace StreamGame.Items
{
    public class Item
    {
        private Item()
        {
            Modifiers = new List<IModifier>().AsReadOnly();
        }

        public string Id { get; private set; }
        /// <summary>
        /// Text ids are built from Id. An Id of "hat" gives "item_hat" and "item_hat_description".
        /// </summary>
        public string Name => "item_" + Id;
        public string Description => "item_" + Id + "_description";
        public EquipmentSlotType Slot { get; private set; }
        public string Icon { get; private set; }
        public int Price { get; private set; }
        public IList<IModifier> Modifiers { get; private set; }
        public ItemRarity Rarity { get; private set; }
        public int SellPrice { get; private set; }
        public int BitrateMax { get; private set; }
        public string Animation { get; private set; }
    }
}
