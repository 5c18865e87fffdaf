/*
 * Offers an event once the day count reaches 10000; step_1 choice 0 rolls between a success and a
 * fail step, and both then add followers with the same arguments.
 */
using System;
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_activity_change : GameEventScript
	{
		public override bool CheckConditions()
		{
			return DayFromStart >= 10000;
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				// Random.Range(0, 100) returns 0 to 99, so a sum of 30 from the luck and reflexes
				// terms succeeds on 30 rolls out of 100.
				NextStep = ((UnityEngine.Random.Range(0, 100) < 50f * Streamer.GetStatProgress(Stat.Luck) + 50f * Streamer.GetStatProgress(Stat.Reflexes)) ? "step_yes_success" : "step_yes_fail");
			}
			if (step == "step_yes_success" && choice == 0)
			{
				Channel.AddFollowersByRandomPsychotype(2f, 5);
			}
			if (step == "step_yes_fail" && choice == 0)
			{
				Channel.AddFollowersByRandomPsychotype(2f, 5);
			}
		}
	}
}
