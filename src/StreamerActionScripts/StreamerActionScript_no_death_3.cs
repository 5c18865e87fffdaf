/*
 * Third no-death challenge, available while the no_death_challenge_3 buff is active. Completing
 * levels 1 to 4 always adds the matching fail buff. Levels 5 to 10 roll in bands whose lower bound
 * falls as the level rises, and a win sets challenge_3_success and adds no_death_success.
 */
using System;
using StreamGame;
using Base = StreamGame.Base;
using StreamGame.StreamerActions;
using UnityEngine;

namespace StreamerActionScripts
{
    public class StreamerActionScript_no_death_3 : StreamerActionScript
    {
        public override StreamerActionResult OnComplete(int level)
        {
            // Weighted stats and skills plus genre star progress, with a float bonus taken from
            // the no_death_3_extrapoints_1 global.
            var successchance = (30 * Genres.CurrentGenreStarProgress) + (25 * Streamer.GetStatProgress(Base.Stat.Reflexes)) + (25 * Streamer.GetStatProgress(Base.Stat.Intelligence)) + (10 * Streamer.GetStatProgress(Base.Stat.Luck)) + (15 * Streamer.GetSkillProgress(Base.Skill.StressResist)) + Globals.Get<float>("no_death_3_extrapoints_1");
            // Levels 1 to 4 add a fail buff with no roll. A level outside 1 to 10 leaves
            // everything unchanged and still returns Success.
            if (level == 1)
            {
                Buffs.Add("no_death_3_fail_1", 3);
            }
            else if (level == 2)
            {
                Buffs.Add("no_death_3_fail_2", 3);
            }
            else if (level == 3)
            {
                Buffs.Add("no_death_3_fail_3", 3);
            }
            else if (level == 4)
            {
                Buffs.Add("no_death_3_fail_4", 3);
            }
            else if (level == 5)
            {
                // Integer Random.Range excludes its max, giving rolls 90 to 99 that win only below
                // successchance. A chance of 90 or less never wins here.
                if (UnityEngine.Random.Range(90, 100) < successchance)
                {
                    Globals.Set("challenge_3_success", 1);
                    Buffs.Add("no_death_success", 7);
                }
                else
                {
                    Buffs.Add("no_death_3_fail_5", 3);
                }
            }
            else if (level == 6)
            {
                if (UnityEngine.Random.Range(80, 90) < successchance)
                {
                    Globals.Set("challenge_3_success", 1);
                    Buffs.Add("no_death_success", 7);
                }
                else
                {
                    Buffs.Add("no_death_3_fail_6", 3);
                }
            }
            else if (level == 7)
            {
                // Rolls 70 to 79, so a successchance of 76 wins on 70 to 75, six in ten.
                if (UnityEngine.Random.Range(70, 80) < successchance)
                {
                    Globals.Set("challenge_3_success", 1);
                    Buffs.Add("no_death_success", 7);
                }
                else
                {
                    Buffs.Add("no_death_3_fail_7", 3);
                }
            }
            else if (level == 8)
            {
                if (UnityEngine.Random.Range(60, 80) < successchance)
                {
                    Globals.Set("challenge_3_success", 1);
                    Buffs.Add("no_death_success", 7);
                }
                else
                {
                    Buffs.Add("no_death_3_fail_8", 3);
                }
            }
            else if (level == 9)
            {
                if (UnityEngine.Random.Range(55, 80) < successchance)
                {
                    Globals.Set("challenge_3_success", 1);
                    Buffs.Add("no_death_success", 7);
                }
                else
                {
                    Buffs.Add("no_death_3_fail_9", 3);
                }
            }
            else if (level == 10)
            {
                // Band 55 to 69: a successchance of 62 wins on rolls 55 to 61, seven of fifteen.
                if (UnityEngine.Random.Range(55, 70) < successchance)
                {
                    Globals.Set("challenge_3_success", 1);
                    Buffs.Add("no_death_success", 7);
                }
                else
                {
                    Buffs.Add("no_death_3_fail_10", 3);
                    // Removing no_death_challenge_3 on a level-10 failure makes CheckConditions
                    // false until the buff returns.
                    Buffs.Remove("no_death_challenge_3");
                }
            }
            // Always returns Success; pass or fail shows only through the buffs and
            // challenge_3_success.
            return StreamerActionResult.Success;
        }

        public override void OnStarted(int level)
        { 

        }

        public override bool CheckConditions(int level)
        {
            return Buffs.IsActive("no_death_challenge_3");
        }
    }
}
