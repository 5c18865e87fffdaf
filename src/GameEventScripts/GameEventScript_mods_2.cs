/*
 * Second moderator hire: eligible only once "mods_1" is at least 1 and the date gate has passed,
 * it adds "moderator5" for choice 0 or "moderator6" for choice 1 and raises "mods_2", ending this
 * event and unlocking "mods_3".
 */
using StreamGame;
using StreamGame.Base;
using StreamGame.Minigame;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_mods_2 : global::StreamGame.GameEvents.GameEventScript
	{
		public override bool CheckConditions()
		{
			return (Date >= "01.07.2013") && (Globals.Get<int>("mods_2") == 0) && (Globals.Get<int>("mods_1") >= 1);
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if ((step == "step_1") && (choice == 0))
			{
				base.Channel.AddModerator("moderator5");
				Globals.Set("mods_2", Globals.Get<int>("mods_2") + 1);
			}
			if ((step == "step_1") && (choice == 1))
			{
				base.Channel.AddModerator("moderator6");
				Globals.Set("mods_2", Globals.Get<int>("mods_2") + 1);
			}
		}
	}
}
