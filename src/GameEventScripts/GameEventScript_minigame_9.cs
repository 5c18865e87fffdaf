/*
 * One-shot minigame event on level "minigame_9": OnChoiceMade sets the level at "start",
 * OnMinigameFinished picks the outcome step from the result, and choice 0 on that step or on
 * "step_11" grants "minigame_3_"-prefixed buffs and increments "minigame_9_trigger" so
 * CheckConditions turns false.
 */
using StreamGame;
using StreamGame.Base;
using StreamGame.Minigame;

namespace GameEventScripts
{
	public class GameEventScript_minigame_9 : global::StreamGame.GameEvents.GameEventScript
	{
		public override bool CheckConditions()
		{
			// Needs the date threshold passed and the trigger still 0.
			return (Date >= "20.06.2014") && (Globals.Get<int>("minigame_9_trigger") == 0);
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if ((step == "start") && (choice == 0))
			{
				this.MinigameLevelId = "minigame_9";
			}
			if ((step == "victory") && (choice == 0))
			{
				this.Buffs.Add("minigame_3_victory", 7);
				this.Buffs.Add("minigame_3_check", 7);
				Globals.Set("minigame_9_trigger", Globals.Get<int>("minigame_9_trigger") + 1);
			}
			if ((step == "victory_perfect") && (choice == 0))
			{
				this.Buffs.Add("minigame_3_victory_perfect", 7);
				this.Buffs.Add("minigame_3_check", 7);
				Globals.Set("minigame_9_trigger", Globals.Get<int>("minigame_9_trigger") + 1);
			}
			if ((step == "defeat") && (choice == 0))
			{
				this.Buffs.Add("minigame_3_lose", 7);
				this.Buffs.Add("minigame_3_check", 7);
				Globals.Set("minigame_9_trigger", Globals.Get<int>("minigame_9_trigger") + 1);
			}
			if ((step == "defeat_rage") && (choice == 0))
			{
				this.Buffs.Add("minigame_3_lose_rage", 7);
				this.Buffs.Add("minigame_3_check", 7);
				Globals.Set("minigame_9_trigger", Globals.Get<int>("minigame_9_trigger") + 1);
			}
			if ((step == "step_11") && (choice == 0))
			{
				// The reject buff is added with 14, the reject check buff with 7.
				this.Buffs.Add("minigame_3_reject", 14);
				this.Buffs.Add("minigame_3_reject_check", 7);
				Globals.Set("minigame_9_trigger", Globals.Get<int>("minigame_9_trigger") + 1);
			}
		}

		public override void OnMinigameFinished(MinigameFinishInfo finishInfo)
		{
			this.NextStep = (finishInfo.Result == MinigameResult.Victory) ? "victory" : "defeat";
			if (finishInfo.Result == MinigameResult.Victory)
			{
				// Victory with Rage 0 and Frustration 0 gives "victory_perfect"; Victory with Rage
				// 5 gives "victory".
				if ((finishInfo.Rage == 0) && (finishInfo.Frustration == 0))
				{
					this.NextStep = "victory_perfect";
				}
				else
				{
					this.NextStep = "victory";
				}
			}
			else if (finishInfo.Result == MinigameResult.DefeatRage)
			{
				// A rage defeat raises the streamer's Rage by 100 and uses its own step with the
				// "minigame_3_lose_rage" buff; other defeats go to "defeat".
				base.Streamer.Rage += 100f;
				this.NextStep = "defeat_rage";
			}
			else
			{
				this.NextStep = "defeat";
			}
		}
	}
}
