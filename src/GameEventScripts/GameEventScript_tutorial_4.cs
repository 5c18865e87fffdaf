/*
 * Fourth tutorial prompt: on the same weekly days, with tutorial at 4 and stream_description
 * researched to level 1 or more, step_1 choice 0 sets tutorial to 5, removes the tutorial_3 buff
 * and enables the Rage mechanic.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using System.Collections.Generic;
using UnityEngine;

namespace GameEventScripts
{
    public class GameEventScript_tutorial_4 : GameEventScript
    {
        public override bool CheckConditions()
        {
            // Unlike the earlier prompts, only tutorial value 4 is accepted, the value that
            // tutorial_3 sets.
            return (DayFromStart == 8 || DayFromStart == 15 || DayFromStart == 22 || DayFromStart == 29 || DayFromStart == 36 || DayFromStart == 43 || DayFromStart == 50 ||
                DayFromStart == 57 || DayFromStart == 64 || DayFromStart == 71 || DayFromStart == 78 || DayFromStart == 85 || DayFromStart == 92 || DayFromStart == 99 ||
                DayFromStart == 106 || DayFromStart == 113 || DayFromStart == 120) && 
                Technologies.GetLevel("stream_description") >= 1 && Globals.Get<int>("tutorial") == 4;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "step_1" && choice == 0)
            {
                Globals.Set("tutorial", 5);
                Buffs.Remove("tutorial_3");
                Streamer.SetMechanic(EnabledMechanic.Rage, true);
            }
        }
    }
}
