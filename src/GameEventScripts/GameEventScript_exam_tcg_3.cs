/*
 * TCG exam at star 3: needs 180 TCG days, base star 3 and no exam_tcg_3 flag; step_success_exam
 * choice 0 sets the flag and raises the star to 4.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_exam_tcg_3 : GameEventScript
	{
		public override bool CheckConditions()
		{
			return Genres.GetDaysStreamedGenre(Genre.TCG) >= 180 && Genres.GetStar(Genre.TCG).Base == 3 && !Globals.IsSet("exam_tcg_3");
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_success_exam" && choice == 0)
			{
				Globals.Set("exam_tcg_3", true);
				Genres.GetStar(Genre.TCG).Base++;
			}
		}
	}
}
