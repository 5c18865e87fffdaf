/*
 * Follows up the incoming raid while event_raid_in is out, adding buffs per choice. Completion
 * sets the value to complete, so the follow-up runs only once.
 */
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;
using UnityEngine;

namespace GameEventScripts {
    public class GameEventScript_raid_out : GameEventScript {
        public override bool CheckConditions() {
            return Globals.Get("event_raid_in") == "out";
        }

        public override CheckChoiceResult CheckChoice(string step, int choice) {
            if (step == "second" && choice == 0) {
                // Choice 0 of second shows only when trolls make up at least a fifth of the
                // followers, for example 20 of 100.
                float trollsProportion = Channel.GetFollowersByPsychotype(Psychotype.Troll) / Channel.FollowersCount;
                return trollsProportion >= 0.2 ? CheckChoiceResult.Ok : CheckChoiceResult.Hide;
            }

            return CheckChoiceResult.Ok;
        }

        public override void OnChoiceMade(string step, int choice) {
            if (step == "start" && choice == 0) {
                Buffs.Add("raid_out_first", 3);
                Buffs.Add("raid_out_first_check", 7);
            }

            // On second, choice 0 adds only the effect buff and choice 1 adds only the check buff.
            if (step == "second" && choice == 0) {
                Buffs.Add("raid_out_second", 5);
            }

            if (step == "second" && choice == 1) {
                Buffs.Add("raid_out_second_check", 7);
            }

            if (step == "third" && choice == 0) {
                Buffs.Add("raid_out_third", 3);
                Buffs.Add("raid_out_third_check", 7);
            }
        }

        public override void OnEventComplete() {
            Globals.Set("event_raid_in", "complete");
        }
    }
}
