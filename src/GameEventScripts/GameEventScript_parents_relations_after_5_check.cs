/*
 * On 10.01.2013, if parent_rep is still below 40 and this flag is 0, step_1 choice 0 removes
 * good_parents and sets the flag. The parents_relations 6 and 7 events require this flag to be 0,
 * so setting it stops them from firing.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;
using System.Collections.Generic;

namespace GameEventScripts
{
	public class GameEventScript_parents_relations_after_5_check : GameEventScript
	{
		public override bool CheckConditions()
		{
			return (Date == "10.01.2013") && (Globals.Get<int>("parent_rep") < 40) && (Globals.Get<int>("parents_relations_parents_relations_after_5_check") == 0);
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				Buffs.Remove("good_parents");
				Globals.Set("parents_relations_parents_relations_after_5_check", 1);
			}
		}
	}
}
