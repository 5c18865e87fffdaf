using System;
using System.Collections.Generic;
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts
{
	/// <summary>
	/// Инструкция:
	/// Event ID: knock_closed
	/// Event Type: Email
	/// Event Description: Knock-knock mail
    /// Limitations: repeatable event
    /// Works if knock_knock_hooked == 1 (Yes). 
    /// Occurs after date 2014 15 January
    /// Knock_closed == 0
    /// Knock_expelled == 0
	/// </summary>
	public class GameEventScript_knock_closed : GameEventScript
	{
		public GameEventScript_knock_closed() : base()
		{
		}
		public override bool CheckConditions()
		{
            // Ends the chain for good: knock_closed becomes nonzero, which every knock condition
            // tests.
            if (Globals.Get<int>("knock_knock_hooked") == 1 && Date >= "15.01.2014" && Globals.Get<int>("knock_closed") == 0 && Globals.Get<int>("knock_expelled") == 0)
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
                Globals.Set("knock_closed", Globals.Get<int>("knock_closed") + 1);
                /* debuffs replace */
                Buffs.Remove("knock_church_pay_1");
                Buffs.Remove("knock_church_pay_2");
                Buffs.Remove("knock_church_pay_3");
            }
		}
	}
}
