/*
 * Ends the game with the positive time result once the game Date reaches the given date string and
 * choice 0 is picked on step_1.
 */
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;
using UnityEngine;

namespace GameEventScripts {
    public class GameEventScript_time_out : GameEventScript {
        public override bool CheckConditions() {
            return Date >= "01.01.2015";
        }

        public override void OnEventStarting() {
        }

        public override void OnChoiceMade(string step, int choice) {
            if (step == "step_1" && choice == 0) {
                GameOver("time", GameOverReasonType.Positive);
            }
        }
    }
}
