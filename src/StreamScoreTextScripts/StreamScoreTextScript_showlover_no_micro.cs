/*
 * Holds when the Microphone slot is empty and Date.Year is exactly 2012; in any other year it is
 * false. OnScored changes nothing.
 */
using StreamGame.Base;
using StreamGame.Items;
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
    public class StreamScoreTextScript_showlover_no_micro : StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Inventory.GetItemInSlot(EquipmentSlotType.Microphone) == null && Date.Year == 2012;
        }

        public override void OnScored()
        { }
    }
}
