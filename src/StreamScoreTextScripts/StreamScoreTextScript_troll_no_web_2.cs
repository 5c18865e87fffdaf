/*
 * Capped no-webcam check with its own global, score_troll_no_web_2. It is true while the Webcam
 * slot is empty and that global is below 5, and each OnScored call adds 1 to it.
 */
using StreamGame.Items;
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
    public class StreamScoreTextScript_troll_no_web_2 : StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Inventory.GetItemInSlot(EquipmentSlotType.Webcam) == null && Globals.Get<int>("score_troll_no_web_2") < 5;
        }

        public override void OnScored()
        {
            Globals.Set("score_troll_no_web_2", Globals.Get<int>("score_troll_no_web_2") + 1);
        }
    }
}
