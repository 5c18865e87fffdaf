/*
 * Checks the webcam slot every day: it applies no_webcam_debuff with duration 0 while the slot is
 * empty (null) and removes it as soon as a webcam is equipped.
 */
using StreamGame.Buffs;
using StreamGame.Items;
// ReSharper disable once CheckNamespace
namespace BuffScripts {
    public class BuffScript_no_webcam_check : BuffScript {
        public BuffScript_no_webcam_check() { }
        public override void OnNextDay() {
            if (Inventory.GetItemInSlot(EquipmentSlotType.Webcam) == null) {
                Buffs.Add("no_webcam_debuff", 0);
            } else {
                Buffs.Remove("no_webcam_debuff");
            }
        }
    }
}
