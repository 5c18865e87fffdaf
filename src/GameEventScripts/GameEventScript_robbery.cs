/*
 * Plays a one-time robbery after day 287 that needs both a microphone and a webcam equipped.
 * Choices 1 and 2 on step_1 roll for success and route to an outcome step. Confirming an outcome
 * step with choice 0 applies its buffs, its losses and the robbery_fail count that
 * robbery_identification reads. Completion sets event_robbery so the event does not repeat.
 */
using System;
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;
using StreamGame.Items;
using UnityEngine;

namespace GameEventScripts {
    public class GameEventScript_robbery : GameEventScript {
        public override bool CheckConditions() {
            return DayFromStart >= 287 && !Globals.IsSet("event_robbery") && Inventory.GetItemInSlot(EquipmentSlotType.Microphone) != null && Inventory.GetItemInSlot(EquipmentSlotType.Webcam) != null;
        }

        public override void OnChoiceMade(string step, int choice) {
            if (step == "step_1" && choice == 1) {
                // This rolls 0..99. With Reflexes and Luck progress both at 0.5, the threshold is
                // 20 + 5 = 25, so 25 of 100 rolls succeed.
                if (UnityEngine.Random.Range(0, 100) < 40 * Streamer.GetStatProgress(Stat.Reflexes) + 10 * Streamer.GetStatProgress(Stat.Luck)) {
                    NextStep = "robbery_1x1_success";
                } else {
                    NextStep = "robbery_1x1_fail";
                }
            }

            if (step == "step_1" && choice == 2) {
                if (UnityEngine.Random.Range(0, 100) < 25 * Streamer.GetStatProgress(Stat.Reflexes) + 25 * Streamer.GetStatProgress(Stat.Intelligence)) {
                    NextStep = "robbery_trap_success";
                } else {
                    NextStep = "robbery_trap_fail";
                }
            }

            // These blocks test the current step, so they run on a later call than the step_1
            // roll. Every outcome gets both buffs.
            if (step == "robbery_hide" || step == "robbery_1x1_success" || step == "robbery_1x1_fail" || step == "robbery_trap_success" || step == "robbery_trap_fail" || step == "robbery_ignore") {
                if (choice == 0) {
                    Buffs.Add("robbery_buff", 21);
                    Buffs.Add("robbery_check", 7);
                }
            }

            if (step == "robbery_hide" || step == "robbery_1x1_fail" || step == "robbery_trap_fail") {
                if (choice == 0) {
                    // Both slots were non-null when the event became eligible. Hiding and the two
                    // failures lose the microphone and webcam, while ignore keeps them.
                    Inventory.RemoveItem(Inventory.GetItemInSlot(EquipmentSlotType.Microphone));
                    Inventory.RemoveItem(Inventory.GetItemInSlot(EquipmentSlotType.Webcam));
                }
            }

            if (step == "robbery_hide" || step == "robbery_1x1_fail" || step == "robbery_trap_fail" || step == "robbery_ignore") {
                if (choice == 0) {
                    // Every outcome except the two successes costs 300 cash and adds one to
                    // robbery_fail.
                    Streamer.Cash = Streamer.Cash - 300;
                    Globals.Set("robbery_fail", Globals.Get<int>("robbery_fail") + 1);
                }
            }
        }

        public override void OnEventComplete() {
            Globals.Set("event_robbery", 1);
        }
    }
}
