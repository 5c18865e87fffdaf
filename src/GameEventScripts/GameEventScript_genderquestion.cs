using System;
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts
{
	/// <summary>
	/// Инструкция:
	/// Event ID: genderquestion
	/// Event Type: Email
	/// Event Description: Email
	/// Limitations: one time event. Cannot be repeated.
	/// Event can happen after 500 days from stream start.
	/// </summary>
	public class GameEventScript_genderquestion : GameEventScript
	{
		public GameEventScript_genderquestion() : base()
		{
		}
		/// <summary>
		/// A value of 1 or 2 in "genderquestion_1" retires the email. Every choice that writes the
		/// flag ends the event.
		/// </summary>
		public override bool CheckConditions()
		{
            if (DayFromStart>=500 && Globals.Get<int>("genderquestion_1") == 0)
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
            // The ban path marks the flag 2 rather than 1, so the two endings stay
            // distinguishable; it also adds a ban point.
            if (step == "step_10" && choice == 0)
			{
                Channel.SetStreamOffline(15, StreamOfflineType.Banned);
                Globals.Set("ban_points", Globals.Get<int>("ban_points") + 1);
				Globals.Set("genderquestion_1", 2);
            }
			
			if (step == "step_1" && choice == 1)
			{
				Globals.Set("genderquestion_1", 1);
			}

			if (step == "step_1" && choice == 2)
			{
				Globals.Set("genderquestion_1", 1);
			}
		}
	}
}
