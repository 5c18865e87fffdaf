/*
 * On 02.03.2013, with parent_rep below 70 and neither after-check flag set, step_1 choice 0
 * removes good_parents and sets the after_6 flag. The parents_relations_7_good event requires this
 * flag to be 0, so setting it blocks that event. If the after_5 check has already run, this event
 * is skipped.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;
using System.Collections.Generic;

namespace GameEventScripts
{
	public class GameEventScript_parents_relations_after_6_check : GameEventScript
	{
		public override bool CheckConditions()
		{
			return (Date == "02.03.2013") && (Globals.Get<int>("parent_rep") < 70) && (Globals.Get<int>("parents_relations_parents_relations_after_6_check") == 0) && (Globals.Get<int>("parents_relations_parents_relations_after_5_check") == 0);
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				Buffs.Remove("good_parents");
				Globals.Set("parents_relations_parents_relations_after_6_check", 1);
			}
		}
	}
}
