/*
 * Resolves a conflict between two moderator ids: OnEventStarting picks the step variant by which
 * one the channel has, and at either variant choice 0 removes both, choice 1 adds a buff, and
 * choice 2 rolls a stat-weighted chance. Every handled choice raises "mods_conflict2", closing the
 * event.
 */
using StreamGame;
using StreamGame.Base;
using StreamGame.Minigame;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_mods_conflict2 : global::StreamGame.GameEvents.GameEventScript
	{
		public override bool CheckConditions()
		{
			return (Date >= "01.07.2014") && (Globals.Get<int>("mods_conflict2") == 0);
		}

		public override void OnEventStarting()
		{
			// "moderator1_1" takes priority when both are present; with neither, NextStep is left
			// as it was.
			if (base.Channel.HasModerator("moderator1_1"))
			{
				this.NextStep = "step_1_1";
			}
			else if (base.Channel.HasModerator("moderator1_2"))
			{
				this.NextStep = "step_1_2";
			}
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if ((step == "step_1_1") && (choice == 0))
			{
				base.Channel.RemoveModerator("moderator1_1");
				base.Channel.RemoveModerator("moderator1_2");
				Globals.Set("mods_conflict2", Globals.Get<int>("mods_conflict2") + 1);
			}
			if ((step == "step_1_2") && (choice == 0))
			{
				base.Channel.RemoveModerator("moderator1_1");
				base.Channel.RemoveModerator("moderator1_2");
				Globals.Set("mods_conflict2", Globals.Get<int>("mods_conflict2") + 1);
			}
			if ((step == "step_1_1") && (choice == 1))
			{
				this.Buffs.Add("mods_conflict2", 7);
				Globals.Set("mods_conflict2", Globals.Get<int>("mods_conflict2") + 1);
			}
			if ((step == "step_1_2") && (choice == 1))
			{
				this.Buffs.Add("mods_conflict2", 7);
				Globals.Set("mods_conflict2", Globals.Get<int>("mods_conflict2") + 1);
			}
			if ((step == "step_1_1") && (choice == 2))
			{
				// The counter rises before the roll, so the event closes whether the roll succeeds
				// or fails.
				Globals.Set("mods_conflict2", Globals.Get<int>("mods_conflict2") + 1);
				// Random.Range(0, 100) yields an int from 0 to 99, compared with 75·Intelligence +
				// 25·Voice + 10·Luck progress; with all three at 0.5 the threshold is 55, so 55 of
				// 100 rolls succeed, and a threshold of 100 or more always succeeds.
				if (Random.Range(0, 100) < ((((75f * base.Streamer.GetStatProgress(Stat.Intelligence)) + (25f * base.Streamer.GetStatProgress(Stat.Voice))) + (10f * base.Streamer.GetStatProgress(Stat.Luck)))))
				{
					this.NextStep = "step_12_success";
				}
				else
				{
					this.Buffs.Add("mods_conflict2", 7);
					this.NextStep = "step_12_fail";
				}
			}
			if ((step == "step_1_2") && (choice == 2))
			{
				Globals.Set("mods_conflict2", Globals.Get<int>("mods_conflict2") + 1);
				if (Random.Range(0, 100) < ((((75f * base.Streamer.GetStatProgress(Stat.Intelligence)) + (25f * base.Streamer.GetStatProgress(Stat.Voice))) + (10f * base.Streamer.GetStatProgress(Stat.Luck)))))
				{
					this.NextStep = "step_12_success";
				}
				else
				{
					this.Buffs.Add("mods_conflict2", 7);
					this.NextStep = "step_12_fail";
				}
			}
		}
	}
}
