/*
 * Offers a small giveaway from DayFromStart 100000 while cash is in [100, 1000). Confirming the
 * success step spends 100 cash for a follower gain.
 */
using System;
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts
{
	/// <summary>
	/// Инструкция:
	/// Event ID: giveaway_100
	/// Event Type: Email
	/// Event Description: Small giveaway
	/// </summary>
	public class GameEventScript_giveaway_100 : GameEventScript
	{
		public GameEventScript_giveaway_100() : base()
		{
		}
		public override bool CheckConditions()
		{
            // The lower bound equals the cost, so qualifying cash covers the 100 spent. The four
            // giveaway events use cash bands that do not overlap.
            if (DayFromStart>=100000 && Streamer.Cash >= 100 && Streamer.Cash < 1000)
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
				Streamer.Cash -= 100;
                Channel.AddFollowersByRandomPsychotype(2f, 5);
            }
		}
	}
}
