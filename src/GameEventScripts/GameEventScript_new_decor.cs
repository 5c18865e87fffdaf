/*
 * Lets the player redecorate from a fixed date onward while the preparation_decorate buff is
 * active. Two options cost 30 or 100 cash and are disabled when cash is short. The first two
 * options roll to pick the success or fail step, and the first option of the success step adds a
 * 7-day decor buff.
 */
using StreamGame;
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_new_decor : GameEventScript
	{
		public override bool CheckConditions()
		{
			return
				Date >= "31.03.2012" && Buffs.GetDuration("preparation_decorate") > 0;
		}

		public override CheckChoiceResult CheckChoice(string step, int choice)
		{
			if (step == "step_1" && choice == 0 && Streamer.Cash < 30)
			{
				return CheckChoiceResult.Disable;
			}
			if (step == "step_1" && choice == 2 && Streamer.Cash < 100)
			{
				return CheckChoiceResult.Disable;
			}

			return CheckChoiceResult.Ok;
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				// Cash change
				Streamer.Cash -= 30;
				// Paying 30 gives at least a 50% chance, rising to 100% at full luck progress.
				if (UnityEngine.Random.Range(0, 100) < 50.0f + 50.0f * Streamer.GetStatProgress(Stat.Luck))
				{
					NextStep = "step_yes_success";
				}
				else
				{
					NextStep = "step_yes_fail";
				}
			}
			if (step == "step_1" && choice == 1)
			{
				// This roll sums three weighted progress values. For example, luck 0.5,
				// intelligence 0.5 and preparation 0.2 give 15 + 20 + 10 = 45, so rolls 0 to 44
				// succeed.
				if (UnityEngine.Random.Range(0, 100) < 30.0f * Streamer.GetStatProgress(Stat.Luck) + 40.0f * Streamer.GetStatProgress(Stat.Intelligence) + 50.0f * Streamer.GetSkillProgress(Skill.Preparation))
				{
					NextStep = "step_yes_success";
				}
				else
				{
					NextStep = "step_yes_fail";
				}
			}
			if (step == "step_1" && choice == 2)
			{
				// Cash change
				Streamer.Cash -= 100;
			}

			if (step == "step_yes_success" && choice == 0)
			{
				Buffs.Add("new_decor", 7);
			}
		}
	}
}
