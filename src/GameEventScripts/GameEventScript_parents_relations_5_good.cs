using StreamGame;
using StreamGame.Base;
using StreamGame.GameEvents;

namespace GameEventScripts
{
	/// <summary>
	/// Fifth parent-relations event for parent_rep of 70 or more, eligible only on one exact
	/// in-game day and run once through its flag. Step-1 options either cost 10 reputation, trade
	/// 30 cash for +10 reputation, or only set the flag. Steps 13 and 14 take the stream offline
	/// for 10 days.
	/// </summary>
	public class GameEventScript_parents_relations_5_good : GameEventScript
	{
		public override bool CheckConditions()
		{
			// The equality test limits eligibility to a single in-game day, unlike the month
			// windows of the earlier parent events.
			return (Date == "25.12.2012") && Globals.Get<int>("parent_rep") >= 70 && Globals.Get<int>("parents_relations_5") == 0;
		}

		public override CheckChoiceResult CheckChoice(string step, int choice)
		{
			// The paid option is disabled below 30 cash, so the deduction below cannot start from
			// a smaller balance.
			if (step == "step_1" && choice == 1 && Streamer.Cash < 30)
			{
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

				// Cash change
				Streamer.Cash -= 30;
			}
			if (step == "step_1" && choice == 2)
			{
				Globals.Set("parents_relations_5", 1);
			}

			if (step == "step_13" && choice == 0)
			{
				Channel.SetStreamOffline(10, StreamOfflineType.Parents);
			}
			if (step == "step_14" && choice == 0)
			{
				Channel.SetStreamOffline(10, StreamOfflineType.Parents);
			}
		}
	}
}
