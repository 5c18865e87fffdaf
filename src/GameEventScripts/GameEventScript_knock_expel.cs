using System;
using System.Collections.Generic;
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts
{
	/// <summary>
	/// Инструкция:
	/// Event ID: knock_expel
	/// Event Type: Email
	/// Event Description: Knock-knock expel from church
    /// Limitations: one time time. Cannot be rpeated. 
    /// Works if knock_knock_hooked == 1 (Yes). 
    /// knock_refuse >= 3
    /// knock_expelled == 0
    /// knock_closed == 0
	/// </summary>
	public class GameEventScript_knock_expel : GameEventScript
	{
		public GameEventScript_knock_expel() : base()
		{
		}
		public override bool CheckConditions()
		{
            // Two refusals total 4, so the second one already meets the >= 3 threshold.
            if (Globals.Get<int>("knock_knock_hooked") == 1 && Globals.Get<int>("knock_refuse") >= 3 && Globals.Get<int>("knock_expelled") == 0 && Globals.Get<int>("knock_closed") == 0)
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
                Buffs.Remove("knock_church_pay_2");
                Buffs.Remove("knock_church_pay_3");
                // A nonzero value blocks every other knock event.
                Globals.Set("knock_expelled", Globals.Get<int>("knock_expelled") + 1);
            }
		}
	}
}
