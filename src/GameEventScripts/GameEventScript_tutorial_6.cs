/*
 * From day 8 on, while tutorial is 26, stream_description is at level 1 or more and the streamer
 * has fewer than 5 skill points, step_1 choice 0 sets tutorial to 7.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
    public class GameEventScript_tutorial_6 : GameEventScript
    {
        public override bool CheckConditions()
        {
            return DayFromStart >= 8 && Globals.Get<int>("tutorial") == 26 && Technologies.GetLevel("stream_description") >= 1 && Streamer.SkillPoints < 5;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "step_1" && choice == 0)
            {
                Globals.Set("tutorial", 7);
            }
        }
    }
}
