/*
 * Plans the endurance stream event once a fixed date is reached: accepting at start sets the
 * planned flag, which this event's condition excludes and the main event's condition requires. At
 * the promise step the player can pay for one or both perks that unlock options later.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_24h_maraphon_pre : GameEventScript
	{
		public override bool CheckConditions()
		{
			return !Globals.IsSet("event_24h_maraphon_planned") && Date >= "05.09.2012";
		}

		/// <summary>
		/// Options cost 5, 10 and 15 cash, and each is disabled while the streamer holds less than
		/// its price.
		/// </summary>
		public override CheckChoiceResult CheckChoice(string step, int choice)
		{
			if (step == "promise")
			{
				if (choice == 0)
				{
					return (Streamer.Cash >= 5f) ? CheckChoiceResult.Ok : CheckChoiceResult.Disable;
				}
				if (choice == 1)
				{
					return (Streamer.Cash >= 10f) ? CheckChoiceResult.Ok : CheckChoiceResult.Disable;
				}
				if (choice == 2)
				{
					return (Streamer.Cash >= 15f) ? CheckChoiceResult.Ok : CheckChoiceResult.Disable;
				}
			}
			return CheckChoiceResult.Ok;
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "start" && choice == 0)
			{
				Globals.Set("event_24h_maraphon_planned", true);
			}
			if (step == "promise" && choice == 0)
			{
				Globals.Set("event_24h_maraphon_trollton", true);
				Streamer.Cash -= 5f;
			}
			if (step == "promise" && choice == 1)
			{
				Globals.Set("event_24h_maraphon_energy_drink", true);
				Streamer.Cash -= 10f;
			}
			if (step == "promise" && choice == 2)
			{
				// Choice 2 grants both flags for 15, the sum of the other two prices.
				Globals.Set("event_24h_maraphon_trollton", true);
				Globals.Set("event_24h_maraphon_energy_drink", true);
				Streamer.Cash -= 15f;
			}
		}
	}
}
