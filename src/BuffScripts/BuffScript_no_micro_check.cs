/*
 * Checks the microphone slot every day: it applies no_micro_debuff with duration 0 while the slot
 * is empty (null) and removes it as soon as a microphone is equipped.
 */
using StreamGame.Buffs;
using StreamGame.Items;
// ReSharper disable once CheckNamespace
namespace BuffScripts {
    public class BuffScript_no_micro_check : BuffScript {
        public BuffScript_no_micro_check() { }
        public override void OnNextDay() {
            if (Inventory.GetItemInSlot(EquipmentSlotType.Microphone) == null) {
                Buffs.Add("no_micro_debuff", 0);
            } else {
                Buffs.Remove("no_micro_debuff");
            }
        }
    }
}
