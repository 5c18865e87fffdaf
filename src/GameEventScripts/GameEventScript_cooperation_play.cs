/*
 * A director's offer gated on DayFromStart reaching 10000. Its step_1 choice 0 rolls between a
 * success and a failure step, and confirming either changes followers through
 * AddFollowersByRandomPsychotype.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
    //Предложение от режиссера. игра в пьесе
    public class GameEventScript_cooperation_play : GameEventScript
    {
        public override bool CheckConditions()
        {
            return DayFromStart >= 10000;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "step_1" && choice == 0)
            {
                // Success needs the 0–99 roll to be below 50×emotionality + 50×acting progress,
                // e.g. 40 when both are 0.4.
                NextStep = Random.Range(0, 100) < 50 * Streamer.GetStatProgress(Stat.Emotionality) + 50 * Streamer.GetSkillProgress(Skill.Acting) ? "step_yes_success" : "step_yes_fail";
                
            }
            if (step == "step_yes_success" && choice == 0)
            {
                Channel.AddFollowersByRandomPsychotype(2, 5);
            }
            if (step == "step_yes_fail" && choice == 0)
            {
                Channel.AddFollowersByRandomPsychotype(-2, 3);
            }
        }
    }
}
