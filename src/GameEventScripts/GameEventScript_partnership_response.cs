/*
 * Settles a pending partnership at "parntership" 5: OnEventStarting rolls success or failure,
 * failure drops the counter to 4, and success raises it to 6 and enables subscribers.
 */
using StreamGame;
using StreamGame.Base;
using StreamGame.Minigame;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_partnership_response : global::StreamGame.GameEvents.GameEventScript
	{
		public override bool CheckConditions()
		{
			return (DayFromStart >= 9000) && (Globals.Get<int>("parntership") == 5);
		}

		public override void OnEventStarting()
		{
			// Threshold is 70 + 30·Intelligence + 15·Luck progress against an int roll of 0 to 99;
			// with both at 0, 70 of 100 rolls succeed.
			if (Random.Range(0, 100) < (((70f + (30f * base.Streamer.GetStatProgress(Stat.Intelligence))) + (15f * base.Streamer.GetStatProgress(Stat.Luck)))))
			{
				this.NextStep = "step_response_success";
			}
			else
			{
				this.NextStep = "step_response_fail";
			}
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if ((step == "step_response_fail") && (choice == 0))
			{
				Globals.Set("parntership", Globals.Get<int>("parntership") - 1);
			}
			if ((step == "step_response_success") && (choice == 0))
			{
				Globals.Set("parntership", Globals.Get<int>("parntership") + 1);
				base.Streamer.SetMechanic(EnabledMechanic.Subscribers, true);
				this.Buffs.Add("partnership_check", 7);
			}
		}
	}
}
