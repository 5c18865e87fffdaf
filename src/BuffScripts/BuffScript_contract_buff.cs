/*
 * While active, this buff pays 500 cash on the first day of each month and keeps a count in
 * contract_terminate of the consecutive days on which mouse_4 and micro_3 were not both equipped.
 */
using UnityEngine;
using StreamGame.Base;
using StreamGame.Buffs;
using StreamGame.GameEvents;
using StreamGame.Items;

// ReSharper disable once CheckNamespace
namespace BuffScripts {
	public class BuffScript_contract_buff : BuffScript {
		public BuffScript_contract_buff() { }
		public override void OnNextDay() {
			if (Date.Day == 1) {
				Streamer.Cash += 500;
			}

			// If either slot holds anything else, including nothing, the counter grows by one;
			// having both items equipped resets it to 0.
			if (Inventory.GetItemInSlot(EquipmentSlotType.Mouse) != "mouse_4" || Inventory.GetItemInSlot(EquipmentSlotType.Microphone) != "micro_3") {
				Globals.Set("contract_terminate", Globals.Get<int>("contract_terminate") + 1);
			} else {
				Globals.Set("contract_terminate", 0);
			}
		}
	}
}
