/*
 * Offers a webcam-dependent email from DayFromStart 100 during 2012–2013, at most twice, counted
 * by the "kreygasm" global. OnEventStarting opens step_1 the first time and step_1_again the
 * second. Choices 0 and 1 at both steps raise the counter, so after two runs CheckConditions
 * fails. Later steps apply offline periods, ban points or buffs.
 */
using System;
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;
using StreamGame.Items;

namespace GameEventScripts
{
	/// <summary>
	/// Инструкция:
	/// Event ID: kreygasm
	/// Event Type: Email
	/// Alive after: 100 days after stream start.
	/// Required items: Web camera
	/// Event Description: Kreygasm
	/// Limitations: one time event.
	/// </summary>
	public class GameEventScript_kreygasm : GameEventScript
	{

		public GameEventScript_kreygasm() : base()
		{
		}
		public override bool CheckConditions()
		{

		if (DayFromStart >= 100 && Date.Year >= 2012 && Date.Year <= 2013 && Globals.Get<int>("kreygasm") < 2 && Inventory.GetItemInSlot(EquipmentSlotType.Webcam) != null)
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
            if (Globals.Get<int>("kreygasm") == 0)
			{
                NextStep = "step_1";
			}
			else if (Globals.Get<int>("kreygasm") == 1)
			{
				NextStep = "step_1_again";
			}

		}
		public override CheckChoiceResult CheckChoice(string step, int choice)
		{
            // The second option is disabled below 14 total Appearance.
            if (step == "step_1" && choice == 1 && Streamer.GetStat(Stat.Appearance).Total < 14)
			{
				return CheckChoiceResult.Disable;
			}
			return CheckChoiceResult.Ok;
		}
		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
                // Choice 0 costs 7 days offline for shame; choice 1 below gets the same 14-day
                // buff without it.
                Channel.SetStreamOffline(7, StreamOfflineType.Shame);
                Globals.Set("kreygasm", Globals.Get<int>("kreygasm") + 1);
                Buffs.Add("kreygasm_popular", 14);
			}
			
			if (step == "step_1" && choice == 1)
			{
                Globals.Set("kreygasm", Globals.Get<int>("kreygasm") + 1);
                Buffs.Add("kreygasm_popular", 14);
			}
		


            if (step == "step_1_again" && choice == 0)
			{
                // On the repeat, choice 0 raises the counter but adds no buff.
                Globals.Set("kreygasm", Globals.Get<int>("kreygasm") + 1);
			}

			if (step == "step_1_again" && choice == 1)
			{
				Globals.Set("kreygasm", Globals.Get<int>("kreygasm") + 1);
				Buffs.Add("kreygasm_popular", 14);
			}

			if (step == "step_12_again" && choice == 1)
			{
				// The roll is 0–79 against 100 × acting progress. Progress 0.8 or more always
				// succeeds, and 0.4 lets rolls 0–39 pass.
				if (UnityEngine.Random.Range(0, 80) < 100 * Streamer.GetSkillProgress(Skill.Acting))
				{
					NextStep = "step_22_again_success";
				}
				else
				{
					NextStep = "step_22_again_fail";
				}
			}

			// Steps 21 and 22-fail cost 7 days and 2 ban points; step 23 costs 4 days and 1 point.
			if (step == "step_21_again" && choice == 0)
			{
				Channel.SetStreamOffline(7, StreamOfflineType.Banned);
                Globals.Set("ban_points", Globals.Get<int>("ban_points") + 2);
			}

			if (step == "step_22_again_fail" && choice == 0)
			{
                Channel.SetStreamOffline(7, StreamOfflineType.Banned);
                Globals.Set("ban_points", Globals.Get<int>("ban_points") + 2);
			}

			if (step == "step_23_again" && choice == 0)
			{
				Channel.SetStreamOffline(4, StreamOfflineType.Banned);
				Globals.Set("ban_points", Globals.Get<int>("ban_points") + 1);
			}
			if (step == "step_trolltry" && choice == 0)
			{
                Channel.SetStreamOffline(7, StreamOfflineType.Shame);
			}
			if (step == "step_trollgasm" && choice == 0)
			{
				Buffs.Add("trollgasm", 5);
			}
		}
	}
}
