/*
 * First tutorial prompt, shown only on day 8 while tutorial is 1 and both the microphone and
 * webcam slots are empty; step_1 choice 0 moves tutorial to 2 and adds a tutorial_1 buff lasting
 * 30.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using StreamGame.Items;
using UnityEngine;

namespace GameEventScripts
{
    public class GameEventScript_tutorial_1 : GameEventScript
    {
        public override bool CheckConditions()
        {
            return DayFromStart == 8 && Globals.Get<int>("tutorial") == 1 && Inventory.GetItemInSlot(EquipmentSlotType.Microphone) == null && Inventory.GetItemInSlot(EquipmentSlotType.Webcam) == null;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "step_1" && choice == 0)
            {
                Globals.Set("tutorial", 2);
                Buffs.Add("tutorial_1", 30);
            }
        }
    }
}
