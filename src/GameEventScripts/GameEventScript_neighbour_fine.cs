/*
 * Follow-up for the "fine" state: with a microphone equipped, choice 0 costs 200 Cash, adds two
 * buffs and sets "event_neighbour" to "complete", so none of the neighbour events' conditions hold
 * again.
 */
using StreamGame;
using StreamGame.Base;
using StreamGame.Items;
using StreamGame.Minigame;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_neighbour_fine : global::StreamGame.GameEvents.GameEventScript
	{
		public override bool CheckConditions()
		{
			return (Globals.Get("event_neighbour") == "fine") && (base.Inventory.GetItemInSlot(EquipmentSlotType.Microphone) != null);
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if ((step == "start") && (choice == 0))
			{
				this.Buffs.Add("neighbour_some_noise", 0);
				base.Streamer.Cash -= 200f;
				Globals.Set("event_neighbour", "complete");
				this.Buffs.Add("neighbour_fine_check", 7);
			}
		}
	}
}
