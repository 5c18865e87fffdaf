/*
 * Counterpart of the good variant for parent_rep below 70, with no lower bound. The two share
 * parents_relations_6, so only one can run in February or March 2013. Both stop once after_5_check
 * has been set to 1. The choice effects, the 10-cash gate and the offline calls on steps 12 and 14
 * are identical.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_parents_relations_6_neut : GameEventScript
	{
		public override bool CheckConditions()
		{
			return ((Date.Month == 2 || Date.Month == 3) && Date.Year == 2013 && Globals.Get<int>("parent_rep") < 70 && Globals.Get<int>("parents_relations_6") == 0) && Globals.Get<int>("parents_relations_parents_relations_after_5_check") == 0;
		}

		public override CheckChoiceResult CheckChoice(string step, int choice)
		{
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
				// CheckChoice blocks this option below 10 cash, which keeps this subtraction from
				// dropping cash under zero.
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
				Channel.SetStreamOffline(7, StreamOfflineType.Parents);
			}
			if (step == "step_14" && choice == 0)
			{
				Channel.SetStreamOffline(7, StreamOfflineType.Parents);
			}
		}
	}
}
