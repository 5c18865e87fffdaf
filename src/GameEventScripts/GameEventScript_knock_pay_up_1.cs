using System;
using System.Collections.Generic;
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts
{
	/// <summary>
	/// Инструкция:
	/// Event ID: knock_pay_up_1
	/// Event Type: Email
	/// Event Description: Knock-knock pay-check
    /// Limitations: one time time. Cannot be rpeated. 
    /// Works if knock_knock_hooked == 1 (Yes). 
    /// Occurs after 01.01.2013
	/// </summary>
	public class GameEventScript_knock_pay_up_1 : GameEventScript
	{
		public GameEventScript_knock_pay_up_1() : base()
		{
		}
		public override bool CheckConditions()
		{
            // Opens the pay chain. Closed or expelled states end it, and the pay_up_1 counter
            // keeps it one-time.
            if (Globals.Get<int>("knock_knock_hooked") == 1 && Date >= "01.01.2013" && Globals.Get<int>("knock_pay_up_1") == 0 && Globals.Get<int>("knock_closed") == 0 && Globals.Get<int>("knock_expelled") == 0)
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
                /* debuffs replace */
                Buffs.Remove("knock_church_pay_1");
                Buffs.Add("knock_church_pay_2", 0); 
                // pay_up_2 requires this to equal exactly 1.
                Globals.Set("knock_pay_up_1", Globals.Get<int>("knock_pay_up_1") + 1);
            }
		}
	}
}
