/*
 * Survival exam at star 3: needs 180 Survival days, base star 3 and no exam_survival_3 flag;
 * step_success_exam choice 0 sets the flag and raises the star to 4.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_exam_survival_3 : GameEventScript
	{
		public override bool CheckConditions()
		{
			return Genres.GetDaysStreamedGenre(Genre.Survival) >= 180 && Genres.GetStar(Genre.Survival).Base == 3 && !Globals.IsSet("exam_survival_3");
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_success_exam" && choice == 0)
			{
				Globals.Set("exam_survival_3", true);
				Genres.GetStar(Genre.Survival).Base++;
			}
		}
	}
}
