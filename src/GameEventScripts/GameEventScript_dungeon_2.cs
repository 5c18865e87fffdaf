/*
 * Second dungeon event, available after a date string while dungeon_2 equals exactly 1. Choices 0
 * and 3 on the start, dance and chat steps give party_buff. The wrong step ends in failure, with a
 * jail-type offline stream and failure buffs, and step_5 ends in success. Both endings increment
 * dungeon_2 past 1, so the event no longer matches.
 */
using StreamGame.GameEvents;
using StreamGame.Base;
using UnityEngine.UI;
using UnityEngine;

namespace GameEventScripts
{   
		public class GameEventScript_dungeon_2 : GameEventScript
		{
			public GameEventScript_dungeon_2()
			{
			}

			public override bool CheckConditions()
			{
				return (base.Date >= "08.05.2014") && Globals.Get<int>("dungeon_2") == 1;
			}

			public override void OnChoiceMade(string step, int choice)
			{
				// && binds tighter than ||, so each clause pairs one step name with its own
				// choice.
				if (step == "start" && choice == 0 || step == "dance" && choice == 0 || step == "chat" && choice == 0)
				{
					base.Buffs.Add("party_buff", 21);
				}
				if (step == "start" && choice == 3 || step == "dance" && choice == 3 || step == "chat" && choice == 3)
				{
					base.Buffs.Add("party_buff", 21);
				}
				if (step == "wrong" && choice == 0)
				{
					// The stream is taken offline with argument 7 and the Jail offline type before
					// the failure buffs are added.
					base.Channel.SetStreamOffline(7, StreamOfflineType.Jail);
					base.Buffs.Add("dungeon_fail", 21);
					// dungeon_check is given 14 on failure but 7 on success.
					base.Buffs.Add("dungeon_check", 14);
					  Globals.Set("dungeon_2", Globals.Get<int>("dungeon_2") + 1);
				}
				if (step == "step_5" && choice == 0)
				{
					base.Buffs.Add("dungeon_success", 21);
					base.Buffs.Add("dungeon_check", 7);
					  Globals.Set("dungeon_2", Globals.Get<int>("dungeon_2") + 1);
				}
			}
		}
}
