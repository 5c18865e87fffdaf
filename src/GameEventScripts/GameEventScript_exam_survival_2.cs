/*
 * Survival exam at star 2: needs 90 Survival days, base star 2 and no exam_survival_2 flag; step_1
 * choice 0 sets the flag and raises the star to 3.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_exam_survival_2 : GameEventScript
	{
		public override bool CheckConditions()
		{
			return Genres.GetDaysStreamedGenre(Genre.Survival) >= 90 && Genres.GetStar(Genre.Survival).Base == 2 && !Globals.IsSet("exam_survival_2");
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				Globals.Set("exam_survival_2", true);
				Genres.GetStar(Genre.Survival).Base++;
			}
		}
	}
}
