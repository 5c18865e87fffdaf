/*
 * Single-use minigame event: choice 0 at "start" sets level "minigame_8", OnMinigameFinished
 * routes to "victory", "victory_perfect" or "defeat", and choice 0 on one of those or on "step_11"
 * adds "minigame_2_"-prefixed buffs and increments "minigame_8_trigger", after which
 * CheckConditions fails.
 */
using StreamGame;
using StreamGame.Base;
using StreamGame.Minigame;

namespace GameEventScripts
{
	public class GameEventScript_minigame_8 : global::StreamGame.GameEvents.GameEventScript
	{
		public override bool CheckConditions()
		{
			return (Date >= "15.03.2014") && (Globals.Get<int>("minigame_8_trigger") == 0);
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if ((step == "start") && (choice == 0))
			{
				this.MinigameLevelId = "minigame_8";
			}
			if ((step == "victory") && (choice == 0))
			{
				this.Buffs.Add("minigame_2_victory", 7);
				this.Buffs.Add("minigame_2_check", 7);
				Globals.Set("minigame_8_trigger", Globals.Get<int>("minigame_8_trigger") + 1);
			}
			if ((step == "victory_perfect") && (choice == 0))
			{
				this.Buffs.Add("minigame_2_victory_perfect", 7);
				this.Buffs.Add("minigame_2_check", 7);
				Globals.Set("minigame_8_trigger", Globals.Get<int>("minigame_8_trigger") + 1);
			}
			if ((step == "defeat") && (choice == 0))
			{
				this.Buffs.Add("minigame_2_lose", 7);
				this.Buffs.Add("minigame_2_check", 7);
				Globals.Set("minigame_8_trigger", Globals.Get<int>("minigame_8_trigger") + 1);
			}
			if ((step == "step_11") && (choice == 0))
			{
				// Reject buff 14, reject check buff 7.
				this.Buffs.Add("minigame_2_reject", 14);
				this.Buffs.Add("minigame_2_reject_check", 7);
				Globals.Set("minigame_8_trigger", Globals.Get<int>("minigame_8_trigger") + 1);
			}
		}

		public override void OnMinigameFinished(MinigameFinishInfo finishInfo)
		{
			this.NextStep = (finishInfo.Result == MinigameResult.Victory) ? "victory" : "defeat";
			if (finishInfo.Result == MinigameResult.Victory)
			{
				// A win is perfect only when Rage and Frustration are both 0.
				if ((finishInfo.Rage == 0) && (finishInfo.Frustration == 0))
				{
					this.NextStep = "victory_perfect";
				}
				else
				{
					this.NextStep = "victory";
				}
			}
			else
			{
				// Every non-victory result, including a rage defeat, adds 100 to the streamer's
				// Rage and leads to plain "defeat", since no "defeat_rage" step is handled here.
				base.Streamer.Rage += 100f;
				this.NextStep = "defeat";
			}
		}
	}
}
