/*
 * This replay-commentary event qualifies only while its counter is 0, after day 10, with
 * comment_replays above level 3, a negative voice_gone_debuff duration and a microphone equipped.
 * Every step_1 choice raises the counter, so the event cannot qualify again.
 */
using StreamGame.GameEvents;
using StreamGame.Buffs;
using StreamGame.Items;
// ReSharper disable once CheckNamespace
namespace GameEventScripts {
    public class GameEventScript_comments_replays_1 : GameEventScript {
        public GameEventScript_comments_replays_1() { }
        public override bool CheckConditions() {
            return DayFromStart >= 10 && StreamerActions.GetLevel("comment_replays") > 3 && Globals.Get<int>("comments_replays_1") == 0 && Buffs.GetDuration("voice_gone_debuff") < 0 && Inventory.GetItemInSlot(EquipmentSlotType.Microphone) != null;
        }
        public override void OnChoiceMade(string step, int choice) {
            // Choice 0 adds the 2-day bored_of_replay buff and choice 1 the 4-day cool_replay
            // buff; choice 2 below only counts the event.
            if (step == "step_1" && choice == 0) {
                Globals.Set("comments_replays_1", Globals.Get<int>("comments_replays_1") + 1);
                Buffs.Add("bored_of_replay", 2);
            }
            if (step == "step_1" && choice == 1) {
                Globals.Set("comments_replays_1", Globals.Get<int>("comments_replays_1") + 1);
                Buffs.Add("cool_replay", 4);
            }
            if (step == "step_1" && choice == 2) {
                Globals.Set("comments_replays_1", Globals.Get<int>("comments_replays_1") + 1);
            }
        }
    }
}
