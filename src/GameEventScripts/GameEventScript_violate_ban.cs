/*
 * Fires once ban points reach 2. Choice 0 on step_1 sets them to 99, one short of violate_ban_2's
 * threshold of 100.
 */
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;
using UnityEngine;

namespace GameEventScripts {
    public class GameEventScript_violate_ban : GameEventScript {
        public override bool CheckConditions() {
            return Globals.Get<int>("ban_points") >= 2;
        }

        public override void OnChoiceMade(string step, int choice) {
            if (step == "step_1" && choice == 0) {
                Globals.Set("ban_points", 99);
            }
        }
    }
}
