/*
 * Resolves a promised cash giveaway once followers reach the stored milestone while the state is 1
 * and a giveaway amount is set. CheckChoice only adds UI marks, based on whether cash covers the
 * amount. OnChoiceMade rolls the outcomes for doing nothing and for lying, and adds a buff for
 * each outcome. It then either confirms the giveaway (state 2 plus the current day) or clears the
 * amount and returns the state to 0.
 */
using System.Collections.Generic;
using StreamGame;
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_milestones_giveaway : GameEventScript
	{
		public override bool CheckConditions()
		{
			return
				Globals.Get<int>("event_milestones_state") == 1 &&
				Channel.FollowersCount >= Globals.Get<int>("event_milestones_milestone") &&
				Globals.IsSet("event_milestones_giveaway");
		}

		public override object[] GetFormatParams(string step)
		{
			if (step == "start")
			{
				return new object[] 
				{
					Globals.Get<int>("event_milestones_milestone"),
					Globals.Get<int>("event_milestones_giveaway"),
				};
			}

			if (step == "confirm")
			{
				return new object[] { Globals.Get<int>("event_milestones_giveaway") };
			}

			return null;
		}

		public override CheckChoiceResult CheckChoice(string step, int choice)
		{
			// Add 'success odds' label to certain options
			if ((step == "start" && choice == 2) || (step == "nothing_fail" && choice == 1))
			{
				// These options are marked when cash already covers the giveaway and left plain
				// when it does not. For example, an amount of 100 with 80 cash returns Ok.
				return ((Streamer.Cash < Globals.Get<int>("event_milestones_giveaway")) ? CheckChoiceResult.Ok : CheckChoiceResult.MarkedUi);
			}

			// Lying choice
			if ((step == "start" && choice == 3) || (step == "nothing_fail" && choice == 2))
			{
				// The lying options work the other way round: they are marked when cash falls
				// short of the amount.
				return ((Streamer.Cash >= Globals.Get<int>("event_milestones_giveaway")) ? CheckChoiceResult.Ok : CheckChoiceResult.MarkedUi);
			}

			return CheckChoiceResult.Ok;
		}

		public override void OnEventStarting()
		{
			// Remove buff
			Buffs.Remove("milestones_next_milestone");
		}

		public override void OnChoiceMade(string step, int choice)
		{
			// Do nothing option
			if (step == "start" && choice == 1)
			{
				// Super secret roll to see if ui succeeds (luck affects it)
				if (UnityEngine.Random.Range(0, 100) + (Channel.FollowersCount / 1000.0f) < 30.0f + 50.0f * Streamer.GetStatProgress(Stat.Luck))
				{
					// The roll is 0 to 99 plus one point per 1,000 followers, tested against 30
					// plus up to 50 from luck. For example, 20,000 followers and luck progress 0.5
					// need a roll under 35, so larger channels succeed less often.
					NextStep = "nothing_success";
				}
				else
				{
					NextStep = "nothing_fail";
				}
			}

			// Give away partial money
			if (step == "no_money_honest")
			{
				Buffs.Add("milestones_no_money_honest", 5);
			}

			// Check money
			if (step == "no_money_honest" || step == "no_money_lie_success")
			{
				// Both outcomes that keep the money add the same 7-day check buff.
				Buffs.Add("milestones_no_money_check", 7);
			}

			// Lying choice
			if ((step == "start" && choice == 3) || (step == "nothing_fail" && choice == 2))
			{
				// Roll to see if lie succeeds 
				if (UnityEngine.Random.Range(0, 100) < 70.0f * Streamer.GetSkillProgress(Skill.Acting))
				{
					// The success chance is 70 times acting progress, out of 100. With acting
					// progress 0.5 a roll under 35 wins, and zero progress always fails.
					NextStep = "no_money_lie_success";
				}
				else
				{
					NextStep = "no_money_lie_fail";
				}
			}

			// Lie fail, give lose reputation
			if (step == "no_money_lie_fail")
			{
				Buffs.Add("milestones_no_money_lie_fail", 6);
				Buffs.Add("milestones_no_money_lie_fail_check", 7);
			}

			// Confirmation option
			if (step == "confirm")
			{
				// The day stored here starts the window that the promise-broken event measures.
				Globals.Set("event_milestones_state", 2);
				Globals.Set("event_milestones_date", DayFromStart);
			}

			// Options that conclude this event
			if (step == "nothing_success" || step == "no_money_honest" || step == "no_money_lie_success" || step == "no_money_lie_fail")
			{
				// Clearing the amount stops this event from qualifying again until a new promise
				// sets one.
				Globals.Clear("event_milestones_giveaway");

				// Put state back to 0
				Globals.Set("event_milestones_state", 0);
			}
		}
	}
}
