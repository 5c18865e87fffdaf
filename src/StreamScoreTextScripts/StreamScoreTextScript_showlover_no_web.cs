/*
 * Holds whenever the Webcam equipment slot is empty. OnScored changes nothing, so no counter
 * limits how often it holds.
 */
using StreamGame.Items;
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
    public class StreamScoreTextScript_showlover_no_web : StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Inventory.GetItemInSlot(EquipmentSlotType.Webcam) == null;
        }

        public override void OnScored()
        { }
    }
}
