/*
 * From day 10, when "taxed" is 3 and this month's revenue reaches 18000, choice 0 swaps tax_50 for
 * tax_60 and bumps "taxed" to 4, which closes the event.
 */
namespace GameEventScripts
{
	public class GameEventScript_taxes_increase_3 : StreamGame.GameEvents.GameEventScript
	{
		public override bool CheckConditions()
		{
			if (DayFromStart >= 10 && Globals.Get<int>("taxed") == 3)
			{
				return Streamer.RevenueThisMonth >= 18000f;
			}
			return false;
		}

		public override void OnEventStarting()
		{
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				Buffs.Remove("tax_50");
				Buffs.Add("tax_60", 0);
				Globals.Set("taxed", Globals.Get<int>("taxed") + 1);
			}
		}
	}
}
