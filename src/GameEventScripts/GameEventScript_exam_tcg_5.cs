/*
 * TCG exam at star 5: needs 720 TCG days, base star 5, no exam_tcg_5 flag and nagibator_trait
 * below 1; step_1 choice 0 sets the flag and raises the star to 6.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_exam_tcg_5 : GameEventScript
	{
		public override bool CheckConditions()
		{
			return Genres.GetDaysStreamedGenre(Genre.TCG) >= 720 && Genres.GetStar(Genre.TCG).Base == 5 && !Globals.IsSet("exam_tcg_5") && Globals.Get<int>("nagibator_trait") < 1;
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				Globals.Set("exam_tcg_5", true);
				Genres.GetStar(Genre.TCG).Base++;
			}
		}
	}
}
