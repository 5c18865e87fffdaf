/*
 * Survival exam at star 4: needs 360 Survival days, base star 4 and no exam_survival_4 flag;
 * step_success_exam choice 0 sets the flag and raises the star to 5.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_exam_survival_4 : GameEventScript
	{
		public override bool CheckConditions()
		{
			return Genres.GetDaysStreamedGenre(Genre.Survival) >= 360 && Genres.GetStar(Genre.Survival).Base == 4 && !Globals.IsSet("exam_survival_4");
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_success_exam" && choice == 0)
			{
				Globals.Set("exam_survival_4", true);
				Genres.GetStar(Genre.Survival).Base++;
			}
		}
	}
}
