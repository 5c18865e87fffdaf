/*
 * One held copy of an item. Index is its inventory position, or -1 once removed. IsDefault marks
 * slot fillers.
 */
namespace StreamGame.Items
{
    public class ItemInstance : IItemInstance
    {
        public ItemInstance(Item item, bool isDefault = false)
        {
            Item = item;
            IsDefault = isDefault;
        }

        public Item Item { get; private set; }
        public int Index { get; set; }
        public bool IsEquipped { get; set; }
        public bool IsDefault { get; private set; }
    }
}
