/*
 * Rewards a kept promise when the state is 3, showing the stored milestone in its text. On
 * completion it adds reward and check buffs, clears the milestone globals and returns the state to
 * 0 so the milestone event can offer a new promise.
 */
using StreamGame;
using StreamGame.Base;
using StreamGame.GameEvents;

namespace GameEventScripts
{
	public class GameEventScript_milestones_promise_kept : GameEventScript
	{
		public override bool CheckConditions()
		{
			return Globals.Get<int>("event_milestones_state") == 3;
		}

		public override object[] GetFormatParams(string step)
		{
			return new object[] { Globals.Get<int>("event_milestones_milestone") };
		}

		public override void OnEventComplete()
		{
			// Buffs
			Buffs.Add("milestones_promise_kept", 7);
			Buffs.Add("milestones_milestone_check", 7);

			// Cleanup data
			Globals.Clear("event_milestones_action");
			Globals.Clear("event_milestones_giveaway");
			Globals.Clear("event_milestones_giveaway_amount");
			Globals.Clear("event_milestones_date");

			// Back to proper state
			Globals.Set("event_milestones_state", 0);
		}
	}
}
