/*
 * Flags high visual settings from day 40. It fires when chat is at least 21, or when an equipped
 * webcam's setting is at least 21. OnEventStarting routes with lower thresholds than eligibility:
 * chat 17, and webcam 14 for male or 18 for female. Both issues lead to step_1, webcam alone to
 * step_13, and chat alone to step_12.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using StreamGame.Items;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_stream_settings_fail_5 : GameEventScript
	{
		public override bool CheckConditions()
		{
			bool condMale = Streamer.Gender == Gender.Male && (StreamSettings.GetVisualSettingValue(VisualSettingsType.Chat) >= 21f || (StreamSettings.GetVisualSettingValue(VisualSettingsType.Webcam) >= 21f && Inventory.GetItemInSlot(EquipmentSlotType.Webcam) != null));
			bool condFemale = Streamer.Gender == Gender.Female && (StreamSettings.GetVisualSettingValue(VisualSettingsType.Chat) >= 21f || (StreamSettings.GetVisualSettingValue(VisualSettingsType.Webcam) >= 21f && Inventory.GetItemInSlot(EquipmentSlotType.Webcam) != null));
			return DayFromStart >= 40 && (condMale || condFemale);
		}

		public override void OnEventStarting()
		{
			// Because the routing limits sit below 21, every value that passed CheckConditions
			// also clears them, so each eligible male or female case matches a branch.
			if (Streamer.Gender == Gender.Male && StreamSettings.GetVisualSettingValue(VisualSettingsType.Chat) >= 17f && StreamSettings.GetVisualSettingValue(VisualSettingsType.Webcam) >= 14f && Inventory.GetItemInSlot(EquipmentSlotType.Webcam) != null)
			{
				NextStep = "step_1";
			}
			else if (Streamer.Gender == Gender.Female && StreamSettings.GetVisualSettingValue(VisualSettingsType.Chat) >= 17f && StreamSettings.GetVisualSettingValue(VisualSettingsType.Webcam) >= 18f && Inventory.GetItemInSlot(EquipmentSlotType.Webcam) != null)
			{
				NextStep = "step_1";
			}
			else if (Streamer.Gender == Gender.Male && StreamSettings.GetVisualSettingValue(VisualSettingsType.Webcam) >= 14f && Inventory.GetItemInSlot(EquipmentSlotType.Webcam) != null)
			{
				NextStep = "step_13";
			}
			else if (Streamer.Gender == Gender.Female && StreamSettings.GetVisualSettingValue(VisualSettingsType.Webcam) >= 18f && Inventory.GetItemInSlot(EquipmentSlotType.Webcam) != null)
			{
				NextStep = "step_13";
			}
			else if (StreamSettings.GetVisualSettingValue(VisualSettingsType.Chat) >= 17f)
			{
				NextStep = "step_12";
			}
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
			}
		}
	}
}
