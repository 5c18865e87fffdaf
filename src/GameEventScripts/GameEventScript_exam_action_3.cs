/*
 * Offers the third Action exam after 180 or more Action streaming days at base star exactly 3 with
 * exam_action_3 unset. On step_success_exam choice 0 it sets the flag and raises the star to 4,
 * the level exam_action_4 requires.
 */
using System;

namespace GameEventScripts
{
	public class GameEventScript_exam_action_3 : StreamGame.GameEvents.GameEventScript
	{
		public GameEventScript_exam_action_3()
		{
		}
		public override bool CheckConditions()
		{
			return Genres.GetDaysStreamedGenre(StreamGame.Base.Genre.Action) >= 180 && Genres.GetStar(StreamGame.Base.Genre.Action).Base == 3 && !Globals.IsSet("exam_action_3");
		}
		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_success_exam" && choice == 0)
			{
				Globals.Set("exam_action_3", true);
				Genres.GetStar(StreamGame.Base.Genre.Action).Base++;
			}
		}
	}
}
