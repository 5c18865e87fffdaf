/*
 * Offers a mid-sized giveaway from DayFromStart 100000 while cash is in [1000, 2500). Confirming
 * the success step spends 250 cash for followers.
 */
using System;
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts
{
	/// <summary>
	/// Инструкция:
	/// Event ID: giveaway_250
	/// Event Type: Email
	/// Event Description: Average giveaway
	/// </summary>
	public class GameEventScript_giveaway_250 : GameEventScript
	{
		public GameEventScript_giveaway_250() : base()
		{
		}
		public override bool CheckConditions()
		{
            // This band starts where the 100-cash giveaway's band ends and stops where the
            // 500-cash band begins.
            if (DayFromStart >= 100000 && Streamer.Cash >= 1000 && Streamer.Cash < 2500)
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
				Streamer.Cash -= 250;
                Channel.AddFollowersByRandomPsychotype(5f, 5);
            }
		}
	}
}
