/*
 * Ends the game with the positive millionaire result once cash reaches 100000 and the player picks
 * choice 0 on step_1.
 */
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;
using UnityEngine;

namespace GameEventScripts {
    public class GameEventScript_much_money : GameEventScript {
        public override bool CheckConditions() {
            // Exactly 100000 cash already qualifies.
            return Streamer.Cash >= 100000;
        }

        public override void OnEventStarting() {
        }

        public override void OnChoiceMade(string step, int choice) {
            if (step == "step_1" && choice == 0) {
                GameOver("millionaire", GameOverReasonType.Positive);
            }
        }
    }
}
