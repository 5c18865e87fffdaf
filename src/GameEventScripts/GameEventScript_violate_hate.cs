/*
 * Penalizes hate speech once the hatespeech counter reaches 4. Each penalty resets the counter to
 * 0, adds ban points and sets the stream offline as banned.
 */
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;
using UnityEngine;

namespace GameEventScripts {
    public class GameEventScript_violate_hate : GameEventScript {
        public override bool CheckConditions() {
            return Globals.Get<int>("hatespeech") >= 4;
        }

        public override void OnChoiceMade(string step, int choice) {
            // Choice 0 on step_2 costs 2 ban points and 15 offline. Choice 1 on step_1 costs 1
            // point and 10.
            if (step == "step_2" && choice == 0) {
                Globals.Set("ban_points", Globals.Get<int>("ban_points") + 2);
                Globals.Set("hatespeech", 0);
                Channel.SetStreamOffline(15, StreamOfflineType.Banned);
            }

            if (step == "step_1" && choice == 1) {
                Globals.Set("ban_points", Globals.Get<int>("ban_points") + 1);
                Globals.Set("hatespeech", 0);
                Channel.SetStreamOffline(10, StreamOfflineType.Banned);
            }
        }
    }
}
