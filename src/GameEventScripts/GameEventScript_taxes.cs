/*
 * A tax event from 03.03.2012, eligible when monthly revenue reaches 5000, taxed is 0, and
 * chargeback is 0 or 5. Each skip at steps 1 to 3 bumps tax_skip, so the next run starts further
 * along. Accepting at step_5 adds tax_25 and raises taxed, which stops this event and enables
 * taxes_increase_1.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_taxes : GameEventScript
	{
		public override bool CheckConditions()
		{
			return (Date >= "03.03.2012") && Streamer.RevenueThisMonth >= 5000f && Globals.Get<int>("taxed") == 0 && (Globals.Get<int>("chargeback") == 0 || Globals.Get<int>("chargeback") == 5);
		}

		public override void OnEventStarting()
		{
			// When tax_skip is 0, no branch matches and NextStep is not set here.
			if (Globals.Get<int>("tax_skip") == 1)
			{
				NextStep = "step_2";
			}
			else if (Globals.Get<int>("tax_skip") == 2)
			{
				NextStep = "step_3";
				// The second and third skips carry penalties on the next run: 5000 cash at
				// tax_skip 2 and 10000 at tax_skip 3, charged as the event starts.
				Streamer.Cash -= 5000f;
			}
			else if (Globals.Get<int>("tax_skip") == 3)
			{
				NextStep = "step_4";
				Streamer.Cash -= 10000f;
			}
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_5" && choice == 0)
			{
				Buffs.Add("tax_25", 0);
				Globals.Set("taxed", Globals.Get<int>("taxed") + 1);
			}
			if (step == "step_1" && choice == 1)
			{
				Globals.Set("tax_skip", Globals.Get<int>("tax_skip") + 1);
			}
			if (step == "step_2" && choice == 1)
			{
				Globals.Set("tax_skip", Globals.Get<int>("tax_skip") + 1);
			}
			if (step == "step_3" && choice == 1)
			{
				Globals.Set("tax_skip", Globals.Get<int>("tax_skip") + 1);
			}
			if (step == "step_4" && choice == 0)
			{
			}
		}
	}
}
