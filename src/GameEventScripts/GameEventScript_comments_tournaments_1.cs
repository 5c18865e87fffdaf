/*
 * Two tournament-commentary events that score in global counters and steer their scripts by
 * setting NextStep. The first adds points through fixed choices and through random rolls based on
 * stat and skill progress, then ends in step_41_success, which pays 500 and raises
 * comments_tournaments_1 so it won't recur, or in step_41_fail, which pays 100 and clears the
 * points so it can recur. The second is gated on the first having succeeded and follows the same
 * scoring without rolls, paying 750 or 250.
 */
using UnityEngine;
using StreamGame.GameEvents;
using StreamGame.Base;
using StreamGame.Buffs;
using StreamGame.Items;
// ReSharper disable once CheckNamespace
namespace GameEventScripts {
	public class GameEventScript_comments_tournaments_1 : GameEventScript 
	{
		public GameEventScript_comments_tournaments_1() { }
		public override bool CheckConditions() {
			return DayFromStart >= 10 && StreamerActions.GetLevel("comment_tourney") > 3 && Globals.Get<int>("comments_tournaments_1") == 0  && Buffs.GetDuration("voice_gone_debuff") < 0 && Inventory.GetItemInSlot(EquipmentSlotType.Microphone) != null;
		}
		/// <summary>
		/// The +3 choice at step_21 and step_22 needs Commentary of 60 or more, Emotionality of 14
		/// or more and Voice of 15 or more; falling short on any one disables it.
		/// </summary>
		public override CheckChoiceResult CheckChoice(string step, int choice) {
			if (step == "step_21" && choice == 1) {
				if (Streamer.GetSkill(Skill.Commentary).Total < 60  || Streamer.GetStat(Stat.Emotionality).Total < 14 || Streamer.GetStat(Stat.Voice).Total < 15) {
					return CheckChoiceResult.Disable;
				}
			}
			if (step == "step_22" && choice == 1) {
				if (Streamer.GetSkill(Skill.Commentary).Total < 60  || Streamer.GetStat(Stat.Emotionality).Total < 14 || Streamer.GetStat(Stat.Voice).Total < 15) {
					return CheckChoiceResult.Disable;
				}
			}
			return CheckChoiceResult.Ok;
		}

