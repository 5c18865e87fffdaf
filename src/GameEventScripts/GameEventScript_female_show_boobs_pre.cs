/*
 * Offer event for female streamers from day 200 that keeps matching until female_show_boobs_pre or
 * female_show_boobs_pre_decline reaches 2. Accepting on step_11 raises female_show_boobs_pre,
 * which the mail event needs at 1 or more and the show event needs at exactly 2. Step_12 and
 * step_13 both count as declines.
 */
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts
{   
		public class GameEventScript_female_show_boobs_pre : GameEventScript
		{
			public GameEventScript_female_show_boobs_pre()
			{
			}

			public override bool CheckConditions()
			{
				return base.DayFromStart >= 200 && Streamer.Gender == Gender.Female && Globals.Get<int>("female_show_boobs_pre") < 2 && Globals.Get<int>("female_show_boobs_pre_decline") < 2;
			}

			public override CheckChoiceResult CheckChoice(string step, int choice)
			{
				// Choice 2 is disabled unless StressResist is at least 25.
				if (step == "step_1" && choice == 2)
				{
					if (Streamer.GetSkill(Skill.StressResist).Total < 25)
					{
						return  CheckChoiceResult.Disable;
					}
				}
				return  CheckChoiceResult.Ok;
			}

			public override void OnChoiceMade(string step, int choice)
			{
				if (step == "step_11" && choice == 0)
				{
					base.Buffs.Add("female_show_boobs_pre", 7);
					  Globals.Set("female_show_boobs_pre", Globals.Get<int>("female_show_boobs_pre") + 1);
					  Globals.Set("sex_content", Globals.Get<int>("sex_content") + 1);
				}
				// This decline also adds hatespeech and a hate buff; step_13 only counts.
				if (step == "step_12" && choice == 0)
				{
					  Globals.Set("female_show_boobs_pre_decline", Globals.Get<int>("female_show_boobs_pre_decline") + 1);
					  Globals.Set("hatespeech", Globals.Get<int>("hatespeech") + 1);
					base.Buffs.Add("female_show_boobs_pre_hate", 7);
				}
				if (step == "step_13" && choice == 0)
				{
					  Globals.Set("female_show_boobs_pre_decline", Globals.Get<int>("female_show_boobs_pre_decline") + 1);
				}
			}

		}
}
