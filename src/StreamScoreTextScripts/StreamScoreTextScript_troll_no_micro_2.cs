/*
 * True whenever no item is equipped in the Microphone slot. OnScored does nothing, so the
 * condition is never capped.
 */
using StreamGame.Items;
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
    public class StreamScoreTextScript_troll_no_micro_2 : StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Inventory.GetItemInSlot(EquipmentSlotType.Microphone) == null;
        }

        public override void OnScored()
        { }
    }
}
