/*
 * Fires in February or March 2013 when parent_rep is at least 70. It also needs
 * parents_relations_6 and the after_5_check flag to be 0. Choice 0 trades 10 cash for 10 rep,
 * choice 1 loses 10 rep, and choice 2 changes nothing. Each of these choices sets
 * parents_relations_6, which ends further runs.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_parents_relations_6_good : GameEventScript
	{
		public override bool CheckConditions()
		{
			return ((Date.Month == 2 || Date.Month == 3) && Date.Year == 2013 && Globals.Get<int>("parent_rep") >= 70 && Globals.Get<int>("parents_relations_6") == 0) && Globals.Get<int>("parents_relations_parents_relations_after_5_check") == 0;
		}

		public override CheckChoiceResult CheckChoice(string step, int choice)
		{
			// Only the paid option is gated, since it deducts exactly 10 cash.
			if (step == "step_1" && choice == 0 && Streamer.Cash < 10f) {
				return CheckChoiceResult.Disable;
			}
			return CheckChoiceResult.Ok;
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				Globals.Set("parents_relations_6", 1);
				Globals.Set("parent_rep", Globals.Get<int>("parent_rep") + 10);
				Streamer.Cash -= 10f;
			}
			if (step == "step_1" && choice == 1)
			{
				Globals.Set("parent_rep", Globals.Get<int>("parent_rep") - 10);
				Globals.Set("parents_relations_6", 1);
			}
			if (step == "step_1" && choice == 2)
			{
				Globals.Set("parents_relations_6", 1);
			}
			if (step == "step_12" && choice == 0)
			{
				// Step_12 and step_14 both take the stream offline with the Parents reason, using
				// the value 7.
				Channel.SetStreamOffline(7, StreamOfflineType.Parents);
			}
			if (step == "step_14" && choice == 0)
			{
				Channel.SetStreamOffline(7, StreamOfflineType.Parents);
			}
		}
	}
}
