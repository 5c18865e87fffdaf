/*
 * TCG exam at star 4: needs 360 TCG days, base star 4 and no exam_tcg_4 flag; step_success_exam
 * choice 0 sets the flag and raises the star to 5.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_exam_tcg_4 : GameEventScript
	{
		public override bool CheckConditions()
		{
			return Genres.GetDaysStreamedGenre(Genre.TCG) >= 360 && Genres.GetStar(Genre.TCG).Base == 4 && !Globals.IsSet("exam_tcg_4");
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_success_exam" && choice == 0)
			{
				Globals.Set("exam_tcg_4", true);
				Genres.GetStar(Genre.TCG).Base++;
			}
		}
	}
}
