/*
 * Flags low visual settings from day 40. It fires when chat is at most 6, or when an equipped
 * webcam's setting is at most 6 for a male streamer or 12 for a female one. OnEventStarting then
 * routes to step_1 when both problems apply, step_12 for chat alone, and step_13 for the webcam
 * alone.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using StreamGame.Items;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_stream_settings_fail_4 : GameEventScript
	{
		public override bool CheckConditions()
		{
			var condMale = Streamer.Gender == Gender.Male && (StreamSettings.GetVisualSettingValue(VisualSettingsType.Chat) <= 6f || (StreamSettings.GetVisualSettingValue(VisualSettingsType.Webcam) <= 6f && Inventory.GetItemInSlot(EquipmentSlotType.Webcam) != null));
			var condFemale = Streamer.Gender == Gender.Female && (StreamSettings.GetVisualSettingValue(VisualSettingsType.Chat) <= 6f || (StreamSettings.GetVisualSettingValue(VisualSettingsType.Webcam) <= 12f && Inventory.GetItemInSlot(EquipmentSlotType.Webcam) != null));
			return DayFromStart >= 40 && (condMale || condFemale);
		}

		public override void OnEventStarting()
		{
			// The combined chat-and-webcam cases are tested first, so they win over the
			// single-cause branches below.
			if (Streamer.Gender == Gender.Male && StreamSettings.GetVisualSettingValue(VisualSettingsType.Chat) <= 6f && StreamSettings.GetVisualSettingValue(VisualSettingsType.Webcam) <= 6f && Inventory.GetItemInSlot(EquipmentSlotType.Webcam) != null)
			{
				NextStep = "step_1";
			}
			else if (Streamer.Gender == Gender.Female && StreamSettings.GetVisualSettingValue(VisualSettingsType.Chat) <= 6f && StreamSettings.GetVisualSettingValue(VisualSettingsType.Webcam) <= 12f && Inventory.GetItemInSlot(EquipmentSlotType.Webcam) != null)
			{
				NextStep = "step_1";
			}
			else if (StreamSettings.GetVisualSettingValue(VisualSettingsType.Chat) <= 6f)
			{
				NextStep = "step_12";
			}
			else if (Streamer.Gender == Gender.Male && StreamSettings.GetVisualSettingValue(VisualSettingsType.Webcam) <= 6f && Inventory.GetItemInSlot(EquipmentSlotType.Webcam) != null)
			{
				NextStep = "step_13";
			}
			else if (Streamer.Gender == Gender.Female && StreamSettings.GetVisualSettingValue(VisualSettingsType.Webcam) <= 12f && Inventory.GetItemInSlot(EquipmentSlotType.Webcam) != null)
			{
				NextStep = "step_13";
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
