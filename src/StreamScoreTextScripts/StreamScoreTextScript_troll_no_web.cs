/*
 * Holds while the Webcam slot is empty and score_troll_no_web is below 5. Each OnScored call adds
 * 1 to that global, so at 5 it is false even with no webcam.
 */
using StreamGame.Items;
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
    public class StreamScoreTextScript_troll_no_web : StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Inventory.GetItemInSlot(EquipmentSlotType.Webcam) == null && Globals.Get<int>("score_troll_no_web") < 5;
        }

        public override void OnScored()
        {
            Globals.Set("score_troll_no_web", Globals.Get<int>("score_troll_no_web") + 1);
        }
    }
}
