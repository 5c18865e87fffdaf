/*
 * Fires from day 60 while astrology_1 is still 0; either step_1 choice records the current day and
 * sets astrology_1 to 1, which stops this event and meets the astrology adventure's condition.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_astrology : GameEventScript
	{
		public override bool CheckConditions()
		{
			return DayFromStart >= 60 && Globals.Get<int>("astrology_1") == 0;
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				Globals.Set("astrology_var_1", DayFromStart);
				Globals.Set("astrology_1", 1);
			}
			if (step == "step_1" && choice == 1)
			{
				Globals.Set("astrology_var_1", DayFromStart);
				Globals.Set("astrology_1", 1);
			}
		}
	}
}
