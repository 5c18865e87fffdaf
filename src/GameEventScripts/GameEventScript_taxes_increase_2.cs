/*
 * Eligible when taxed is 2 and monthly revenue reaches 12000. Step_1 choice 0 replaces tax_35 with
 * tax_50 and raises taxed to 3. Since the earlier tax events need taxed at 0 or 1, none of the
 * three fire again.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;
using System.Collections.Generic;

namespace GameEventScripts
{
	public class GameEventScript_taxes_increase_2 : GameEventScript
	{
		public override bool CheckConditions()
		{
			return DayFromStart >= 10 && Globals.Get<int>("taxed") == 2 && Streamer.RevenueThisMonth >= 12000f;
		}

		public override void OnEventStarting()
		{
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				Buffs.Remove("tax_35");
				Buffs.Add("tax_50", 0);
				Globals.Set("taxed", Globals.Get<int>("taxed") + 1);
			}
		}
	}
}
