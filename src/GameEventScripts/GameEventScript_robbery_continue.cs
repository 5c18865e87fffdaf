/*
 * Continues the robbery chain after day 666 when robbery_ident_fail_1 is exactly 1. The risky
 * step_1 choice rolls mainly on Reflexes. Success raises the StressResist base by 5, while failure
 * ends the game with the negative dead result.
 */
using System;
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;
using UnityEngine;

namespace GameEventScripts {
    public class GameEventScript_robbery_continue : GameEventScript {
        public override bool CheckConditions() {
            return DayFromStart >= 666 && Globals.Get<int>("robbery_ident_fail_1") == 1;
        }

        public override void OnChoiceMade(string step, int choice) {
            if (step == "step_1" && choice == 1) {
                // With Reflexes and Luck progress both at 0.5, the threshold is 45 + 5 = 50, so
                // half the rolls 0..99 reach the success step.
                if (UnityEngine.Random.Range(0, 100) < 90 * Streamer.GetStatProgress(Stat.Reflexes) + 10 * Streamer.GetStatProgress(Stat.Luck)) {
                    NextStep = "step_12_success";
                } else {
                    NextStep = "step_12_fail";
                }
            }

            if (step == "step_12_success" && choice == 0) {
                Streamer.GetSkill(Skill.StressResist).Base += 5;
            }

            if (step == "step_12_fail" && choice == 0) {
                GameOver("dead", GameOverReasonType.Negative);
            }

            if (step == "step_11" && choice == 0) {
                // Choosing step_11 instead lowers the StressResist base by 5.
                Streamer.GetSkill(Skill.StressResist).Base -= 5;
            }
        }
    }
}
