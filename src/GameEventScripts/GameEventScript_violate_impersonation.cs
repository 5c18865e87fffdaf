/*
 * Penalizes impersonation once its counter reaches 4. Either step_1 choice resets it to 0, adds
 * ban points and sets the stream offline as banned.
 */
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;
using UnityEngine;

namespace GameEventScripts {
    public class GameEventScript_violate_impersonation : GameEventScript {
        public override bool CheckConditions() {
            return Globals.Get<int>("impersonation") >= 4;
        }

        public override void OnChoiceMade(string step, int choice) {
            // Choice 0 costs 3 ban points and 20 offline. Choice 1 costs 2 points and 15.
            if (step == "step_1" && choice == 0) {
                Globals.Set("ban_points", Globals.Get<int>("ban_points") + 3);
                Globals.Set("impersonation", 0);
                Channel.SetStreamOffline(20, StreamOfflineType.Banned);
            }

            if (step == "step_1" && choice == 1) {
                Globals.Set("ban_points", Globals.Get<int>("ban_points") + 2);
                Globals.Set("impersonation", 0);
                Channel.SetStreamOffline(15, StreamOfflineType.Banned);
            }
        }
    }
}
