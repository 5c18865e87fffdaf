/*
 * Penalises an unfulfilled promise once the state has stayed at 2 for more than 14 days after the
 * recorded day. At start it jumps to one of three steps: the action step if an action key is
 * stored, the partial step if a partial amount above 0 is stored, and the full giveaway step
 * otherwise. The chosen step decides which penalty buff is added. On completion every milestone
 * global is cleared and the state returns to 0, so a new promise can be made.
 */
using StreamGame;
using StreamGame.Base;
using StreamGame.GameEvents;

namespace GameEventScripts
{
	public class GameEventScript_milestones_promise_broken : GameEventScript
	{
		public override bool CheckConditions()
		{
			// For example, a recorded day of 100 first qualifies on day 115, because exactly 14
			// days is not enough.
			return
				Globals.Get<int>("event_milestones_state") == 2 &&
				DayFromStart - Globals.Get<int>("event_milestones_date") > 14;
		}

		public override void OnEventStarting()
		{
			if (Globals.IsSet("event_milestones_action"))
			{
				// The order matters: an action key wins even if giveaway values are also set.
				NextStep = "start_action";
			}
			else if (Globals.Get<int>("event_milestones_giveaway_amount") > 0)
			{
				NextStep = "start_giveaway_partial";
			}
			else
			{
				NextStep = "start_giveaway";
			}
		}

		public override object[] GetFormatParams(string step)
		{
			// Action
			if (step == "start_action")
				return new object[] { "event_milestones_action_" + Globals.Get("event_milestones_action") };

			// Giveaway
			if (step == "start_giveaway")
				return new object[] { Globals.Get("event_milestones_giveaway") };

			// Partial giveaway
			if (step == "start_giveaway_partial")
				return new object[] { Globals.Get("event_milestones_giveaway_amount"), Globals.Get("event_milestones_giveaway") };

			return null;
		}

		public override void OnChoiceMade(string step, int choice)
		{
			// The two giveaway steps are matched by name. Any other step falls through to the
			// stored action key, which selects the buff; the last action lasts 5 days instead of
			// 7.
			if (step == "start_giveaway_partial")
				Buffs.Add("milestones_promise_broken_giveaway_partial", 7);
			else if (step == "start_giveaway")
				Buffs.Add("milestones_promise_broken_giveaway", 7);
			else if (Globals.Get("event_milestones_action") == "help_viewers_with_advice")
				Buffs.Add("milestones_promise_broken_action_help_viewers_with_advice", 7);
			else if (Globals.Get("event_milestones_action") == "comment_viewers")
				Buffs.Add("milestones_promise_broken_action_give_comment_viewers", 7);
			else if (Globals.Get("event_milestones_action") == "emotions_out")
				Buffs.Add("milestones_promise_broken_action_emotions_out", 5);
		}

		public override void OnEventComplete()
		{
			// Add buff to check promise
			Buffs.Add("milestones_promise_broken_check", 7);

			// Cleanup data
			Globals.Clear("event_milestones_action");
			// Clearing all four keys keeps old values from steering the step choice in
			// OnEventStarting during the next round.
			Globals.Clear("event_milestones_giveaway");
			Globals.Clear("event_milestones_giveaway_amount");
			Globals.Clear("event_milestones_date");

			// Back to proper state
			Globals.Set("event_milestones_state", 0);
		}
	}
}
