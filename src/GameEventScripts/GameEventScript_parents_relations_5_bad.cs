/*
 * Runs a one-off parent dialogue on 25.12.2012 when parent_rep is below 40 and the
 * parents_relations_5 flag is still 0. CheckChoice gates options, and OnChoiceMade applies them.
 * Every step_1 choice sets that flag to 1, so CheckConditions stays false afterward. Choice 0
 * costs 10 rep. Choice 1 gains 10 rep for 30 cash.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_parents_relations_5_bad : GameEventScript
	{
		public override bool CheckConditions()
		{
			return (Date == "25.12.2012") && (Globals.Get<int>("parent_rep") < 40) && (Globals.Get<int>("parents_relations_5") == 0);
		}

		public override CheckChoiceResult CheckChoice(string step, int choice)
		{
			if (step == "step_1" && choice == 1 && Streamer.Cash < 30f) {
				return CheckChoiceResult.Disable;
			}
			return CheckChoiceResult.Ok;
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				Globals.Set("parents_relations_5", 1);
				Globals.Set("parent_rep", Globals.Get<int>("parent_rep") - 10);
			}
			if (step == "step_1" && choice == 1)
			{
				Globals.Set("parent_rep", Globals.Get<int>("parent_rep") + 10);
				Globals.Set("parents_relations_5", 1);
				// CheckChoice disables this option below 30 cash, so with that gate honoured this
				// deduction does not take cash below zero.
				Streamer.Cash -= 30f;
			}
			if (step == "step_1" && choice == 2)
			{
				Globals.Set("parents_relations_5", 1);
			}
			if (step == "step_13" && choice == 0)
			{
				// Later steps 13 and 14 both take the stream offline with the Parents reason,
				// using the same value 10.
				Channel.SetStreamOffline(10, StreamOfflineType.Parents);
			}
			if (step == "step_14" && choice == 0)
			{
				Channel.SetStreamOffline(10, StreamOfflineType.Parents);
			}
		}
	}
}
