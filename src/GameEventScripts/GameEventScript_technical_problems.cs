/*
 * Fires a technical-problems event from 31.03.2012 on. It picks one of three opening steps at
 * random and, when a failure step is confirmed, adds a timed failure-check buff and removes
 * followers in proportion to channel size. OnEventStarting stores its roll in the global
 * "tech_problems_try" and then reads it back, so the chosen variant stays in the globals after the
 * event starts. The four failure steps share one follower-loss threshold table, which is copied
 * into each step's block.
 */
using UnityEngine;
namespace GameEventScripts
{
	public class GameEventScript_technical_problems : StreamGame.GameEvents.GameEventScript
	{
		public override bool CheckConditions()
		{
			return Date >= "31.03.2012";
		}

		public override void OnEventStarting()
		{
			// Random.Range with int arguments excludes the upper bound, so the roll is 1, 2 or 3
			// and exactly one branch below sets NextStep.
			Globals.Set("tech_problems_try", Random.Range(1, 4));
			if (Globals.Get<int>("tech_problems_try") == 1)
			{
				NextStep = "step_1";
			}
			else if (Globals.Get<int>("tech_problems_try") == 2)
			{
				NextStep = "step_12";
			}
			else if (Globals.Get<int>("tech_problems_try") == 3)
			{
				NextStep = "step_13";
			}
		}

