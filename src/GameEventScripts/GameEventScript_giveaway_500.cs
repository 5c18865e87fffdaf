/*
 * Offers a big giveaway from DayFromStart 100000 while cash is in [2500, 5000). Confirming the
 * success step spends 500 cash for followers.
 */
using System;
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts
{
	/// <summary>
	/// Инструкция:
	/// Event ID: giveaway_500
	/// Event Type: Email
	/// Event Description: Big giveaway
	/// </summary>
	public class GameEventScript_giveaway_500 : GameEventScript
	{
		public GameEventScript_giveaway_500() : base()
		{
		}
		public override bool CheckConditions()
		{
            // The upper bound 5000 is where the 1000-cash giveaway begins, so only one of the two
            // qualifies.
            if (DayFromStart >= 100000 && Streamer.Cash >= 2500 && Streamer.Cash < 5000)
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
				Streamer.Cash -= 500;
                Channel.AddFollowersByRandomPsychotype(10f, 15);
            }
		}
	}
}
