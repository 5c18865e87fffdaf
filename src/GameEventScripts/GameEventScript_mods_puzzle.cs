/*
 * Puzzle over seven moderator ids: OnEventStarting stores three of the channel's qualifying
 * moderators in a global list whose first entry is the answer; GetFormatParams, CheckChoice and
 * OnChoiceMade read it, and OnEventComplete clears it.
 */
using System.Linq;
using StreamGame;
using StreamGame.Base;
using StreamGame.Minigame;
using StreamGame.Util;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_mods_puzzle : global::StreamGame.GameEvents.GameEventScript
	{
		/// <summary>
		/// Choice indexes at "start" index this array directly.
		/// </summary>
		private readonly string[] _mods = new string[]
	{
		"moderator1_2",
		"moderator2",
		"moderator3",
		"moderator5",
		"moderator6",
		"moderator7",
		"moderator8"
	};

		public override bool CheckConditions()
		{
			// Needs both mechanics enabled and at least 3 of these ids among the channel's
			// moderators, so OnEventStarting can draw three entries.
			if ((base.Streamer.GetMechanic(EnabledMechanic.Subscribers) && base.Streamer.GetMechanic(EnabledMechanic.Donations)) && (this._mods.Count(m => base.Channel.HasModerator(m)) >= 3))
			{
				return (Globals.Get<int>("mods_puzzle") == 0);
			}
			return false;
		}

		public override object[] GetFormatParams(string step)
		{
			string[] array = Globals.Get<string[]>("event_mods_puzzle_list");
			if (step == "start")
			{
				return new object[]
	{
	"moderator_" + array[0] + "_name",
	"moderator_" + array[1] + "_name",
	"moderator_" + array[2] + "_name"
	};
			}
			if (step == "correct")
			{
				return new object[]
	{
	"moderator_" + array[0] + "_name"
	};
			}
			return null;
		}

		public override global::StreamGame.GameEvents.CheckChoiceResult CheckChoice(string step, int choice)
		{
			if (step == "start")
			{
				string[] array = Globals.Get<string[]>("event_mods_puzzle_list");
				// Options whose id was not drawn are disabled: with a drawn list of moderator7,
				// moderator2, moderator8, choice 3 (moderator5) is disabled and choice 5
				// (moderator7) is allowed and correct.
				return array.Contains(this._mods[choice]) ? global::StreamGame.GameEvents.CheckChoiceResult.Ok : global::StreamGame.GameEvents.CheckChoiceResult.Disable;
			}
			return global::StreamGame.GameEvents.CheckChoiceResult.Ok;
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "start")
			{
				string[] array = Globals.Get<string[]>("event_mods_puzzle_list");
				this.NextStep = (this._mods[choice] == array[0]) ? "correct" : "incorrect";
			}
			if (step == "correct")
			{
				// Runs for any choice on "correct" or "incorrect"; each adds its buff with 9 and
				// closes the event.
				this.Buffs.Add("mods_puzzle_win", 9);
				Globals.Set("mods_puzzle", Globals.Get<int>("mods_puzzle") + 1);
			}
			if (step == "incorrect")
			{
				this.Buffs.Add("mods_puzzle_lose", 9);
				Globals.Set("mods_puzzle", Globals.Get<int>("mods_puzzle") + 1);
			}
		}

		public override void OnEventStarting()
		{
			// Shuffle then Take(3) makes entry 0, the answer, random among the qualifying
			// moderators.
			string[] value = base.Channel.ModeratorIds.Where(id => this._mods.Contains(id)).Shuffle<string>().Take(3).ToArray<string>();
			Globals.Set("event_mods_puzzle_list", value);
		}

		public override void OnEventComplete()
		{
			Globals.Clear("event_mods_puzzle_list");
		}
	}
}
