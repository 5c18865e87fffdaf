/*
 * Fires in April or May 2013 for parent_rep of at least 70 and an unset parents_relations_7.
 * Neither after-check flag may be set. Every step_1 choice sets parents_relations_7 and removes
 * the good_parents buff, so the buff is gone whichever option is taken. Choices 0 and 1 add 2490
 * and 1990 cash respectively. Steps 12 and 13 take the stream offline with value 7.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using StreamGame.Items;
using UnityEngine;
using System.Collections.Generic;

namespace GameEventScripts
{
	public class GameEventScript_parents_relations_7_good : GameEventScript
	{
		public override bool CheckConditions()
		{
			// Any after-check event that has already fired blocks this one, because each sets its
			// own flag to 1.
			return ((Date.Month == 4 || Date.Month == 5) && Date.Year == 2013 && Globals.Get<int>("parent_rep") >= 70 && Globals.Get<int>("parents_relations_7") == 0 && Globals.Get<int>("parents_relations_parents_relations_after_5_check") == 0) && Globals.Get<int>("parents_relations_parents_relations_after_6_check") == 0;
		}

		public override CheckChoiceResult CheckChoice(string step, int choice)
		{
			// Choice 0 is disabled below 10 cash, although that option adds cash rather than
			// spending it.
			if (step == "step_1" && choice == 0 && Streamer.Cash < 10f) {
				return CheckChoiceResult.Disable;
			}
			return CheckChoiceResult.Ok;
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				Globals.Set("parents_relations_7", 1);
				Streamer.AddCash(2490f);
				Buffs.Remove("good_parents");
			}
			if (step == "step_1" && choice == 1)
			{
				Globals.Set("parents_relations_7", 1);
				Streamer.AddCash(1990f);
				Buffs.Remove("good_parents");
			}
			if (step == "step_1" && choice == 2)
			{
				Globals.Set("parents_relations_7", 1);
				Buffs.Remove("good_parents");
			}
			if (step == "step_12" && choice == 0)
			{
				Channel.SetStreamOffline(7, StreamOfflineType.Parents);
			}
			if (step == "step_13" && choice == 0)
			{
				Channel.SetStreamOffline(7, StreamOfflineType.Parents);
			}
		}
	}
}
