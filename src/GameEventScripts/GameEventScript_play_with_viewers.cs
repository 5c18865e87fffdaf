/*
 * Offers a play-with-viewers session once DayFromStart reaches 100000 and the current genre is one
 * of eight listed genres. Agreeing at step_1 rolls for success or failure. Confirming the success
 * step adds followers.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;
using System;

namespace GameEventScripts
{
	public class GameEventScript_play_with_viewers : GameEventScript
	{
		public override bool CheckConditions()
		{
			return DayFromStart >= 100000 && (Genres.CurrentGenre == Genre.Action || Genres.CurrentGenre == Genre.Strategy || Genres.CurrentGenre == Genre.MOBA || Genres.CurrentGenre == Genre.Survival || Genres.CurrentGenre == Genre.Fighting || Genres.CurrentGenre == Genre.MMO || Genres.CurrentGenre == Genre.Sandbox || Genres.CurrentGenre == Genre.TCG);
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				// Random.Range with integer bounds returns 0 to 99. Rolls below 50 plus 50 times
				// Preparation progress succeed. For example, progress 0.4 gives a threshold of 70,
				// so 70 of the 100 rolls lead to step_yes_success.
				NextStep = ((UnityEngine.Random.Range(0, 100) < 50f + 50f * Streamer.GetSkillProgress(Skill.Preparation))
					? "step_yes_success"
					: "step_yes_fail");
			}
			if (step == "step_yes_success" && choice == 0)
			{
				Channel.AddFollowersByRandomPsychotype(2f, 5);
			}
		}
	}
}
