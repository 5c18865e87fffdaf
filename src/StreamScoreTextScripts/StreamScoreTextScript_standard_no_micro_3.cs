/*
 * True whenever GetItemInSlot returns null for the Microphone slot. OnScored has no effect, so no
 * counter limits it.
 */
using StreamGame.Items;
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
    public class StreamScoreTextScript_standard_no_micro_3 : StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Inventory.GetItemInSlot(EquipmentSlotType.Microphone) == null;
        }

        public override void OnScored()
        { }
    }
}
