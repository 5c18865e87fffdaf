/*
 * Runs the follow-through for a promised stream action once followers reach the stored milestone
 * while the state is 1 and an action key is set. The format parameters turn the stored action into
 * a text key by prefixing it. Honest or successful outcomes reset the state to 0. Confirming, or
 * switching to the alternative, moves the state to 2 and records the current day for the
 * promise-broken check.
 */
using System.Collections.Generic;
using StreamGame;
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_milestones_action : GameEventScript
	{
		public override bool CheckConditions()
		{
			return
				Globals.Get<int>("event_milestones_state") == 1 &&
				Channel.FollowersCount >= Globals.Get<int>("event_milestones_milestone") &&
				Globals.IsSet("event_milestones_action");
		}

		public override CheckChoiceResult CheckChoice(string step, int choice)
		{
			// Lying choice
			if ((step == "start" && choice == 3) || (step == "nothing_fail" && choice == 2))
			{
				// The lying options stay selectable either way; with less than 100 cash they only
				// get a UI mark.
				return (Streamer.Cash >= 100.0f ? CheckChoiceResult.Ok : CheckChoiceResult.MarkedUi);
			}

			return CheckChoiceResult.Ok;
		}

		public override void OnEventStarting()
		{
			// Remove buff
			Buffs.Remove("milestones_next_milestone");
		}

		public override object[] GetFormatParams(string step)
		{
			if (step == "start")
			{
				return new object[]
				{
					Globals.Get<int>("event_milestones_milestone"),
					"event_milestones_action_" + Globals.Get("event_milestones_action"),
				};
			}

			if (step == "confirm" || step == "nothing_fail" || step == "no_stream_honest" || step == "no_stream_alternative")
			{
				return new object[]
				{
					"event_milestones_action_" + Globals.Get("event_milestones_action")
				};
			}

			return null;
		}

		public override void OnChoiceMade(string step, int choice)
		{
			// Both steps end the promise outright, so the state goes back to 0 and the action key
			// is cleared, which lets the milestone event offer a new promise.
			if (step == "no_stream_honest" || step == "nothing_success")
			{
				// Reset
				Globals.Set("event_milestones_state", 0);
				Globals.Clear("event_milestones_action");
			}

			if (step == "no_stream_honest")
			{
				Buffs.Add("milestones_no_stream_honest", 5);
				Buffs.Add("milestones_promise_broken_check", 7);
			}

			if (step == "no_stream_alternative")
			{
				// Replacing the action with a giveaway of 2 means the promise-broken event later
				// takes a giveaway step instead of the action step.
				Globals.Clear("event_milestones_action");
				Globals.Set("event_milestones_giveaway", 2);
				Buffs.Add("milestones_no_stream_alternative", 5);
			}

			// Confirmation
			if (step == "confirm" || step == "no_stream_alternative")
			{
				// The stored day starts the more-than-14-day window that the promise-broken event
				// measures.
				Globals.Set("event_milestones_state", 2);
				Globals.Set("event_milestones_date", DayFromStart);
			}
		}
	}
}
