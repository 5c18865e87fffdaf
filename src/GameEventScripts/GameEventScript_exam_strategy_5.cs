/*
 * Strategy exam at star 5: needs 720 Strategy days, base star 5, no exam_strategy_5 flag and
 * nagibator_trait below 1; step_1 choice 0 sets the flag and raises the star to 6.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_exam_strategy_5 : GameEventScript
	{
		public override bool CheckConditions()
		{
			return Genres.GetDaysStreamedGenre(Genre.Strategy) >= 720 && Genres.GetStar(Genre.Strategy).Base == 5 && !Globals.IsSet("exam_strategy_5") && Globals.Get<int>("nagibator_trait") < 1;
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				Globals.Set("exam_strategy_5", true);
				Genres.GetStar(Genre.Strategy).Base++;
			}
		}
	}
}
