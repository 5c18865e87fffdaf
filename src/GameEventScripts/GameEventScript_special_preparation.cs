/*
 * Eligible from DayFromStart 11111. Step_1 offers a do-it-yourself attempt with a success roll, or
 * a shop option that costs 20 cash. Confirming either the successful DIY step or the shop step
 * adds the spec_preparation buff with value 4.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;
using System;

namespace GameEventScripts
{
	public class GameEventScript_special_preparation : GameEventScript
	{
		public override bool CheckConditions()
		{
			return DayFromStart >= 11111;
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				// The threshold is 20 plus 100 times Preparation progress. Progress 0.5 gives 70
				// of the 100 rolls, and progress 0.8 or more reaches 100, so every roll succeeds.
				if (UnityEngine.Random.Range(0, 100) < 20f + 100f * Streamer.GetSkillProgress(Skill.Preparation))
				{
					NextStep = "preparation_diy_success";
				}
				else
				{
					NextStep = "preparation_diy_fail";
				}
			}
			if (step == "step_1" && choice == 1)
			{
				Streamer.Cash -= 20f;
			}
			if (step == "preparation_diy_success" || step == "preparation_shop")
			{
				if (choice == 0)
				{
					Buffs.Add("spec_preparation", 4);
				}
			}
		}
	}
}
