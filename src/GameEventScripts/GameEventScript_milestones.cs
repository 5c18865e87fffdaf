/*
 * Offers the player a promise when the channel nears the next follower milestone, and records that
 * promise in shared globals that the other milestone events read. The event is eligible only when
 * the state is 0, at least one promise option is unused, and the next milestone is above the
 * stored one. Starting the event stores that milestone for the text and for later follower checks.
 * A start choice marks its bit as used, moves the state to 1, stores a giveaway amount or an
 * action key, and adds a buff.
 */
using StreamGame;
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_milestones : GameEventScript
	{
		public override bool CheckConditions()
		{
			// The value 63 means all six choice bits are set, so the event stops once every
			// promise option has been used. A 0 from GetNextMilestone fails the last test whenever
			// the stored milestone is 0 or more.
			return
				Globals.Get<int>("event_milestones_state") == 0 &&
				Globals.Get<int>("event_milestones_complete") < 63 &&
				GetNextMilestone() > Globals.Get<int>("event_milestones_milestone");
		}

		public override void OnEventStarting()
		{
			// Get next milestone
			int _milestone = GetNextMilestone();
			Globals.Set("event_milestones_milestone", _milestone);
		}

		public override object[] GetFormatParams(string step)
		{
			return new object[] { Globals.Get<int>("event_milestones_milestone") };
		}

		/// <summary>
		/// Returns the first milestone above the follower count that is still within 10% of it, and
		/// 0 when none fits. For example, 23,000 followers gives a window up to 25,300, so 25,000
		/// is returned, while 20,000 followers (window 22,000) returns 0.
		/// </summary>
		int GetNextMilestone()
		{
			int[] _milestones = new int[] { 10000, 25000, 50000, 100000, 250*1000, 500*1000, 1000*1000, 1500*1000, 2000*1000 };

			// Add 10% of followers as buffer, so that super-fast progress to not bug out
			for (int i = 0; i < _milestones.Length; i++)
				if (_milestones[i] > Channel.FollowersCount && _milestones[i] <= Channel.FollowersCount * 1.1f)
					return _milestones[i];

			return 0;
		}

		public override CheckChoiceResult CheckChoice(string step, int choice)
		{
			int _completed = Globals.Get<int>("event_milestones_complete");

			if (step == "start" && choice < 6)
			{
				// Each start option owns one bit of the completed mask. For example, a mask of 5
				// (bits 0 and 2) disables options 0 and 2 and leaves the other options selectable.
				return (((_completed & (1 << choice)) != 0) ? CheckChoiceResult.Disable : CheckChoiceResult.Ok);
			}

			return CheckChoiceResult.Ok;
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "start" && choice < 6)
			{
				// Mark choice as completed
				int _completed = Globals.Get<int>("event_milestones_complete");
				// OR-ing in the new bit keeps the options used earlier marked.
				Globals.Set("event_milestones_complete", _completed | (1 << choice));

				// Update state
				Globals.Set("event_milestones_state", 1);

				// Giveaway options
				if (choice == 0)
					Globals.Set("event_milestones_giveaway", 50);
				else if (choice == 1)
					Globals.Set("event_milestones_giveaway", 100);
				else if (choice == 2)
					Globals.Set("event_milestones_giveaway", 150);
				else if (choice == 3)
					Globals.Set("event_milestones_action", "help_viewers_with_advice");
				else if (choice == 4)
					Globals.Set("event_milestones_action", "comment_viewers");
				else if (choice == 5)
					Globals.Set("event_milestones_action", "emotions_out");

				// Prevent this event from being chosen the next day
				Buffs.Add("milestones_next_milestone", 0);
			}
		}
	}
}
