/*
 * Available once the day count reaches 10000; choice 0 at step_1 pays 6000 cash through AddCash
 * and adds 200 technology points.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_bots_advertisement : GameEventScript
	{
		public override bool CheckConditions()
		{
			return DayFromStart >= 10000;
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				Streamer.AddCash(6000f);
				Streamer.TechnologyPoints += 200;
			}
		}
	}
}
