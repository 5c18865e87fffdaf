/*
 * Declares equipment slots, item rarities, a read-only item instance view and string-id-keyed
 * inventory and shop operations for a streamer.
 */
namespace StreamGame.Items
{
    public enum EquipmentSlotType
    {
        Mouse,
        Keyboard,
        Webcam,
        PC,
        Microphone
    }

    /// <summary>
    /// Pairs an Item with its index and whether it is equipped or a default item.
    /// </summary>
    public interface IItemInstance
    {
        Item Item { get; }

        int Index { get; }
        bool IsEquipped { get; }
        bool IsDefault { get; }
    }

    /// <summary>
    /// Owned items and shop items are tracked through separate calls, each addressed by string item
    /// id.
    /// </summary>
    public interface IScriptStreamerInventory
    {
        bool HasItem(string id);
        int GetItemCount(string id);

        /// <summary>
        /// Reports the equipped item for a slot by its string id rather than as an instance.
        /// </summary>
        string GetItemInSlot(EquipmentSlotType slot);

        void AddItem(string id);
        void RemoveItem(string id);

        void AddItemToShop(string id);
        void RemoveItemFromShop(string id);
        bool HasItemInShop(string id);

        void EquipItem(string id, bool addNew);
    }

    public enum ItemRarity
    {
        Common,
        Epic,
        Legendary
    }
}
