using System;
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts
{
	/// <summary>
	/// Инструкция:
	/// Event ID: email_8
	/// Event Type: Email
	/// Event Description: Email
	/// Limitations: one time event. Cannot be repeated.
	/// Occurs 05.03.2013 onwards.
	/// </summary>
	public class GameEventScript_email_8 : GameEventScript
	{
		public GameEventScript_email_8() : base()
		{
		}
		/// <summary>
		/// Offered only on or after the date set here and while the "email_8" flag is still 0, so
		/// it shows once per save.
		/// </summary>
		public override bool CheckConditions()
		{
            if (Date >= "05.03.2013" && Globals.Get<int>("email_8") == 0)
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
            // Both choices set the flag, so either answer retires the email; only choice 0 also
            // adds 4 to anonymous_rating.
            if (step == "step_1" && choice == 0)
			{
				Globals.Set("email_8", 1);
				Globals.Set("anonymous_rating", Globals.Get<int>("anonymous_rating") + 4);

			}

			if (step == "step_1" && choice == 1)
			{
				Globals.Set("email_8", 1);
			}
		}
	}
}
