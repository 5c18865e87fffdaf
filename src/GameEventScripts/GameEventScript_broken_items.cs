/*
 * Picks one equipped item from a fixed list of breakable item ids and lets the player discard it
 * (choice 0), repair it themselves (choice 1) or pay for a professional repair (choice 2). It can
 * only fire after day 180 and a luck-weighted roll. CheckConditions and OnEventStarting test the
 * slots against _breakableItems in the same way, and OnEventStarting routes to a step named after
 * the chosen slot. CheckChoice and OnChoiceMade key off those slot names. Each repair rolls once
 * to pick a success or a fail step, and confirming a fail step removes the slot's item.
 */
using System.Collections.Generic;
using System.Linq;
using StreamGame.Base;
using StreamGame.GameEvents;
using StreamGame.Items;
using StreamGame.Util;
using UnityEngine;

namespace GameEventScripts
{
    //Что-то сломалось в настройке
    public class GameEventScript_broken_items : GameEventScript
    {
        /// <summary>
        /// Maps each slot to the item ids that can break in it; an item not listed here, or an
        /// empty slot, is never chosen. The slot names double as step names, so a new slot here
        /// also needs matching step data and branches below.
        /// </summary>
        private readonly Dictionary<EquipmentSlotType, string[]> _breakableItems = new Dictionary<EquipmentSlotType, string[]>
        {
            {EquipmentSlotType.Keyboard, new[] {"keyboard_2", "keyboard_3", "keyboard_4", "keyboard_5", "keyboard_6"}},
            {EquipmentSlotType.PC, new[] {"pc_2", "pc_3", "pc_4"}},
            {EquipmentSlotType.Mouse, new[] {"mouse_2", "mouse_3", "mouse_4", "mouse_31"}},
            {EquipmentSlotType.Webcam, new[] {"webcam_1", "webcam_2", "webcam_3", "webcam_4"}},
            {EquipmentSlotType.Microphone, new[] {"micro_1", "micro_2", "micro_3", "micro_4"}}
        };

        public override bool CheckConditions()
        {
            // True if at least one slot holds a listed item. Every EquipmentSlotType value is used
            // as a dictionary key here, so each value needs an entry in _breakableItems.
            bool anyItemToBreak =
                EnumHelper<EquipmentSlotType>.All.Any(slotType => _breakableItems[slotType].Contains(Inventory.GetItemInSlot(slotType)));

            // Unity's int Random.Range excludes its upper bound, so the roll is 0–99 and must
            // exceed 38 + 70×luck progress. With luck progress 0.5 the bar is 73, so only rolls
            // 74–99 (26 of 100) pass. Higher luck makes breakage rarer.
            return DayFromStart >= 180 && Random.Range(0, 100) > 38 + 70 * Streamer.GetStatProgress(Stat.Luck)
                   && anyItemToBreak;
        }

        public override void OnEventStarting()
        {
            // Uses the same test as CheckConditions but collects the matching slots so one can be
            // picked uniformly. The list is non-empty whenever CheckConditions passed on the same
            // inventory.
            List<EquipmentSlotType> breakableItems = _breakableItems.Keys
                .Where(slotType => _breakableItems[slotType].Contains(Inventory.GetItemInSlot(slotType))).ToList();

            EquipmentSlotType slot = breakableItems[Random.Range(0, breakableItems.Count)];
            // The enum name becomes the step id, e.g. EquipmentSlotType.Mouse routes to step
            // "Mouse".
            NextStep = slot.ToString();
        }

