/*
 * Offers the fourth Action exam after 360 or more Action streaming days at base star exactly 4
 * with exam_action_4 unset. On step_success_exam choice 0 it sets the flag and raises the star to
 * 5, the level exam_action_5 requires.
 */
using System;

namespace GameEventScripts
{
	public class GameEventScript_exam_action_4 : StreamGame.GameEvents.GameEventScript
	{
		public GameEventScript_exam_action_4()
		{
		}
		public override bool CheckConditions()
		{
			return Genres.GetDaysStreamedGenre(StreamGame.Base.Genre.Action) >= 360 && Genres.GetStar(StreamGame.Base.Genre.Action).Base == 4 && !Globals.IsSet("exam_action_4");
		}
		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_success_exam" && choice == 0)
			{
				Globals.Set("exam_action_4", true);
				Genres.GetStar(StreamGame.Base.Genre.Action).Base++;
			}
		}
	}
}
