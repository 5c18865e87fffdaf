/*
 * Gates the choices of an example event's start step on the streamer's stat totals. The event
 * never qualifies through its own conditions, because CheckConditions returns false.
 */
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;
using UnityEngine;

namespace GameEventScripts {
    public class GameEventScript_example_conditional_choices : GameEventScript {
        public override bool CheckConditions() {
            return false;
        }

        public override CheckChoiceResult CheckChoice(string step, int choice) {
            // A Voice total of exactly 15 still disables choice 0, and 16 or more enables it.
            // Choice 1 below uses the same cutoff on Appearance.
            if (step == "start" && choice == 0 && Streamer.GetStat(Stat.Voice).Total <= 15) {
                return CheckChoiceResult.Disable;
            }

            if (step == "start" && choice == 1 && Streamer.GetStat(Stat.Appearance).Total <= 15) {
                return CheckChoiceResult.Disable;
            }

            // Unlike the two checks above, choice 3 is hidden outright when Intelligence is below
            // 20. Choice 2 and every other step fall through to Ok.
            if (step == "start" && choice == 3 && Streamer.GetStat(Stat.Intelligence).Total < 20) {
                return CheckChoiceResult.Hide;
            }
            
            return CheckChoiceResult.Ok;
        }
    }
}