        /// <summary>
        /// Disables the paid repair when cash is below its price. The thresholds here (PC 150,
        /// Mouse and Keyboard 30, Webcam and Microphone 50) must stay equal to the amounts deducted
        /// on the matching prorepair_success steps in OnChoiceMade.
        /// </summary>
        public override CheckChoiceResult CheckChoice(string step, int choice)
        {
            if (step == "PC" && choice == 2 && Streamer.Cash < 150)
            {
                return CheckChoiceResult.Disable;
            }

            if (step == "Mouse" && choice == 2 && Streamer.Cash < 30)
            {
                return CheckChoiceResult.Disable;
            }

            if (step == "Keyboard" && choice == 2 && Streamer.Cash < 30)
            {
                return CheckChoiceResult.Disable;
            }

            if (step == "Webcam" && choice == 2 && Streamer.Cash < 50)
            {
                return CheckChoiceResult.Disable;
            }

            if (step == "Microphone" && choice == 2 && Streamer.Cash < 50)
            {
                return CheckChoiceResult.Disable;
            }

            return CheckChoiceResult.Ok;
        }

        /// <summary>
        /// Each if is tested in turn rather than as an else-chain, but every step and choice pair
        /// matches at most one block. Choices 1 and 2 on a slot step only set NextStep; removal and
        /// payment happen when a later step is confirmed with choice 0.
        /// </summary>
        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "PC" && choice == 0)
            {
                Inventory.RemoveItem(Inventory.GetItemInSlot(EquipmentSlotType.PC));
            }

            if (step == "pc_repair_fail" && choice == 0)
            {
                Inventory.RemoveItem(Inventory.GetItemInSlot(EquipmentSlotType.PC));
            }

            if (step == "pc_prorepair_fail" && choice == 0)
            {
                Inventory.RemoveItem(Inventory.GetItemInSlot(EquipmentSlotType.PC));
            }

            if (step == "PC" && choice == 1)
            {
                // Self-repair succeeds when the 0–99 roll is below 30×intelligence + 55×technology
                // + 5×luck progress. With all three at 0.5 the bar is 45, so 45 of 100 rolls
                // succeed. Every slot uses this same formula.
                NextStep = Random.Range(0, 100) < 30 * Streamer.GetStatProgress(Stat.Intelligence) + 55 * Streamer.GetSkillProgress(Skill.Technology) + 5f * Streamer.GetStatProgress(Stat.Luck)
                    ? "pc_repair_success"
                    : "pc_repair_fail";
            }

            if (step == "PC" && choice == 2)
            {
                // Paid repair for PC, mouse and keyboard succeeds below 80 + 20×luck progress,
                // e.g. 90 at luck 0.5.
                NextStep = Random.Range(0, 100) < 80 + 20 * Streamer.GetStatProgress(Stat.Luck)
                    ? "pc_prorepair_success"
                    : "pc_prorepair_fail";
            }

            if (step == "Mouse" && choice == 0)
            {
                Inventory.RemoveItem(Inventory.GetItemInSlot(EquipmentSlotType.Mouse));
            }

            if (step == "Mouse" && choice == 1)
            {
                NextStep = Random.Range(0, 100) < 30 * Streamer.GetStatProgress(Stat.Intelligence) + 55 * Streamer.GetSkillProgress(Skill.Technology) + 5f * Streamer.GetStatProgress(Stat.Luck)
                    ? "mouse_repair_success"
                    : "mouse_repair_fail";
            }

            if (step == "mouse_repair_fail" && choice == 0)
            {
                Inventory.RemoveItem(Inventory.GetItemInSlot(EquipmentSlotType.Mouse));
            }

            if (step == "mouse_prorepair_fail" && choice == 0)
            {
                Inventory.RemoveItem(Inventory.GetItemInSlot(EquipmentSlotType.Mouse));
            }

            if (step == "Mouse" && choice == 2)
            {
                NextStep = Random.Range(0, 100) < 80 + 20 * Streamer.GetStatProgress(Stat.Luck)
                    ? "mouse_prorepair_success"
                    : "mouse_prorepair_fail";
            }

            if (step == "Keyboard" && choice == 0)
            {
                Inventory.RemoveItem(Inventory.GetItemInSlot(EquipmentSlotType.Keyboard));
            }

            if (step == "Keyboard" && choice == 1)
            {
                NextStep = Random.Range(0, 100) < 30 * Streamer.GetStatProgress(Stat.Intelligence) + 55 * Streamer.GetSkillProgress(Skill.Technology) + 5f * Streamer.GetStatProgress(Stat.Luck)
                    ? "keyboard_repair_success"
                    : "keyboard_repair_fail";
            }

