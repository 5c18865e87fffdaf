/*
 * Follows a failed robbery from day 290 when robbery_fail is exactly 1. The step_1 memory attempt
 * rolls mainly on Intelligence. Confirming robbery_ident_success gives back 300 cash, and both
 * ident failure steps raise robbery_ident_fail_1, the value robbery_continue checks.
 */
using System;
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;
using UnityEngine;

namespace GameEventScripts {
    public class GameEventScript_robbery_identification : GameEventScript {
        public override bool CheckConditions() {
            return DayFromStart >= 290 && Globals.Get<int>("robbery_fail") == 1;
        }

        public override void OnChoiceMade(string step, int choice) {
            if (step == "step_1" && choice == 3) {
                // With Intelligence and Luck progress both at 0.5, the threshold is 45 + 5 = 50.
                if (UnityEngine.Random.Range(0, 100) < 90 * Streamer.GetStatProgress(Stat.Intelligence) + 10 * Streamer.GetStatProgress(Stat.Luck)) {
                    NextStep = "robbery_ident_memory_success";
                } else {
                    NextStep = "robbery_ident_memory_fail";
                }
            }

            if (step == "robbery_ident_success" && choice == 0) {
                Streamer.Cash = Streamer.Cash + 300;
            }

            if (step == "robbery_ident_fail_1" && choice == 0) {
                Globals.Set("robbery_ident_fail_1", Globals.Get<int>("robbery_ident_fail_1") + 1);
            }

            if (step == "robbery_ident_fail_2" && choice == 0) {
                // Both failure steps raise the same key, so robbery_continue's check for exactly 1
                // holds after one of them.
                Globals.Set("robbery_ident_fail_1", Globals.Get<int>("robbery_ident_fail_1") + 1);
            }
        }
    }
}
