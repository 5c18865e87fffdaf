/*
 * Offers the second Action exam after 90 or more Action streaming days at base star exactly 2 with
 * exam_action_2 unset. On step_1 choice 0 it sets the flag and raises the star to 3, the level
 * exam_action_3 requires.
 */
using System;

namespace GameEventScripts
{
	public class GameEventScript_exam_action_2 : StreamGame.GameEvents.GameEventScript
	{
		public GameEventScript_exam_action_2()
		{
		}
		public override bool CheckConditions()
		{
			return Genres.GetDaysStreamedGenre(StreamGame.Base.Genre.Action) >= 90 && Genres.GetStar(StreamGame.Base.Genre.Action).Base == 2 && !Globals.IsSet("exam_action_2");
		}
		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				Globals.Set("exam_action_2", true);
				Genres.GetStar(StreamGame.Base.Genre.Action).Base++;
			}
		}
	}
}