            if (step == "Keyboard" && choice == 2)
            {
                NextStep = Random.Range(0, 100) < 80 + 20 * Streamer.GetStatProgress(Stat.Luck)
                    ? "keyboard_prorepair_success"
                    : "keyboard_prorepair_fail";
            }

            if (step == "keyboard_repair_fail" && choice == 0)
            {
                Inventory.RemoveItem(Inventory.GetItemInSlot(EquipmentSlotType.Keyboard));
            }

            if (step == "keyboard_prorepair_fail" && choice == 0)
            {
                Inventory.RemoveItem(Inventory.GetItemInSlot(EquipmentSlotType.Keyboard));
            }

            if (step == "Webcam" && choice == 0)
            {
                Inventory.RemoveItem(Inventory.GetItemInSlot(EquipmentSlotType.Webcam));
            }

            if (step == "Webcam" && choice == 1)
            {
                NextStep = Random.Range(0, 100) < 30 * Streamer.GetStatProgress(Stat.Intelligence) + 55 * Streamer.GetSkillProgress(Skill.Technology) + 5f * Streamer.GetStatProgress(Stat.Luck)
                    ? "webcam_repair_success"
                    : "webcam_repair_fail";
            }

            if (step == "Webcam" && choice == 2)
            {
                // Webcam and microphone paid repairs use a lower base of 75 + 25×luck progress. At
                // luck 0.5 that is 87.5, so rolls 0–87 succeed.
                NextStep = Random.Range(0, 100) < 75 + 25 * Streamer.GetStatProgress(Stat.Luck)
                    ? "webcam_prorepair_success"
                    : "webcam_prorepair_fail";
            }

            if (step == "webcam_repair_fail" && choice == 0)
            {
                Inventory.RemoveItem(Inventory.GetItemInSlot(EquipmentSlotType.Webcam));
            }

            if (step == "webcam_prorepair_fail" && choice == 0)
            {
                Inventory.RemoveItem(Inventory.GetItemInSlot(EquipmentSlotType.Webcam));
            }

            if (step == "Microphone" && choice == 0)
            {
                Inventory.RemoveItem(Inventory.GetItemInSlot(EquipmentSlotType.Microphone));
            }

            if (step == "Microphone" && choice == 1)
            {
                NextStep = Random.Range(0, 100) < 30 * Streamer.GetStatProgress(Stat.Intelligence) + 55 * Streamer.GetSkillProgress(Skill.Technology) + 5f * Streamer.GetStatProgress(Stat.Luck)
                    ? "microphone_repair_success"
                    : "microphone_repair_fail";
            }

            if (step == "Microphone" && choice == 2)
            {
                NextStep = Random.Range(0, 100) < 75 + 25 * Streamer.GetStatProgress(Stat.Luck)
                    ? "microphone_prorepair_success"
                    : "microphone_prorepair_fail";
            }

            if (step == "microphone_repair_fail" && choice == 0)
            {
                Inventory.RemoveItem(Inventory.GetItemInSlot(EquipmentSlotType.Microphone));
            }

            if (step == "microphone_prorepair_fail" && choice == 0)
            {
                Inventory.RemoveItem(Inventory.GetItemInSlot(EquipmentSlotType.Microphone));
            }


            // The professional fee is charged only when the success step is confirmed. The
            // prorepair_fail steps above remove the item without taking cash.
            if ((step == "pc_prorepair_success") && choice == 0)
            {
                Streamer.Cash -= 150;
            }

            if ((step == "mouse_prorepair_success") && choice == 0)
            {
                Streamer.Cash -= 30;
            }

            if ((step == "keyboard_prorepair_success") && choice == 0)
            {
                Streamer.Cash -= 30;
            }

            if ((step == "webcam_prorepair_success") && choice == 0)
            {
                Streamer.Cash -= 50;
            }

            if ((step == "microphone_prorepair_success") && choice == 0)
            {
                Streamer.Cash -= 50;
            }
        }
    }
}
