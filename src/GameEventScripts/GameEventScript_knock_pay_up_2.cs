using System;
using System.Collections.Generic;
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts
{
	/// <summary>
	/// Инструкция:
	/// Event ID: knock_pay_up_2
	/// Event Type: Email
	/// Event Description: Knock-knock pay-check
    /// Limitations: one time time. Cannot be rpeated. 
    /// Works if knock_knock_hooked == 1 (Yes). 
    /// knock_pay_up_1 == 1.
    /// Occurs after 01.06.2013
	/// </summary>
	public class GameEventScript_knock_pay_up_2 : GameEventScript
	{
		public GameEventScript_knock_pay_up_2() : base()
		{
		}
		public override bool CheckConditions()
		{
            // Requires stage 1 to be exactly 1, so the stages run in order and never overlap.
            if (Globals.Get<int>("knock_knock_hooked") == 1 && Date >= "01.06.2013" && Globals.Get<int>("knock_pay_up_1") == 1 && Globals.Get<int>("knock_pay_up_2") == 0 && Globals.Get<int>("knock_closed") == 0 && Globals.Get<int>("knock_expelled") == 0)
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
                Buffs.Remove("knock_church_pay_2");
                Buffs.Add("knock_church_pay_3", 0);
                // Stage 2 also needs the flag to be 0, so it fires once.
                Globals.Set("knock_pay_up_2", Globals.Get<int>("knock_pay_up_2") + 1);
            }
		}
	}

}
