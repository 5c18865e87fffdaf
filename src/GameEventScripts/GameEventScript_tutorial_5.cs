/*
 * Fifth tutorial prompt, checked on the same 17 weekly days from 8 to 120 while tutorial is 5;
 * step_1 choice 0 sets tutorial to 6 and adds a tutorial_5 buff lasting 7, and unlike earlier
 * prompts it removes no buff.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
    public class GameEventScript_tutorial_5 : GameEventScript
    {
        public override bool CheckConditions()
        {
            return (DayFromStart == 8 || DayFromStart == 15 || DayFromStart == 22 || DayFromStart == 29 || DayFromStart == 36 || DayFromStart == 43 || DayFromStart == 50 ||
                DayFromStart == 57 || DayFromStart == 64 || DayFromStart == 71 || DayFromStart == 78 || DayFromStart == 85 || DayFromStart == 92 || DayFromStart == 99 ||
                DayFromStart == 106 || DayFromStart == 113 || DayFromStart == 120) &&
                Globals.Get<int>("tutorial") == 5;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "step_1" && choice == 0)
            {
                Globals.Set("tutorial", 6);
                Buffs.Add("tutorial_5", 7);
            }
        }
    }
}
