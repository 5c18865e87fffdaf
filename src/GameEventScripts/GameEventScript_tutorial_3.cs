/*
 * Third tutorial prompt, for players with a microphone and a webcam equipped and both the webcam
 * and chat visual settings above 0, the inverse of tutorial_2's setting test. step_1 choice 0 sets
 * tutorial to 4, swaps the tutorial_2 buff for tutorial_3, grants 10 technology points and turns
 * on the TechnologyPointsGrowth mechanic.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using System.Collections.Generic;
using UnityEngine;

namespace GameEventScripts
{
    public class GameEventScript_tutorial_3 : GameEventScript
    {
        public override bool CheckConditions()
        {
            // Uses the same 17 weekly days as tutorial_2 and accepts tutorial values 1, 2 or 3, so
            // a player whose setup already meets these rules skips straight to this prompt.
            return (DayFromStart == 8 || DayFromStart == 15 || DayFromStart == 22 || DayFromStart == 29 || DayFromStart == 36 || DayFromStart == 43 || DayFromStart == 50 ||
                DayFromStart == 57 || DayFromStart == 64 || DayFromStart == 71 || DayFromStart == 78 || DayFromStart == 85 || DayFromStart == 92 || DayFromStart == 99 ||
                DayFromStart == 106 || DayFromStart == 113 || DayFromStart == 120) &&
                ((Globals.Get<int>("tutorial") == 3) || Globals.Get<int>("tutorial") == 2 || Globals.Get<int>("tutorial") == 1) &&
                (StreamSettings.GetVisualSettingValue(VisualSettingsType.Webcam) > 0 && StreamSettings.GetVisualSettingValue(VisualSettingsType.Chat) > 0 && Inventory.GetItemInSlot(StreamGame.Items.EquipmentSlotType.Microphone) != null) &&
                Inventory.GetItemInSlot(StreamGame.Items.EquipmentSlotType.Webcam) != null;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "step_1" && choice == 0)
            {
                Globals.Set("tutorial", 4);
                Buffs.Add("tutorial_3", 30);
                Buffs.Remove("tutorial_2");
                Streamer.TechnologyPoints += 10;
                Streamer.SetMechanic(EnabledMechanic.TechnologyPointsGrowth, true);
            }
        }
    }
}