		public override void OnChoiceMade(string step, int choice)
		{
			// Runs for any of the four failure steps before the per-step follower loss below, so
			// each confirmed failure gets both the buff and a loss.
			if ((step == "step_yes_fail" || step == "step_yes_fail_1" || step == "step_yes_fail_2" || step == "step_yes_fail_3") && choice == 0)
			{
				Buffs.Add("technical_problems_fail_check", 7);
			}
			// The first argument is the follower change and grows with channel size. Branches test
			// the lowest bound first, so the first upper bound the count falls under wins.
			// Example: 600 followers fails the 20, 50, 100 and 250 tests and passes 750, giving
			// -10 with second argument 5. Only the smallest tier passes 3 as the second argument,
			// and 10,000,000 or more falls through to -300.
			if (step == "step_yes_fail" && choice == 0)
			{
				if (Channel.FollowersCount < 20f)
				{
					Channel.AddFollowersByRandomPsychotype(-1f, 3);
				}
				else if (Channel.FollowersCount < 50f)
				{
					Channel.AddFollowersByRandomPsychotype(-2f, 5);
				}
				else if (Channel.FollowersCount < 100f)
				{
					Channel.AddFollowersByRandomPsychotype(-4f, 5);
				}
				else if (Channel.FollowersCount < 250f)
				{
					Channel.AddFollowersByRandomPsychotype(-7f, 5);
				}
				else if (Channel.FollowersCount < 750f)
				{
					Channel.AddFollowersByRandomPsychotype(-10f, 5);
				}
				else if (Channel.FollowersCount < 1500f)
				{
					Channel.AddFollowersByRandomPsychotype(-15f, 5);
				}
				else if (Channel.FollowersCount < 3000f)
				{
					Channel.AddFollowersByRandomPsychotype(-20f, 5);
				}
				else if (Channel.FollowersCount < 10000f)
				{
					Channel.AddFollowersByRandomPsychotype(-50f, 5);
				}
				else if (Channel.FollowersCount < 50000f)
				{
					Channel.AddFollowersByRandomPsychotype(-100f, 5);
				}
				else if (Channel.FollowersCount < 250000f)
				{
					Channel.AddFollowersByRandomPsychotype(-150f, 5);
				}
				else if (Channel.FollowersCount < 10000000f)
				{
					Channel.AddFollowersByRandomPsychotype(-250f, 5);
				}
				else
				{
					Channel.AddFollowersByRandomPsychotype(-300f, 5);
				}
			}
			// This is the same table for step_yes_fail_1. The four blocks are separate copies, so
			// a change to any tier has to be repeated in every one.
			if (step == "step_yes_fail_1" && choice == 0)
			{
				if (Channel.FollowersCount < 20f)
				{
					Channel.AddFollowersByRandomPsychotype(-1f, 3);
				}
				else if (Channel.FollowersCount < 50f)
				{
					Channel.AddFollowersByRandomPsychotype(-2f, 5);
				}
				else if (Channel.FollowersCount < 100f)
				{
					Channel.AddFollowersByRandomPsychotype(-4f, 5);
				}
				else if (Channel.FollowersCount < 250f)
				{
					Channel.AddFollowersByRandomPsychotype(-7f, 5);
				}
				else if (Channel.FollowersCount < 750f)
				{
					Channel.AddFollowersByRandomPsychotype(-10f, 5);
				}
				else if (Channel.FollowersCount < 1500f)
				{
					Channel.AddFollowersByRandomPsychotype(-15f, 5);
				}
				else if (Channel.FollowersCount < 3000f)
				{
					Channel.AddFollowersByRandomPsychotype(-20f, 5);
				}
				else if (Channel.FollowersCount < 10000f)
				{
					Channel.AddFollowersByRandomPsychotype(-50f, 5);
				}
				else if (Channel.FollowersCount < 50000f)
				{
					Channel.AddFollowersByRandomPsychotype(-100f, 5);
				}
				else if (Channel.FollowersCount < 250000f)
				{
					Channel.AddFollowersByRandomPsychotype(-150f, 5);
				}
				else if (Channel.FollowersCount < 10000000f)
				{
					Channel.AddFollowersByRandomPsychotype(-250f, 5);
				}
				else
				{
					Channel.AddFollowersByRandomPsychotype(-300f, 5);
				}
			}
			// This copy of the table serves step_yes_fail_2.
			if (step == "step_yes_fail_2" && choice == 0)
			{
				if (Channel.FollowersCount < 20f)
				{
					Channel.AddFollowersByRandomPsychotype(-1f, 3);
				}
				else if (Channel.FollowersCount < 50f)
				{
					Channel.AddFollowersByRandomPsychotype(-2f, 5);
				}
				else if (Channel.FollowersCount < 100f)
				{
					Channel.AddFollowersByRandomPsychotype(-4f, 5);
				}
				else if (Channel.FollowersCount < 250f)
				{
					Channel.AddFollowersByRandomPsychotype(-7f, 5);
				}
				else if (Channel.FollowersCount < 750f)
				{
					Channel.AddFollowersByRandomPsychotype(-10f, 5);
				}
				else if (Channel.FollowersCount < 1500f)
				{
					Channel.AddFollowersByRandomPsychotype(-15f, 5);
				}
				else if (Channel.FollowersCount < 3000f)
				{
					Channel.AddFollowersByRandomPsychotype(-20f, 5);
				}
				else if (Channel.FollowersCount < 10000f)
				{
					Channel.AddFollowersByRandomPsychotype(-50f, 5);
				}
				else if (Channel.FollowersCount < 50000f)
				{
					Channel.AddFollowersByRandomPsychotype(-100f, 5);
				}
				else if (Channel.FollowersCount < 250000f)
				{
					Channel.AddFollowersByRandomPsychotype(-150f, 5);
				}
				else if (Channel.FollowersCount < 10000000f)
				{
					Channel.AddFollowersByRandomPsychotype(-250f, 5);
				}
				else
				{
					Channel.AddFollowersByRandomPsychotype(-300f, 5);
				}
			}
			// This copy serves step_yes_fail_3. Because each block matches one exact step name, at
			// most one of the four runs per call.
			if (step == "step_yes_fail_3" && choice == 0)
			{
				if (Channel.FollowersCount < 20f)
				{
					Channel.AddFollowersByRandomPsychotype(-1f, 3);
				}
				else if (Channel.FollowersCount < 50f)
				{
					Channel.AddFollowersByRandomPsychotype(-2f, 5);
				}
				else if (Channel.FollowersCount < 100f)
				{
					Channel.AddFollowersByRandomPsychotype(-4f, 5);
				}
				else if (Channel.FollowersCount < 250f)
				{
					Channel.AddFollowersByRandomPsychotype(-7f, 5);
				}
				else if (Channel.FollowersCount < 750f)
				{
					Channel.AddFollowersByRandomPsychotype(-10f, 5);
				}
				else if (Channel.FollowersCount < 1500f)
				{
					Channel.AddFollowersByRandomPsychotype(-15f, 5);
				}
				else if (Channel.FollowersCount < 3000f)
				{
					Channel.AddFollowersByRandomPsychotype(-20f, 5);
				}
				else if (Channel.FollowersCount < 10000f)
				{
					Channel.AddFollowersByRandomPsychotype(-50f, 5);
				}
				else if (Channel.FollowersCount < 50000f)
				{
					Channel.AddFollowersByRandomPsychotype(-100f, 5);
				}
				else if (Channel.FollowersCount < 250000f)
				{
					Channel.AddFollowersByRandomPsychotype(-150f, 5);
				}
				else if (Channel.FollowersCount < 10000000f)
				{
					Channel.AddFollowersByRandomPsychotype(-250f, 5);
				}
				else
				{
					Channel.AddFollowersByRandomPsychotype(-300f, 5);
				}
			}
		}
	}
}
