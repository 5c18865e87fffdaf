using System;
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts
{
	/// <summary>
	/// Инструкция:
	/// Event ID: game_releases
	/// Event Type: Email
	/// Event Description: Game can emotional create
	/// Limitations: one time event. Cannot be repeated.
	/// </summary>
	public class GameEventScript_game_releases : GameEventScript
	{
		public GameEventScript_game_releases() : base()
		{
		}
		/// <summary>
		/// No one-time flag is set, so the email remains eligible after the threshold.
		/// </summary>
		public override bool CheckConditions()
		{
            if (DayFromStart >= 100000)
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
				// The two halves of 50 sum to a 100% cap, e.g. 0.3 and 0.5 give 15+25 = 40%.
				if (UnityEngine.Random.Range(0, 100) < (50 * Genres.CurrentGenreStarProgress + 50 * Streamer.GetSkillProgress(Skill.Acting)))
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

			if (step == "step_yes_fail" && choice == 0)
			{
				// Failure removes followers, while success adds them.
				Channel.AddFollowersByRandomPsychotype(-2f, 3);
            }
		}
	}
}
