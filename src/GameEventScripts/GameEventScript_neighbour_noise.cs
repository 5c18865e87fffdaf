/*
 * Follow-up for the "noise" state: with a microphone equipped, choice 0 adds "neighbour_noise"
 * with 14 plus a check buff with 7 and sets "event_neighbour" to "complete", ending the chain.
 */
using StreamGame;
using StreamGame.Base;
using StreamGame.Items;
using StreamGame.Minigame;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_neighbour_noise : global::StreamGame.GameEvents.GameEventScript
	{
		public override bool CheckConditions()
		{
			return (Globals.Get("event_neighbour") == "noise") && (base.Inventory.GetItemInSlot(EquipmentSlotType.Microphone) != null);
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if ((step == "start") && (choice == 0))
			{
				this.Buffs.Add("neighbour_noise", 14);
				Globals.Set("event_neighbour", "complete");
				this.Buffs.Add("neighbour_noise_check", 7);
			}
		}
	}
}
