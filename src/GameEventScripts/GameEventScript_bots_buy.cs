/*
 * Becomes available once the day count reaches 10000 and applies no effect for any choice.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_bots_buy : GameEventScript
	{
		public override bool CheckConditions()
		{
			return DayFromStart >= 10000;
		}

		public override void OnChoiceMade(string step, int choice)
		{
		}
	}
}
