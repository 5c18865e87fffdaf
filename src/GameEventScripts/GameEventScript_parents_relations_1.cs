/*
 * First parent-relations event, eligible in a two-month window of one year until its flag is set.
 * Each step-1 option sets the flag, so the event runs once. Option 0 lowers parent_rep by 10, and
 * option 2 costs 10 cash and raises it by 10. Options 1 and 2 also add to score_vanished_7days,
 * and steps 13 and 14 take the stream offline for 7 days.
 */
using StreamGame;
using StreamGame.Base;
using StreamGame.GameEvents;

namespace GameEventScripts
{
	public class GameEventScript_parents_relations_1 : GameEventScript
	{
		public override bool CheckConditions()
		{
			return (((Date.Month == 4) || (Date.Month == 5)) && (Date.Year == 2012)) && Globals.Get<int>("parents_relations_1") == 0;
		}

		public override CheckChoiceResult CheckChoice(string step, int choice)
		{
			if (step == "step_1" && choice == 2 && Streamer.Cash < 10)
			{
				return CheckChoiceResult.Disable;
			}

			return CheckChoiceResult.Ok;
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				// The parent_rep built up here decides later which good or neutral parent events
				// qualify, with 70 as the cut-off.
				Globals.Set("parent_rep", Globals.Get<int>("parent_rep") - 10);
				Globals.Set("parents_relations_1", 1);
			}
			if (step == "step_1" && choice == 1)
			{
				Globals.Set("parents_relations_1", 1);
				Globals.Set("score_vanished_7days", Globals.Get<int>("score_vanished_7days") + 1);
			}
			if (step == "step_1" && choice == 2)
			{
				// Cash change
				Streamer.Cash -= 10;

				Globals.Set("parent_rep", Globals.Get<int>("parent_rep") + 10);
				Globals.Set("parents_relations_1", 1);
				Globals.Set("score_vanished_7days", Globals.Get<int>("score_vanished_7days") + 1);
			}

			if (step == "step_13" && choice == 0)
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
