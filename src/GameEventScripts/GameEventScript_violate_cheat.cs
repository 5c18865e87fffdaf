/*
 * Penalizes cheating once the cheating counter reaches 4. Either step_1 choice resets the counter
 * to 0, adds ban points and takes the stream offline as banned.
 */
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;
using UnityEngine;

namespace GameEventScripts {
    public class GameEventScript_violate_cheat : GameEventScript {
        public override bool CheckConditions() {
            return Globals.Get<int>("cheating") >= 4;
        }

        public override void OnChoiceMade(string step, int choice) {
            // Choice 0 costs 2 ban points and 10 offline. Choice 1 costs 1 point and 5.
            if (step == "step_1" && choice == 0) {
                Globals.Set("ban_points", Globals.Get<int>("ban_points") + 2);
                Globals.Set("cheating", 0);
                Channel.SetStreamOffline(10, StreamOfflineType.Banned);
            }

            if (step == "step_1" && choice == 1) {
                Globals.Set("ban_points", Globals.Get<int>("ban_points") + 1);
                Globals.Set("cheating", 0);
                Channel.SetStreamOffline(5, StreamOfflineType.Banned);
            }
        }
    }
}
