/*
 * One-shot event: choice 0 at "step_1" raises "mods_conflict3" and starts "minigame_1",
 * OnMinigameFinished routes to "victory" or "defeat", and choice 0 there adds the matching buff.
 */
using StreamGame;
using StreamGame.Base;
using StreamGame.Minigame;

namespace GameEventScripts
{
	public class GameEventScript_mods_conflict3 : global::StreamGame.GameEvents.GameEventScript
	{
		public override bool CheckConditions()
		{
			return (Date >= "01.04.2014") && (Globals.Get<int>("mods_conflict3") == 0);
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if ((step == "step_1") && (choice == 0))
			{
				// The counter rises before the minigame runs, so the event closes whatever the
				// outcome.
				Globals.Set("mods_conflict3", Globals.Get<int>("mods_conflict3") + 1);
				this.MinigameLevelId = "minigame_1";
			}
			if ((step == "victory") && (choice == 0))
			{
				this.Buffs.Add("mods3_victory", 7);
			}
			if ((step == "defeat") && (choice == 0))
			{
				this.Buffs.Add("mods3_fail", 7);
			}
		}

		public override void OnMinigameFinished(MinigameFinishInfo finishInfo)
		{
			// Every non-victory result lands on "defeat".
			this.NextStep = (finishInfo.Result == MinigameResult.Victory) ? "victory" : "defeat";
		}
	}
}
