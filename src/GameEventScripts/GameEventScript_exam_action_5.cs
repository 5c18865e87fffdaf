/*
 * Offers the fifth Action exam after 720 or more Action streaming days at base star exactly 5,
 * with exam_action_5 unset and nagibator_trait below 1. On step_1 choice 0 it sets the flag and
 * raises the star to 6.
 */
using System;

namespace GameEventScripts
{
	public class GameEventScript_exam_action_5 : StreamGame.GameEvents.GameEventScript
	{
		public GameEventScript_exam_action_5()
		{
		}
		public override bool CheckConditions()
		{
			return Genres.GetDaysStreamedGenre(StreamGame.Base.Genre.Action) >= 720 && Genres.GetStar(StreamGame.Base.Genre.Action).Base == 5 && !Globals.IsSet("exam_action_5") && Globals.Get<int>("nagibator_trait") < 1;
		}
		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				Globals.Set("exam_action_5", true);
				Genres.GetStar(StreamGame.Base.Genre.Action).Base++;
			}
		}
	}
}
