/*
 * Second tutorial prompt, for players who have a microphone and a webcam equipped but the webcam
 * or chat visual setting at 0. step_1 choice 0 sets tutorial to 3 and replaces the tutorial_1 buff
 * with tutorial_2.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using StreamGame.Items;
using System.Collections.Generic;
using UnityEngine;

namespace GameEventScripts
{
    public class GameEventScript_tutorial_2 : GameEventScript
    {
        public override bool CheckConditions()
        {
            // Checked only on days 8, 15, 22 and every 7 days after up to 120, 17 days in all.
            // Tutorial value 1 is accepted too, so a player who owned the gear on day 8, and so
            // never met tutorial_1's empty-slot test, still reaches this prompt.
            return (DayFromStart == 8 || DayFromStart == 15 || DayFromStart == 22 || DayFromStart == 29 || DayFromStart == 36 || DayFromStart == 43 || DayFromStart == 50 ||
                DayFromStart == 57 || DayFromStart == 64 || DayFromStart == 71 || DayFromStart == 78 || DayFromStart == 85 || DayFromStart == 92 || DayFromStart == 99 ||
                DayFromStart == 106 || DayFromStart == 113 || DayFromStart == 120) &&
                (Globals.Get<int>("tutorial") == 2 || Globals.Get<int>("tutorial") == 1) &&
                (Inventory.GetItemInSlot(EquipmentSlotType.Microphone) != null && Inventory.GetItemInSlot(EquipmentSlotType.Webcam) != null) && 
                (StreamSettings.GetVisualSettingValue(VisualSettingsType.Webcam) == 0 || StreamSettings.GetVisualSettingValue(VisualSettingsType.Chat) == 0) ;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "step_1" && choice == 0)
            {
                Globals.Set("tutorial", 3);
                Buffs.Add("tutorial_2", 30);
                Buffs.Remove("tutorial_1");
            }
        }
    }
}
