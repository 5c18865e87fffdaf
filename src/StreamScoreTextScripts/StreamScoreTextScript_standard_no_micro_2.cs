/*
 * Holds whenever the Microphone slot is empty. OnScored is empty, so the condition repeats for as
 * long as the slot stays empty.
 */
using StreamGame.Items;
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
    public class StreamScoreTextScript_standard_no_micro_2 : StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Inventory.GetItemInSlot(EquipmentSlotType.Microphone) == null;
        }

        public override void OnScored()
        { }
    }
}
