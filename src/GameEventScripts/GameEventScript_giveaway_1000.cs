/*
 * Offers the largest giveaway from DayFromStart 100000 once cash is at least 5000, with no upper
 * bound. Confirming the success step spends 1000 cash for the biggest follower gain.
 */
using System;
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts
{
	/// <summary>
	/// Инструкция:
	/// Event ID: giveaway_1000
	/// Event Type: Email
	/// Event Description: Super giveaway
	/// </summary>
	public class GameEventScript_giveaway_1000 : GameEventScript
	{
		public GameEventScript_giveaway_1000() : base()
		{
		}
		public override bool CheckConditions()
		{
            if (DayFromStart >= 100000 && Streamer.Cash >= 5000 )
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		public override void OnChoiceMade(string step, int choice)
		{
            if (step == "step_yes_success" && choice == 0)
			{
				// Cash was at least 5000 when the event was offered, e.g. 5000 drops to 4000.
				Streamer.Cash -= 1000;
                Channel.AddFollowersByRandomPsychotype(20f, 25);
            }
		}
	}
}
