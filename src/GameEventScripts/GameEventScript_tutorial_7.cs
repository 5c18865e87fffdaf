/*
 * From day 24 on, while tutorial is 27, step_1 choice 0 sets tutorial to 8.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
    public class GameEventScript_tutorial_7 : GameEventScript
    {
        public override bool CheckConditions()
        {
            return DayFromStart >= 24 && Globals.Get<int>("tutorial") == 27;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "step_1" && choice == 0)
            {
                Globals.Set("tutorial", 8);
            }
        }
    }
}
