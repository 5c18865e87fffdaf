/*
 * Adds one of two moderators after a date gate: choice 0 at "step_1" adds "moderator3", choice 1
 * adds "moderator4", and either raises "mods_1", which closes this event and unlocks the "mods_2"
 * event.
 */
using StreamGame;
using StreamGame.Base;
using StreamGame.Minigame;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_mods_1 : global::StreamGame.GameEvents.GameEventScript
	{
		public override bool CheckConditions()
		{
			return (Date >= "01.04.2013") && (Globals.Get<int>("mods_1") == 0);
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if ((step == "step_1") && (choice == 0))
			{
				base.Channel.AddModerator("moderator3");
				Globals.Set("mods_1", Globals.Get<int>("mods_1") + 1);
			}
			if ((step == "step_1") && (choice == 1))
			{
				base.Channel.AddModerator("moderator4");
				Globals.Set("mods_1", Globals.Get<int>("mods_1") + 1);
			}
		}
	}
}
