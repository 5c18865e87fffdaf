/*
 * Holds whenever the Microphone slot is empty, with no year check. OnScored changes nothing, so no
 * counter limits it.
 */
using StreamGame.Items;
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
    public class StreamScoreTextScript_showlover_no_micro_2 : StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Inventory.GetItemInSlot(EquipmentSlotType.Microphone) == null;
        }

        public override void OnScored()
        { }
    }
}
