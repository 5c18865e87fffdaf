/*
 * Eligible once taxed is 1, which the taxes event sets, with monthly revenue of at least 8000 and
 * chargeback 0 or 5. Step_1 choice 0 swaps tax_25 for tax_35 and raises taxed to 2, which ends
 * this event and arms taxes_increase_2.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;
using System.Collections.Generic;

namespace GameEventScripts
{
	public class GameEventScript_taxes_increase_1 : GameEventScript
	{
		public override bool CheckConditions()
		{
			return DayFromStart >= 10 && Globals.Get<int>("taxed") == 1 && Streamer.RevenueThisMonth >= 8000f && (Globals.Get<int>("chargeback") == 0 || Globals.Get<int>("chargeback") == 5);
		}

		public override void OnEventStarting()
		{
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				Buffs.Remove("tax_25");
				Buffs.Add("tax_35", 0);
				Globals.Set("taxed", Globals.Get<int>("taxed") + 1);
			}
		}
	}
}
