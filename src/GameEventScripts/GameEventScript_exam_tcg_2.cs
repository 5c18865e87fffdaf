/*
 * TCG exam at star 2: needs 90 TCG days, base star 2 and no exam_tcg_2 flag; step_1 choice 0 sets
 * the flag and raises the star to 3.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_exam_tcg_2 : GameEventScript
	{
		public override bool CheckConditions()
		{
			return Genres.GetDaysStreamedGenre(Genre.TCG) >= 90 && Genres.GetStar(Genre.TCG).Base == 2 && !Globals.IsSet("exam_tcg_2");
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				Globals.Set("exam_tcg_2", true);
				Genres.GetStar(Genre.TCG).Base++;
			}
		}
	}
}
