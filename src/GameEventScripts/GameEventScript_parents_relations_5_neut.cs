/*
 * Same dialogue as the below-40 variant, but for parent_rep from 40 up to 69. Together the two
 * variants cover every rep under 70 on 25.12.2012, and their ranges never overlap. Both set the
 * shared parents_relations_5 flag, so once one has run, neither can fire again. Choice 1 costs 30
 * cash and is disabled without it.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_parents_relations_5_neut : GameEventScript
	{
		public override bool CheckConditions()
		{
			return (Date == "25.12.2012") && (Globals.Get<int>("parent_rep") < 70) && (Globals.Get<int>("parent_rep") >= 40) && (Globals.Get<int>("parents_relations_5") == 0);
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
				Streamer.Cash -= 30f;
			}
			if (step == "step_1" && choice == 2)
			{
				Globals.Set("parents_relations_5", 1);
			}
			if (step == "step_13" && choice == 0)
			{
				// Step_13 and step_14 both end in the same offline call, with the Parents reason
				// and value 10.
				Channel.SetStreamOffline(10, StreamOfflineType.Parents);
			}
			if (step == "step_14" && choice == 0)
			{
				Channel.SetStreamOffline(10, StreamOfflineType.Parents);
			}
		}
	}
}
