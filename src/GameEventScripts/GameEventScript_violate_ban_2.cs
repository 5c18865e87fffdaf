/*
 * Ends the game with the negative ban result once ban points reach 100. After violate_ban sets
 * them to 99, at least one more point is needed.
 */
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;
using UnityEngine;

namespace GameEventScripts {
    public class GameEventScript_violate_ban_2 : GameEventScript {
        public override bool CheckConditions() {
            return Globals.Get<int>("ban_points") >= 100;
        }

        public override void OnChoiceMade(string step, int choice) {
            if (step == "step_1" && choice == 0) {
                GameOver("ban", GameOverReasonType.Negative);
            }
        }
    }
}
