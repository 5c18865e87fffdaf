/*
 * Runs the recruitment chain from DayFromStart 50. The "knock_knock" global counts declined mails
 * and picks which of four opening steps to show, and the fourth depends on the streamer's gender.
 * Choice 1 at an opening step advances the counter, and at 4 CheckConditions stops offering the
 * event. The hooked steps set knock_knock_hooked to 1 instead, which ends this chain and enables
 * the church mails that require that flag.
 */
using System;
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts
{
	/// <summary>
	/// Инструкция:
	/// Event ID: knock_knock
	/// Event Type: Email
	/// Event Description: Knock-knock chatter
	/// Limitations: repeatable event.
	/// Overall will be four mails for one hunter # included.
	/// Occurs after 50 days from stream start. 
	/// </summary>
	public class GameEventScript_knock_knock : GameEventScript
	{
		public GameEventScript_knock_knock() : base()
		{
		}
		public override bool CheckConditions()
		{
            if (DayFromStart>=50 && Globals.Get<int>("knock_knock") <= 3 && Globals.Get<int>("knock_knock_hooked") == 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		public override void OnEventStarting()
		{
            // Counters 0–2 map to step_1, step_1_2 and step_1_3. At 3, gender picks step_1_4 or
            // step_1_4_fem.
            if (Globals.Get<int>("knock_knock") == 0)
                NextStep = "step_1";
            if (Globals.Get<int>("knock_knock") == 1)
                NextStep = "step_1_2";
            if (Globals.Get<int>("knock_knock") == 2)
                NextStep = "step_1_3";
            if (Globals.Get<int>("knock_knock") == 3 && Streamer.Gender == Gender.Male)
                NextStep = "step_1_4";
            if (Globals.Get<int>("knock_knock") == 3 && Streamer.Gender == Gender.Female)
                NextStep = "step_1_4_fem";
        }
		public override CheckChoiceResult CheckChoice(string step, int choice)
		{
            // On both final steps, choice 1 stays visible but is disabled below 8 total
            // Intelligence.
            if (step == "step_1_4" && choice == 1 && Streamer.GetStat(Stat.Intelligence).Total < 8)
			{
				return CheckChoiceResult.Disable;
			}
            if (step == "step_1_4_fem" && choice == 1 && Streamer.GetStat(Stat.Intelligence).Total < 8)
            {
                return CheckChoiceResult.Disable;
            }
            return CheckChoiceResult.Ok;
		}
		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 1)
			{
				Globals.Set("knock_knock", Globals.Get<int>("knock_knock") + 1);
			}
			if (step == "step_1_2" && choice == 1)
			{
				Globals.Set("knock_knock", Globals.Get<int>("knock_knock") + 1);
			}
			if (step == "step_1_3" && choice == 1)
			{
				Globals.Set("knock_knock", Globals.Get<int>("knock_knock") + 1);
			}
			if (step == "step_1_4" && choice == 1)
			{
				Globals.Set("knock_knock", Globals.Get<int>("knock_knock") + 1);
			}
			if (step == "step_1_4_fem" && choice == 1)
			{
				Globals.Set("knock_knock", Globals.Get<int>("knock_knock") + 1);
			}
			if (step == "step_hooked" && choice == 0)
			{
				// Adds knock_church_pay_1 with 0 and knock_converted_check with 7. knock_pay_up_1
				// later swaps pay_1 for pay_2.
				Globals.Set("knock_knock_hooked", 1);
				// Add debuffs and timers
                /* debuffs */
                Buffs.Add("knock_church_pay_1", 0);
                /* timers */
                Buffs.Add("knock_converted_check", 7);
            }
			// Both hypnosis steps apply the same flag and buffs as step_hooked.
			if (step == "step_hooked_hypno" && choice == 0)
			{
				Globals.Set("knock_knock_hooked", 1);
				// Add debuffs and timers
                Buffs.Add("knock_church_pay_1", 0); 
				Buffs.Add("knock_converted_check", 7); 
            }
			if (step == "step_hooked_hypno_fem" && choice == 0)
			{
				Globals.Set("knock_knock_hooked", 1);
				// Add debuffs and timers
                Buffs.Add("knock_church_pay_1", 0); 
				Buffs.Add("knock_converted_check", 7); 
            }
		}
	}
}
