/*
 * Offers the first Action exam after 30 or more Action streaming days at base star exactly 1, with
 * exam_action_1 unset and the date check passed. On step_1 choice 0 it sets the flag and raises
 * the star to 2, the level exam_action_2 requires.
 */
using System;

namespace GameEventScripts
{
	public class GameEventScript_exam_action_1 : StreamGame.GameEvents.GameEventScript
	{
		public GameEventScript_exam_action_1()
		{
		}
		public override bool CheckConditions()
		{
			return Genres.GetDaysStreamedGenre(StreamGame.Base.Genre.Action) >= 30 && Genres.GetStar(StreamGame.Base.Genre.Action).Base == 1 && !Globals.IsSet("exam_action_1") && base.Date >= "31.03.2012";
		}
		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				Globals.Set("exam_action_1", true);
				Genres.GetStar(StreamGame.Base.Genre.Action).Base++;
			}
		}
	}
}
