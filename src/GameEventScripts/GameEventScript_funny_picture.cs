/*
 * Runs a one-off email whose state is the "funny_picture" global: CheckConditions offers it from
 * the given date while that flag is 0, and OnChoiceMade rolls against luck or technology to pick
 * the next step. Confirming that step then applies the followers, buffs or globals. Only the two
 * success steps set the flag, so after a failure the event still qualifies.
 */
using System;
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts
{
	/// <summary>
	/// Инструкция:
	/// Event ID: funny_picture
	/// Event Type: Email
	/// Event Description: Funny picture
	/// Limitations: one time event. Cannot be repeated.
	/// Occurs 31.03.2012 onwards.
	/// </summary>
	public class GameEventScript_funny_picture : GameEventScript
	{
		public GameEventScript_funny_picture() : base()
		{
		}
		public override bool CheckConditions()
		{
            if (Date >= "31.03.2012" && Globals.Get<int>("funny_picture") == 0)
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
            // Choice 3 stays visible but is disabled below 40 total Technology; its roll happens
            // in OnChoiceMade.
            if (step == "step_1" && choice == 3 && Streamer.GetSkill(Skill.Technology).Total < 40)
			{
				return CheckChoiceResult.Disable;
			}
			return CheckChoiceResult.Ok;
		}
		public override void OnChoiceMade(string step, int choice)
		{
            if (step == "step_1" && choice == 0)
			{
				int rnd1 = UnityEngine.Random.Range(0, 100);
				// One roll gives three bands. With luck progress 0.5: 0–29 is the sleeper success,
				// 30–44 plain success and 45–99 failure. At 0 luck the middle band is empty.
				if (rnd1 < 20+ 20*Streamer.GetStatProgress(Stat.Luck))
				{
					NextStep = "step_yes_sleeper_success";
				}
				else
					if (rnd1 < 20 + 50 * Streamer.GetStatProgress(Stat.Luck))
				{
						NextStep = "step_yes_success";
				}
					else
				{
					NextStep = "step_yes_fail";
				}
			}

			// Ban
			if (step == "step_1" && choice == 2)
			{
				// Luck raises the chance the ban lands on a non-follower, e.g. 70 in 100 at luck
				// progress 0.5.
				if (UnityEngine.Random.Range(0, 100) < 50 + 40 * Streamer.GetStatProgress(Stat.Luck))
				{
					NextStep = "step_ban_non_follower";
				}
				else
				{
					NextStep = "step_ban_random_follower";
				}
			}

			if (step == "step_check_fail" && choice == 1)
			{
				if (UnityEngine.Random.Range(0, 100) < 50 + 40 * Streamer.GetStatProgress(Stat.Luck))
				{
					NextStep = "step_ban_non_follower";
				}
				else
				{
					NextStep = "step_ban_random_follower";
				}
			}

			if (step == "step_ban_random_follower" && choice == 0)
			{
				Channel.AddFollowersByRandomPsychotype(-1f, 1);
			}
			// End of Ban

            if (step == "step_1" && choice == 3)
			{
				// Example: technology progress 0.4 and luck 0.5 give 45 + 20 + 5 = 70, so rolls
				// 0–69 succeed.
				if (UnityEngine.Random.Range(0, 100) < (45 + 50 * Streamer.GetSkillProgress(Skill.Technology) + 10 * Streamer.GetStatProgress(Stat.Luck)))
				{
					NextStep = "step_check_success";
				}
				else
				{
					NextStep = "step_check_fail";
				}
			}

			if (step == "step_yes_sleeper_success" && choice == 0)
			{
				Channel.AddFollowersByRandomPsychotype(10f, 1);
                Globals.Set("funny_picture", 1);
			}

            if (step == "step_yes_success" && choice == 0)
            {
                Globals.Set("funny_picture", 1);
			}

			if (step == "step_yes_fail" && choice == 0)
			{
				// Adding 2 reaches the level of 2 at which funny_picture_virus fires, and that
				// event resets the counter to 0.
				Globals.Set("funny_picture_virus", Globals.Get<int>("funny_picture_virus") + 2);
				Globals.Set("anonymous_rating", Globals.Get<int>("anonymous_rating") + 2);
			}

			if (step == "step_yes_fail" && choice == 1)
			{
				// Clearing the counter keeps the virus event from qualifying.
				Buffs.Add("funny_picture_antivirus", 4);
				Globals.Set("funny_picture_virus",0);
			}
		}
	}
}
