/*
 * Gates a commentary-tournament event and routes its steps through weighted stat checks.
 * CheckConditions needs day 10 or later, comment_tourney level 8 or more, comments_tournaments_2
 * equal to 1, comments_tournaments_3 still 0, a voice_gone_debuff duration below zero and an item
 * in the microphone slot. OnChoiceMade sets NextStep in three stages: a step_2 voice check, then a
 * genre-star check, then a preparation check. The step_1_refuse, step_5_yes and step_5_no endings
 * add to comments_tournaments_3, which makes it nonzero so the conditions stop matching;
 * step_5_yes also ends the game with a positive result.
 */
using System.Linq;


namespace GameEventScripts
{
	public class GameEventScript_comments_tournaments_3 : StreamGame.GameEvents.GameEventScript
	{
		public GameEventScript_comments_tournaments_3()
		{
		}
		public override bool CheckConditions()
		{
			return DayFromStart >= 10 && StreamerActions.GetLevel("comment_tourney") >= 8 && Globals.Get<int>("comments_tournaments_2") == 1 && Globals.Get<int>("comments_tournaments_3") == 0 && Buffs.GetDuration("voice_gone_debuff") < 0 && Inventory.GetItemInSlot(StreamGame.Items.EquipmentSlotType.Microphone) != null;
		}
		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_2" && choice == 0)
			{
				// Choice 0 weights Voice at 120 and Commentary at 90, with 25 each for
				// Emotionality and Intelligence, and needs more than 179. Example: Voice 0.8,
				// Commentary 0.6, Emotionality 0.5 and Intelligence 0.5 give 96 + 54 + 12.5 + 12.5
				// = 175, so the player goes to step_2_fail.
				if (120f * Streamer.GetStatProgress(StreamGame.Base.Stat.Voice) + 90f * Streamer.GetSkillProgress(StreamGame.Base.Skill.Commentary) + 25f * Streamer.GetStatProgress(StreamGame.Base.Stat.Emotionality) + 25f * Streamer.GetStatProgress(StreamGame.Base.Stat.Intelligence) > 179f)
				{
					base.NextStep = "step_20_success";
				}
				else
				{
					base.NextStep = "step_2_fail";
				}
			}
			if (step == "step_2" && choice == 1)
			{
				// Choice 1 swaps the Voice and Commentary weights, so the same stats give 72 + 72
				// + 12.5 + 12.5 = 169 and still fail.
				if (90f * Streamer.GetStatProgress(StreamGame.Base.Stat.Voice) + 120f * Streamer.GetSkillProgress(StreamGame.Base.Skill.Commentary) + 25f * Streamer.GetStatProgress(StreamGame.Base.Stat.Emotionality) + 25f * Streamer.GetStatProgress(StreamGame.Base.Stat.Intelligence) > 179f)
				{
					base.NextStep = "step_21_success";
				}
				else
				{
					base.NextStep = "step_2_fail";
				}
			}
			if (step == "step_2" && choice == 2)
			{
				// Choices 2 and 3 weight Voice and Commentary at 95 each and give the extra weight
				// to Emotionality (choice 2) or Intelligence (choice 3). All four choices share
				// the 179 threshold and step_2_fail.
				if (95f * Streamer.GetStatProgress(StreamGame.Base.Stat.Voice) + 95f * Streamer.GetSkillProgress(StreamGame.Base.Skill.Commentary) + 50f * Streamer.GetStatProgress(StreamGame.Base.Stat.Emotionality) + 20f * Streamer.GetStatProgress(StreamGame.Base.Stat.Intelligence) > 179f)
				{
					base.NextStep = "step_22_success";
				}
				else
				{
					base.NextStep = "step_2_fail";
				}
			}
			if (step == "step_2" && choice == 3)
			{
				if (95f * Streamer.GetStatProgress(StreamGame.Base.Stat.Voice) + 95f * Streamer.GetSkillProgress(StreamGame.Base.Skill.Commentary) + 20f * Streamer.GetStatProgress(StreamGame.Base.Stat.Emotionality) + 50f * Streamer.GetStatProgress(StreamGame.Base.Stat.Intelligence) > 179f)
				{
					base.NextStep = "step_23_success";
				}
				else
				{
					base.NextStep = "step_2_fail";
				}
			}
			if (step == "step_20_success" && choice == 0)
			{
				StreamGame.Base.Genre[] source = new StreamGame.Base.Genre[8]
				{
					StreamGame.Base.Genre.Action,
					StreamGame.Base.Genre.Fighting,
					StreamGame.Base.Genre.MMO,
					StreamGame.Base.Genre.MOBA,
					StreamGame.Base.Genre.Strategy,
					StreamGame.Base.Genre.TCG,
					StreamGame.Base.Genre.Simulation,
					StreamGame.Base.Genre.Survival
				};
				// Each success step builds the same eight-genre list and needs at least two of
				// those genres with a star Total of 3 or more. Action at 3 and MOBA at 4 pass, but
				// a single qualifying genre does not, and genres outside the list such as
				// Adventure never count.
				if (source.Count((StreamGame.Base.Genre genre) => Genres.GetStar(genre).Total >= 3) >= 2)
				{
					base.NextStep = "step_3_success";
				}
				else
				{
					base.NextStep = "step_3_fail";
				}
			}
			if (step == "step_21_success" && choice == 0)
			{
				StreamGame.Base.Genre[] source2 = new StreamGame.Base.Genre[8]
				{
					StreamGame.Base.Genre.Action,
					StreamGame.Base.Genre.Fighting,
					StreamGame.Base.Genre.MMO,
					StreamGame.Base.Genre.MOBA,
					StreamGame.Base.Genre.Strategy,
					StreamGame.Base.Genre.TCG,
					StreamGame.Base.Genre.Simulation,
					StreamGame.Base.Genre.Survival
				};
				if (source2.Count((StreamGame.Base.Genre genre) => Genres.GetStar(genre).Total >= 3) >= 2)
				{
					base.NextStep = "step_3_success";
				}
				else
				{
					base.NextStep = "step_3_fail";
				}
			}
			if (step == "step_22_success" && choice == 0)
			{
				StreamGame.Base.Genre[] source3 = new StreamGame.Base.Genre[8]
				{
					StreamGame.Base.Genre.Action,
					StreamGame.Base.Genre.Fighting,
					StreamGame.Base.Genre.MMO,
					StreamGame.Base.Genre.MOBA,
					StreamGame.Base.Genre.Strategy,
					StreamGame.Base.Genre.TCG,
					StreamGame.Base.Genre.Simulation,
					StreamGame.Base.Genre.Survival
				};
				if (source3.Count((StreamGame.Base.Genre genre) => Genres.GetStar(genre).Total >= 3) >= 2)
				{
					base.NextStep = "step_3_success";
				}
				else
				{
					base.NextStep = "step_3_fail";
				}
			}
			if (step == "step_23_success" && choice == 0)
			{
				StreamGame.Base.Genre[] source4 = new StreamGame.Base.Genre[8]
				{
					StreamGame.Base.Genre.Action,
					StreamGame.Base.Genre.Fighting,
					StreamGame.Base.Genre.MMO,
					StreamGame.Base.Genre.MOBA,
					StreamGame.Base.Genre.Strategy,
					StreamGame.Base.Genre.TCG,
					StreamGame.Base.Genre.Simulation,
					StreamGame.Base.Genre.Survival
				};
				if (source4.Count((StreamGame.Base.Genre genre) => Genres.GetStar(genre).Total >= 3) >= 2)
				{
					base.NextStep = "step_3_success";
				}
				else
				{
					base.NextStep = "step_3_fail";
				}
			}
			if (step == "step_3_success" && choice == 0)
			{
				// Choice 0 favours StressResist and choice 1 favours Preparation, both against
				// 109. Preparation 0.3 and StressResist 0.8 give 24 + 96 = 120 for choice 0
				// (success) but 36 + 64 = 100 for choice 1 (fail).
				if (80f * Streamer.GetSkillProgress(StreamGame.Base.Skill.Preparation) + 120f * Streamer.GetSkillProgress(StreamGame.Base.Skill.StressResist) > 109f)
				{
					base.NextStep = "step_4_success";
				}
				else
				{
					base.NextStep = "step_4_fail";
				}
			}
			if (step == "step_3_success" && choice == 1)
			{
				if (120f * Streamer.GetSkillProgress(StreamGame.Base.Skill.Preparation) + 80f * Streamer.GetSkillProgress(StreamGame.Base.Skill.StressResist) > 109f)
				{
					base.NextStep = "step_4_success";
				}
				else
				{
					base.NextStep = "step_4_fail";
				}
			}
			// The refuse and no endings add 1 and the yes ending adds 3; any of them leaves the
			// counter nonzero, which keeps CheckConditions false afterwards.
			if (step == "step_1_refuse" && choice == 0)
			{
				Globals.Set("comments_tournaments_3", Globals.Get<int>("comments_tournaments_3") + 1);
			}
			if (step == "step_5_yes" && choice == 0)
			{
				Globals.Set("comments_tournaments_3", Globals.Get<int>("comments_tournaments_3") + 3);
				GameOver("top_comment", StreamGame.GameOverReasonType.Positive);
			}
			if (step == "step_5_no" && choice == 0)
			{
				Globals.Set("comments_tournaments_3", Globals.Get<int>("comments_tournaments_3") + 1);
			}
		}
	}
}
