/*
 * Multi-step event that trades equipped gear for stat gains. It needs its date threshold and all
 * five of the PC, keyboard, mouse, microphone and webcam slots filled, with the PC, keyboard and
 * mouse slots not holding their _1 items. Steps step_2 to step_4 each remove one slot's item and
 * add 3 to a matching stat base, and step_5 adds two buffs and raises computer_cooked.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using StreamGame.Items;
using UnityEngine;

namespace GameEventScripts
{
    public class GameEventScript_cook_computer : GameEventScript
    {
        public override bool CheckConditions()
        {
            // Each slot that a later step empties is required to be filled here, so every
            // RemoveItem call below receives that slot's current item.
            return Date >= "01.09.2013" && Inventory.GetItemInSlot(EquipmentSlotType.PC) != null && Inventory.GetItemInSlot(EquipmentSlotType.PC) != "pc_1"
            && Inventory.GetItemInSlot(EquipmentSlotType.Keyboard) != "keyboard_1" && Inventory.GetItemInSlot(EquipmentSlotType.Mouse) != "mouse_1" && Inventory.GetItemInSlot(EquipmentSlotType.Keyboard) != null
            && Inventory.GetItemInSlot(EquipmentSlotType.Mouse) != null && Inventory.GetItemInSlot(EquipmentSlotType.Microphone) != null && Inventory.GetItemInSlot(EquipmentSlotType.Webcam) != null;
        }

        public override CheckChoiceResult CheckChoice(string step, int choice)
        {
            // Choice 1 on step_1 needs an Intelligence total of at least 8; the gate reads Total,
            // while the rewards below raise Base.
            if (step == "step_1" && choice == 1 && Streamer.GetStat(Stat.Intelligence).Total < 8)
            {
                return CheckChoiceResult.Disable;
            }

            return CheckChoiceResult.Ok;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            // step_1 choice 0 sets computer_cooked to 1, and step_5 adds 1 to it, so a run through
            // both ends at 2.
            if (step == "step_1" && choice == 0)
            {
                Globals.Set("computer_cooked", 1);
            }

            if (step == "step_2" && choice == 0)
            {
                Streamer.GetStat(Stat.Intelligence).Base += 3;
                Inventory.RemoveItem(Inventory.GetItemInSlot(EquipmentSlotType.PC));
            }

            if (step == "step_2" && choice == 1)
            {
                Streamer.GetStat(Stat.Emotionality).Base += 3;
                Inventory.RemoveItem(Inventory.GetItemInSlot(EquipmentSlotType.PC));
            }

            if (step == "step_3" && choice == 0)
            {
                Streamer.GetStat(Stat.Luck).Base += 3;
                Inventory.RemoveItem(Inventory.GetItemInSlot(EquipmentSlotType.Mouse));
            }

            if (step == "step_3" && choice == 1)
            {
                Streamer.GetStat(Stat.Reflexes).Base += 3;
                Inventory.RemoveItem(Inventory.GetItemInSlot(EquipmentSlotType.Keyboard));
            }

            if (step == "step_4" && choice == 0)
            {
                Streamer.GetStat(Stat.Voice).Base += 3;
                Inventory.RemoveItem(Inventory.GetItemInSlot(EquipmentSlotType.Microphone));
            }

            if (step == "step_4" && choice == 1)
            {
                Streamer.GetStat(Stat.Appearance).Base += 3;
                Inventory.RemoveItem(Inventory.GetItemInSlot(EquipmentSlotType.Webcam));
            }


            // The combined option gives both +3 gains of choices 0 and 1, but it costs 30
            // StressResist skill base and removes both the microphone and the webcam.
            if (step == "step_4" && choice == 2)
            {
                Streamer.GetStat(Stat.Voice).Base += 3;
                Streamer.GetStat(Stat.Appearance).Base += 3;
                Streamer.GetSkill(Skill.StressResist).Base -= 30;
                Inventory.RemoveItem(Inventory.GetItemInSlot(EquipmentSlotType.Microphone));
                Inventory.RemoveItem(Inventory.GetItemInSlot(EquipmentSlotType.Webcam));
            }

            // Finishing adds cook_buff lasting 14 and cook_score_check lasting 7.
            if (step == "step_5" && choice == 0)
            {
                Buffs.Add("cook_buff", 14);
                Buffs.Add("cook_score_check", 7);
                Globals.Set("computer_cooked", Globals.Get<int>("computer_cooked") + 1);
            }
        }
    }
}
