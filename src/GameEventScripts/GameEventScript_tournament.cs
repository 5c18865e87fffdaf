/*
 * Runs a tournament event that is eligible only from day 100000. Entering rolls success against
 * genre star progress, commentary skill and intelligence, then adds or removes followers based on
 * the result.
 */
using StreamGame.Base;
using UnityEngine;
using UnityEngine.Events;
namespace GameEventScripts
{
	public class GameEventScript_tournament : StreamGame.GameEvents.GameEventScript
	{
		public override bool CheckConditions()
		{
			return DayFromStart >= 100000;
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				// The weights 33, 33 and 34 sum to 100. If all three progress values are 0.5 the
				// threshold is 50, so rolls 0 to 49 of the 0 to 99 range lead to step_yes_success.
				NextStep = ((Random.Range(0, 100) < 33f * Genres.CurrentGenreStarProgress + 33f * Streamer.GetSkillProgress(Skill.Commentary) + 34f * Streamer.GetStatProgress(Stat.Intelligence)) ? "step_yes_success" : "step_yes_fail");
			}
			if (step == "step_yes_success" && choice == 0)
			{
				Channel.AddFollowersByRandomPsychotype(3f, 5);
			}
			if (step == "step_yes_fail" && choice == 0)
			{
				Channel.AddFollowersByRandomPsychotype(-2f, 3);
			}
		}
	}
}
