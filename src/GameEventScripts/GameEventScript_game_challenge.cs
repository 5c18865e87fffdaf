/*
 * Offers a contest email once DayFromStart reaches 109000. If the player accepts, it rolls 0–99
 * against luck, reflexes and the current genre's star progress, then routes to a success or fail
 * step.
 */
using System;
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts
{
	/// <summary>
	/// Инструкция:
	/// Event ID: game_challenge
	/// Event Type: Email
	/// Event Description: Contest invitation
	/// Limitations: one time event. Cannot be repeated.
	/// </summary>
	public class GameEventScript_game_challenge : GameEventScript
	{
		public GameEventScript_game_challenge() : base()
		{
		}
		public override bool CheckConditions()
		{
            if (DayFromStart >= 109000)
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
            if (step == "step_1" && choice == 0)
			{
				// The weights are 34/33/33, so progress 0.5 on all three gives a threshold of 50.
				if (UnityEngine.Random.Range(0, 100) < 34 * Streamer.GetStatProgress(Stat.Luck) + 33 * Streamer.GetStatProgress(Stat.Reflexes) + 33 * Genres.CurrentGenreStarProgress)
				{
					NextStep = "step_yes_success";
				}
				else
				{
					NextStep = "step_yes_fail";
				}
			}

			if (step == "step_yes_success" && choice == 0)
			{
                Channel.AddFollowersByRandomPsychotype(2f, 5);
			}

			// The fail step makes the same follower call as the success step.
			if (step == "step_yes_fail" && choice == 0)
			{
                Channel.AddFollowersByRandomPsychotype(2f, 5);
            }
		}
	}
}
