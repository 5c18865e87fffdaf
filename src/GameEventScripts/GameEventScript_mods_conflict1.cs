/*
 * One-shot moderator conflict choice: CheckChoice can lock option 0 by Emotionality, and
 * OnChoiceMade raises "mods_conflict1" for either option, with option 1 also adding a buff.
 */
using StreamGame;
using StreamGame.Base;
using StreamGame.Minigame;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_mods_conflict1 : global::StreamGame.GameEvents.GameEventScript
	{
		public override bool CheckConditions()
		{
			return (Date >= "01.05.2014") && (Globals.Get<int>("mods_conflict1") == 0);
		}

		public override global::StreamGame.GameEvents.CheckChoiceResult CheckChoice(string step, int choice)
		{
			// Option 0 is disabled at an Emotionality total of 12 or more; at 11 it stays
			// available.
			if (((step == "step_1") && (choice == 0)) && (base.Streamer.GetStat(Stat.Emotionality).Total >= 12))
			{
				return global::StreamGame.GameEvents.CheckChoiceResult.Disable;
			}
			return global::StreamGame.GameEvents.CheckChoiceResult.Ok;
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if ((step == "step_1") && (choice == 0))
			{
				// Option 0 only closes the event; it adds no buff.
				Globals.Set("mods_conflict1", Globals.Get<int>("mods_conflict1") + 1);
			}
			if ((step == "step_1") && (choice == 1))
			{
				this.Buffs.Add("mods_conflict1", 7);
				Globals.Set("mods_conflict1", Globals.Get<int>("mods_conflict1") + 1);
			}
		}
	}
}
