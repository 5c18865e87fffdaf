/*
 * Plays a power-outage event from day 50 on, until a generator has been bought. Waiting rolls
 * against luck and inventing rolls against intelligence to pick success or fail steps, and several
 * ending steps add buffs. The generator step costs 1000 cash, which CheckChoice guards on the
 * step-1 option, and it raises the generator counter.
 */
using StreamGame;
using StreamGame.Base;
using StreamGame.GameEvents;

namespace GameEventScripts
{
	public class GameEventScript_no_electricity : GameEventScript
	{
		public override bool CheckConditions()
		{
			return DayFromStart >= 50 && Globals.Get<int>("electricity_generator") == 0;
		}

		public override CheckChoiceResult CheckChoice(string step, int choice)
		{
			if (step == "step_1" && choice == 3 && Streamer.Cash < 1000)
			{
				return CheckChoiceResult.Disable;
			}

			return CheckChoiceResult.Ok;
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				// The chance runs from 40% at zero luck progress to 60% at full luck progress.
				if (UnityEngine.Random.Range(0, 100) < 40 + 20 * Streamer.GetStatProgress(Stat.Luck))
				{
					NextStep = "step_wait_success";
				}
				else
				{
					NextStep = "step_wait_fail";
				}
			}
			if (step == "step_1" && choice == 2)
			{
				// The chance equals intelligence progress as a percentage, so zero progress always
				// fails.
				if (UnityEngine.Random.Range(0, 100) < 100 * Streamer.GetStatProgress(Stat.Intelligence))
				{
					NextStep = "step_invented_success";
				}
				else
				{
					NextStep = "step_invented_fail";
				}
			}

			if (step == "step_wait_success" && choice == 0)
			{
				Buffs.Add("return_joy", 3);
			}
			if (step == "step_invented_success" && choice == 0)
			{
				Buffs.Add("electricity_invented_success", 5);
			}
			if (step == "step_sleep" && choice == 0)
			{
				Buffs.Add("good_sleep", 5);
			}

			// Any of these steps closed with its first option adds the 7-day check buff.
			if (step == "step_sleep" || step == "step_wait_fail" || step == "step_invented_success" || step == "step_invented_fail" || step == "step_generator")
			{
				if (choice == 0)
				{
					Buffs.Add("no_electricity_check", 7);
				}
			}

			if (step == "step_generator" && choice == 0)
			{
				Streamer.Cash -= 1000;
				// Once the counter is above 0, CheckConditions fails, so the event does not come
				// back after a generator is bought.
				Globals.Set("electricity_generator", Globals.Get<int>("electricity_generator") + 1);
			}
		}
	}
}
