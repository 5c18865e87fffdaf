/*
 * Event for female streamers from day 360, once female_show_boobs_pre is exactly 2. Follow-up
 * steps are picked at random with odds that improve with Luck progress. Showing adds 2 or 3 to
 * showed_boobs, the counter GameEventScript_female_too_much_boobs checks against 3.
 */
using System;
using StreamGame.GameEvents;
using StreamGame.Base;
using UnityEngine;

namespace GameEventScripts
{   
 
		public class GameEventScript_female_show_boobs : GameEventScript
		{
			public GameEventScript_female_show_boobs()
			{
			}

			public override bool CheckConditions()
			{
				return base.DayFromStart >= 360 && Streamer.Gender == Gender.Female && Globals.Get<int>("female_show_boobs_pre") == 2;
			}

            public override void OnChoiceMade(string step, int choice)
            {
                if (step == "step_1" && choice == 0) {
                    // Random.Range(0, 100) gives 0 to 99; with Luck progress 0.5 the bound is 70,
                    // so step_ban_non_follower is chosen 70% of the time.
                    if (UnityEngine.Random.Range(0, 100) < 50f + 40f * Streamer.GetStatProgress(Stat.Luck)) {
                        NextStep = "step_ban_non_follower";
                    } else {
                            NextStep = "step_ban_random_follower";
                        }
                    }
                if (step == "step_showboobs_fail" && choice == 0) {
                    // The integer Random.Range excludes its upper bound, so this adds 2 or 3.
                    Globals.Set("showed_boobs", Globals.Get<int>("showed_boobs") + UnityEngine.Random.Range(2, 4));
                    if (UnityEngine.Random.Range(0, 100) < (50f + 40f * Streamer.GetStatProgress(Stat.Luck))) {
                        NextStep = "step_ban_non_follower";
                    }

                    else {
                        NextStep = "step_ban_random_follower";
                    }
                }

                if (step == "step_ban_random_follower" && choice == 0) {
                    // Removes followers from a random psychotype with arguments (-1, 1).
                    base.Channel.AddFollowersByRandomPsychotype(-1f, 1);
                }

                if (step == "step_1" && choice == 2) {
                    base.Channel.AddFollowersByRandomPsychotype(2f, 5);
                    Globals.Set("showed_boobs", Globals.Get<int>("showed_boobs") + UnityEngine.Random.Range(2, 4));
                    base.Buffs.Add("showed_boobs_check", 7);
                    // Success is less likely than the ban roll: with Luck progress 0 the bound is
                    // 25, giving a 25% chance, and it rises by 50 points across the progress
                    // range.
                    if (UnityEngine.Random.Range(0, 100) < (25f + 50f * Streamer.GetStatProgress(Stat.Luck))) {
                        NextStep = "step_showboobs_success";
                        } else {
                            NextStep = "step_showboobs_fail";
                        }
                    }

                if (step == "step_showboobs_success" && choice == 0) {
                    Streamer.AddCash(400f);
                }
            }
        }
}
