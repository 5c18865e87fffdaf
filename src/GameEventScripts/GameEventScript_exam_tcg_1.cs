/*
 * TCG exam at star 1: needs 30 TCG days, base star 1, no exam_tcg_1 flag and a fixed date reached;
 * step_1 choice 0 sets the flag and raises the star to 2.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_exam_tcg_1 : GameEventScript
	{
		public override bool CheckConditions()
		{
			return Genres.GetDaysStreamedGenre(Genre.TCG) >= 30 && Genres.GetStar(Genre.TCG).Base == 1 && !Globals.IsSet("exam_tcg_1") && Date >= "31.03.2012";
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				Globals.Set("exam_tcg_1", true);
				Genres.GetStar(Genre.TCG).Base++;
			}
		}
	}
}
