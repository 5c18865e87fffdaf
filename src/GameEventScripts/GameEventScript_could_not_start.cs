/*
 * Four starting choices each roll against stats and skills to pick an outcome step, and choice 2
 * also requires the "social" technology. Confirming an outcome step with choice 0 raises a random
 * stat or adds failure buffs. The provider record failure instead adds its own 12-long buff.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using StreamGame.Util;
using UnityEngine;

namespace GameEventScripts
{
    //Не могу запуститься
    public class GameEventScript_could_not_start : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Date >= "31.03.2012";
        }

        public override CheckChoiceResult CheckChoice(string step, int choice)
        {
            if (step == "step_1" && choice == 2 && Technologies.GetLevel("social") <= 0)
            {
                return CheckChoiceResult.Disable;
            }

            return CheckChoiceResult.Ok;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "step_1" && choice == 0)
            {
                // The router threshold is 15×luck + 55×intelligence + 60×technology progress,
                // which comes to 65 at 0.5 each.
                if (Random.Range(0, 100) < 15 * Streamer.GetStatProgress(Stat.Luck) + 55 * Streamer.GetStatProgress(Stat.Intelligence) + 60 * Streamer.GetSkillProgress(Skill.Technology))
                {
                    NextStep = "step_restart_router_success";
                }
                else
                {
                    NextStep = "step_restart_router_fail";
                }
            }

            if (step == "step_1" && choice == 1)
            {
                // Uses two separate rolls: if the first misses, a second roll decides between the
                // plain failure and the record failure. The second threshold subtracts
                // emotionality, so it can reach zero or below, making the record failure certain.
                if (Random.Range(0, 100) < 15 * Streamer.GetStatProgress(Stat.Luck) + 45 * Streamer.GetStatProgress(Stat.Emotionality) + 40 * Streamer.GetStatProgress(Stat.Voice))
                {
                    NextStep = "step_ask_provider_success";
                }
                else if (Random.Range(0, 100) < 50 * Streamer.GetStatProgress(Stat.Luck) - 50 * Streamer.GetStatProgress(Stat.Emotionality) + 50 * Streamer.GetSkillProgress(Skill.StressResist))
                {
                    NextStep = "step_ask_provider_fail";
                }
                else
                {
                    NextStep = "step_ask_provider_record_fail";
                }
            }

            if (step == "step_ask_provider_record_fail" && choice == 0)
            {
                Buffs.Add("provider_record_fail", 12);
            }

            if (step == "step_1" && choice == 2)
            {
                // A miss here still lands on a non-failure step, so choice 2 never adds failure
                // buffs.
                if (Random.Range(0, 100) < 65 * Streamer.GetStatProgress(Stat.Luck))
                {
                    NextStep = "step_raise_stat_success";
                }
                else
                {
                    NextStep = "step_warn_social_success";
                }
            }

            if (step == "step_1" && choice == 3)
            {
                if (Random.Range(0, 100) < 60 * Streamer.GetStatProgress(Stat.Luck))
                {
                    NextStep = "step_raise_stat_success";
                }
                else
                {
                    NextStep = "step_raise_stat_fail";
                }
            }

            if (step == "step_raise_stat_success" && choice == 0)
            {
                // Casts a random index in [0, Stat count) to Stat, so it relies on Stat values
                // running 0, 1, 2 and so on without gaps.
                Streamer.GetStat((Stat)Random.Range(0, EnumHelper<Stat>.Count)).Base++;
            }

            // The three failure steps share the same pair of buffs; step_ask_provider_record_fail
            // gets its own buff above instead.
            if (step == "step_restart_router_fail" || step == "step_ask_provider_fail" ||
                step == "step_raise_stat_fail")
            {
                if (choice == 0)
                {
                    Buffs.Add("could_not_start_fail", 5);
                    Buffs.Add("could_not_start_fail_check", 7);
                }
            }
        }
    }
}
