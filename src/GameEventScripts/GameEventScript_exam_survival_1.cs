/*
 * Survival exam at star 1: needs 30 Survival days, base star 1, no exam_survival_1 flag and a
 * fixed date reached; step_1 choice 0 sets the flag and raises the star to 2.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_exam_survival_1 : GameEventScript
	{
		public override bool CheckConditions()
		{
			return Genres.GetDaysStreamedGenre(Genre.Survival) >= 30 && Genres.GetStar(Genre.Survival).Base == 1 && !Globals.IsSet("exam_survival_1") && Date >= "31.03.2012";
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				Globals.Set("exam_survival_1", true);
				Genres.GetStar(Genre.Survival).Base++;
			}
		}
	}
}
