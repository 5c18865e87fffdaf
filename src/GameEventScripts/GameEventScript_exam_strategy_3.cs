/*
 * Strategy exam at star 3: needs 180 days streamed in Strategy, a base star of exactly 3 and no
 * exam_strategy_3 flag; step_success_exam choice 0 sets the flag and raises the star to 4.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_exam_strategy_3 : GameEventScript
	{
		public override bool CheckConditions()
		{
			return Genres.GetDaysStreamedGenre(Genre.Strategy) >= 180 && Genres.GetStar(Genre.Strategy).Base == 3 && !Globals.IsSet("exam_strategy_3");
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_success_exam" && choice == 0)
			{
				Globals.Set("exam_strategy_3", true);
				Genres.GetStar(Genre.Strategy).Base++;
			}
		}
	}
}