		public override void OnChoiceMade(string step, int choice) {
			if(step == "step_1" && choice == 1) {
				Globals.Set("comments_tournaments_1_points", Globals.Get<int>("comments_tournaments_1_points") + 1);
			}
			if(step == "step_1" && choice == 2) {
				// The integer roll 0 to 99 must fall below 30 times luck progress plus 110 times
				// acting progress; at 0.5 for both the bar is 15 + 55 = 70, so 70 rolls in 100
				// succeed.
				if (Random.Range(0, 100) < 30 * Streamer.GetStatProgress(Stat.Luck) + 110 * Streamer.GetSkillProgress(Skill.Acting)) {
					Globals.Set("comments_tournaments_1_points", Globals.Get<int>("comments_tournaments_1_points") + 1);
					// Both step_13 outcomes later add another point, so this gamble nets 2 points
					// on success and 1 on failure.
					NextStep = "step_13_success";
				} else {
					NextStep = "step_13_fail";
				}
				
			}
			if(step == "step_11" && choice == 0) {
				Globals.Set("comments_tournaments_1_points", Globals.Get<int>("comments_tournaments_1_points") + 1);
			}
			if(step == "step_12" && choice == 0) {
				Globals.Set("comments_tournaments_1_points", Globals.Get<int>("comments_tournaments_1_points") + 1);
			}
			if(step == "step_13_success" && choice == 0) {
				Globals.Set("comments_tournaments_1_points", Globals.Get<int>("comments_tournaments_1_points") + 1);
			}
			if(step == "step_13_fail" && choice == 0) {
				Globals.Set("comments_tournaments_1_points", Globals.Get<int>("comments_tournaments_1_points") + 1);
			}
			if (step == "step_21" && choice ==0 ) {
				// The bar is 75 times voice progress plus 75 times commentary progress; at 0.4 and
				// 0.6 that is 30 + 45 = 75.
				if (Random.Range(0, 100) < 75 * Streamer.GetStatProgress(Stat.Voice) + 75 * Streamer.GetSkillProgress(Skill.Commentary)) {
					Globals.Set("comments_tournaments_1_points", Globals.Get<int>("comments_tournaments_1_points") + 1);
					NextStep = "step_31_success";
				} else {
					NextStep = "step_31_fail";
				}
			}
			if(step == "step_21" && choice ==1 ) {
				// A flat 3 points with no roll is enough on its own to pass the later "> 1" test.
				Globals.Set("comments_tournaments_1_points", Globals.Get<int>("comments_tournaments_1_points") + 3);

			}
			if (step == "step_22" && choice ==0 ) {
				if (Random.Range(0, 100) < 75 * Streamer.GetStatProgress(Stat.Voice) + 75 * Streamer.GetSkillProgress(Skill.Commentary)) {
					Globals.Set("comments_tournaments_1_points", Globals.Get<int>("comments_tournaments_1_points") + 1);
					NextStep = "step_31_success";
				} else {
					NextStep = "step_31_fail";
				}
			}
			if(step == "step_22" && choice ==1 ) {
				Globals.Set("comments_tournaments_1_points", Globals.Get<int>("comments_tournaments_1_points") + 3);
			}
			// Success and failure at step_31 branch on the points alone; for example, step_1
			// choice 1 and step_11 choice 0 give 2 points, so a failed step_21 roll still reaches
			// step_41_success.
			if(step == "step_31_success" && choice == 0) {
				if (Globals.Get<int>("comments_tournaments_1_points") > 1) {
					NextStep = "step_41_success";
				} else {
					NextStep = "step_41_fail";
				}
			}
			if(step == "step_31_fail" && choice == 0) {
				if (Globals.Get<int>("comments_tournaments_1_points") > 1) {
					NextStep = "step_41_success";
				} else {
					NextStep = "step_41_fail";
				}
			}
			if(step == "step_41_success" && choice == 0) {
				// Setting the counter to 1 stops this event from qualifying again and meets the
				// "== 1" gate of comments_tournaments_2.
				Globals.Set("comments_tournaments_1", Globals.Get<int>("comments_tournaments_1") + 1);
                Streamer.Cash += 500;
            }
			if(step == "step_41_fail" && choice == 0) {
				// The counter stays 0, so the event can be offered again, with points starting
				// from zero.
				Globals.Set("comments_tournaments_1_points", 0 );
                Streamer.Cash += 100;
            }
		}
	}
    /// <summary>
    /// Qualifies after the first event has succeeded exactly once, while its own counter is 0, with
    /// comment_tourney at level 6 or more, the voice debuff's duration negative and a microphone
    /// equipped. This class does not override CheckChoice, so its +3 choices carry no stat checks
    /// of its own.
    /// </summary>
    public class GameEventScript_comments_tournaments_2: GameEventScript {
        public GameEventScript_comments_tournaments_2(): base() { }
        public override bool CheckConditions() {
            return DayFromStart >= 10 && StreamerActions.GetLevel("comment_tourney") >= 6 
                                      && Globals.Get<int>("comments_tournaments_1") == 1 
                                      && Globals.Get<int>("comments_tournaments_2") == 0  
                                      && Buffs.GetDuration("voice_gone_debuff") < 0
                                      && Inventory.GetItemInSlot(EquipmentSlotType.Microphone) != null;
        }

        public override void OnChoiceMade(string step, int choice) {
            if(step == "step_1" && choice == 0) {
                Globals.Set("comments_tournaments_2_points", Globals.Get<int>("comments_tournaments_2_points") + 1);
            }
            if(step == "step_11" && choice == 1) {
                Globals.Set("comments_tournaments_2_points", Globals.Get<int>("comments_tournaments_2_points") + 1);
            }
            if(step == "step_12" && choice == 1) {
                Globals.Set("comments_tournaments_2_points", Globals.Get<int>("comments_tournaments_2_points") + 1);
            }
            if(step == "step_21" && choice == 1) {
                Globals.Set("comments_tournaments_2_points", Globals.Get<int>("comments_tournaments_2_points") + 3);
            }
            if(step == "step_22" && choice == 1) {
                Globals.Set("comments_tournaments_2_points", Globals.Get<int>("comments_tournaments_2_points") + 3);
            }
            // Both step_31 and step_32 branch on the points alone, and "> 1" means at least 2;
            // step_1 choice 0 plus step_11 choice 1, for example, is enough.
            if (step == "step_31" && choice == 0) {
                if (Globals.Get<int>("comments_tournaments_2_points") > 1) {
                    NextStep = "step_41_success";
                } else {
                    NextStep = "step_41_fail";
                }
            }
            if (step == "step_32" && choice == 0) {
                if (Globals.Get<int>("comments_tournaments_2_points") > 1) {
                    NextStep = "step_41_success";
                } else {
                    NextStep = "step_41_fail";
                }
            }
            if(step == "step_41_success" && choice == 0) {
				// Success pays 750 and raises the counter so this event will not qualify again.
				Globals.Set("comments_tournaments_2", Globals.Get<int>("comments_tournaments_2") + 1);
                Streamer.Cash += 750;
            }
			if(step == "step_41_fail" && choice == 0) {
				// Failure pays 250 and clears the points, leaving the counter at 0 so the event
				// may run again.
				Globals.Set("comments_tournaments_2_points", 0 );
                Streamer.Cash += 250;
            }
        }
    }
}
