/*
 * Runs the repeatable church mail while knock_knock_hooked is 1 and the player is neither closed
 * nor expelled. Its options feed Globals counters. The rank-up events score knock_help +
 * knock_convinced_rnd + viewers_knock − knock_refuse, and knock_expel fires once knock_refuse
 * reaches 3. CheckChoice swaps option 0 for option 1 after the first successful agitation. Rolled
 * options go to a success or failure step, and confirming that step applies the effect.
 */
using System;
using System.Linq;
using StreamGame;
using StreamGame.Util;
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts
{
	/// <summary>
	/// Инструкция:
	/// Event ID: knock_church
	/// Event Type: Email
	/// Event Description: Knock-knock mail
    /// Limitations: repeateble event.
    /// Overall will be 11 mails and mails count will be increase each new mail. 
    /// Works if knock_knock_hooked == 1 (Yes). 
    /// Knock_knock_hooked is linked with knock_knock mail chain.
	/// </summary>
	public class GameEventScript_knock_church : GameEventScript
	{
        public GameEventScript_knock_church() : base()
        {
        }

        public override bool CheckConditions()
        {
            if (Globals.Get<int>("knock_knock_hooked") == 1 && Globals.Get<int>("knock_closed") == 0 && Globals.Get<int>("knock_expelled") == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public override CheckChoiceResult CheckChoice(string step, int choice)
        {
            // Option 0 is hidden once knock_convinced is at least 1, and option 1 is hidden while
            // it is 0. Exactly one of the two is offered.
            if (step == "step_1" && choice == 0 && Globals.Get<int>("knock_convinced") >= 1)
            {
                return CheckChoiceResult.Hide;
            }
            if (step == "step_1" && choice == 1 && Globals.Get<int>("knock_convinced") == 0)
            {
                return CheckChoiceResult.Hide;
            }
            return CheckChoiceResult.Ok;
        }

        public override void OnChoiceMade(string step, int choice)
        {/*агитация*/
            if (step == "step_1" && choice == 0)
            {
                // Voice and emotionality weigh 45 each and luck 10, so progress 0.5 on all gives
                // 50.
                if (UnityEngine.Random.Range(0, 100) < 10 * Streamer.GetStatProgress(Stat.Luck) + 45 * Streamer.GetStatProgress(Stat.Voice) + 45 * Streamer.GetStatProgress(Stat.Emotionality))
                {
                    NextStep = "convinced";
                }
                else
                {
                    NextStep = "convinced_not";
                }
            }

            if (step == "convinced" && choice == 0)
            {
                // Only success raises knock_convinced, which unhides option 1 on the next mail.
                Globals.Set("knock_convinced", Globals.Get<int>("knock_convinced") + 1);
            }
            /*агитация*/

            /*игра*/
            if (step == "step_1" && choice == 1)
            {
                // The weights sum to 115, so progress 0.9 on each gives 103.5, above every roll.
                if (UnityEngine.Random.Range(0, 100) < 10 * Streamer.GetStatProgress(Stat.Luck) + 35 * Streamer.GetSkillProgress(Skill.Commentary) + 35 * Streamer.GetStatProgress(Stat.Voice) + 35 * Streamer.GetStatProgress(Stat.Emotionality))
                {
                    NextStep = "viewers_knock";
                }
                else
                {
                    NextStep = "viewers_knock_not";
                }
            }

            if (step == "viewers_knock" && choice == 0)
            {
                // Success adds 6 to the score, failure below only 1, yet both move followers to
                // trolls.
                Globals.Set("viewers_knock", Globals.Get<int>("viewers_knock") + 6);
                float fromOthers = 0;
                foreach (Psychotype otherPsychotype in EnumHelper<Psychotype>.All.Where<Psychotype>((Psychotype p) => p != Psychotype.Troll))
                {
                    // 5% of each non-troll psychotype is removed and the total goes to trolls. For
                    // example, 200 and 100 followers lose 10 and 5, and trolls gain 15.
                    float count = Channel.GetFollowersByPsychotype(otherPsychotype) * 0.05f;
                    fromOthers += count;
                    Channel.AddFollowersByPsychotype(otherPsychotype, -count);
                }
                Channel.AddFollowersByPsychotype(Psychotype.Troll, fromOthers);
                /* timers */
                Buffs.Add("knock_agitate_check", 7); 
            }

            if (step == "viewers_knock_not" && choice == 0)
            {
                Globals.Set("viewers_knock", Globals.Get<int>("viewers_knock") + 1);
                float fromOthers = 0;
                foreach (Psychotype otherPsychotype in EnumHelper<Psychotype>.All.Where<Psychotype>((Psychotype p) => p != Psychotype.Troll))
                {
                    float count = Channel.GetFollowersByPsychotype(otherPsychotype) * 0.05f;
                    fromOthers += count;
                    Channel.AddFollowersByPsychotype(otherPsychotype, -count);
                }
                Channel.AddFollowersByPsychotype(Psychotype.Troll, fromOthers);
                /* timers */
                Buffs.Add("knock_agitate_check", 7);
            }/*игра*/
			
		    /*убедить*/
		    if (step == "step_1" && choice == 2)
            {
                // All three weights are 40, so progress 0.5 each gives 60 and rolls 0–59 succeed.
                if (UnityEngine.Random.Range(0, 100) < 40 * Streamer.GetStatProgress(Stat.Appearance) + 40 * Streamer.GetStatProgress(Stat.Voice) + 40 * Streamer.GetStatProgress(Stat.Emotionality))
                {
                    NextStep = "convinced_rnd";
                    }
                else
                {
                    NextStep = "convinced_rnd_not";
                }
                }

            if (step == "convinced_rnd" && choice == 0)
            {
                // Success adds 3 to the rank-up score and failure 1.
                Globals.Set("knock_convinced_rnd", Globals.Get<int>("knock_convinced_rnd") + 3);
            }

            if (step == "convinced_rnd_not" && choice == 0)
            {
                Globals.Set("knock_convinced_rnd", Globals.Get<int>("knock_convinced_rnd") + 1);
            }
            /*убедить*/

            /*помочь*/
            if (step == "step_1" && choice == 3)
            {
                // Helping adds 2 to the score without a roll.
                Globals.Set("knock_help", Globals.Get<int>("knock_help") + 2);
            }
            /*помочь*/

            /*отказать*/
            if (step == "step_1" && choice == 4)
            {
                // Two refusals give 4, which passes the knock_expel threshold of 3 and also cuts
                // the rank-up score by 4.
                Globals.Set("knock_refuse", Globals.Get<int>("knock_refuse") + 2);
            }
            /*отказать*/
        }
    }
}
