/*
 * Opens a neighbour storyline stored as a string in "event_neighbour": choice 0 sets "fine",
 * choice 1 sets "noise" and choice 2 sets "complete", and the "fine" and "noise" values are what
 * the two follow-up events check.
 */
using StreamGame;
using StreamGame.Base;
using StreamGame.Items;
using StreamGame.Minigame;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_neighbour : global::StreamGame.GameEvents.GameEventScript
	{
		public override bool CheckConditions()
		{
			// Requires an Emotionality total above 10 (10 itself fails) and an equipped
			// microphone.
			return (((Date >= "20.10.2013") && !Globals.IsSet("event_neighbour")) && (base.Streamer.GetStat(Stat.Emotionality).Total > 10)) && (base.Inventory.GetItemInSlot(EquipmentSlotType.Microphone) != null);
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if ((step == "start") && (choice == 0))
			{
				Globals.Set("event_neighbour", "fine");
			}
			if ((step == "start") && (choice == 1))
			{
				this.Buffs.Add("neighbour_some_noise", 0);
				Globals.Set("event_neighbour", "noise");
			}
			if ((step == "start") && (choice == 2))
			{
				this.Buffs.Add("neighbour_no_noise", 0);
				this.Buffs.Add("neighbour_no_noise_check", 7);
				Globals.Set("event_neighbour", "complete");
			}
		}
	}
}
