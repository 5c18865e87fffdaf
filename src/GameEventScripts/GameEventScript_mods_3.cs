/*
 * Third moderator hire, gated on "mods_2" being at least 1: choice 0 adds "moderator7", choice 1
 * adds "moderator8", and both raise "mods_3" so CheckConditions fails afterwards; other choices
 * leave it at 0.
 */
using StreamGame;
using StreamGame.Base;
using StreamGame.Minigame;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_mods_3 : global::StreamGame.GameEvents.GameEventScript
	{
		public override bool CheckConditions()
		{
			return (Date >= "01.11.2013") && (Globals.Get<int>("mods_3") == 0) && (Globals.Get<int>("mods_2") >= 1);
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if ((step == "step_1") && (choice == 0))
			{
				base.Channel.AddModerator("moderator7");
				Globals.Set("mods_3", Globals.Get<int>("mods_3") + 1);
			}
			if ((step == "step_1") && (choice == 1))
			{
				base.Channel.AddModerator("moderator8");
				Globals.Set("mods_3", Globals.Get<int>("mods_3") + 1);
			}
		}
	}
}
