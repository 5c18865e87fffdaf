/*
 * Minigame event available after a date string while minigame_1_trigger is exactly 1. Start choice
 * 0 loads level "minigame_1", and OnMinigameFinished picks the result step from the outcome. Each
 * result step and the step_12 rejection adds buffs and increments the trigger past 1, so the event
 * stops matching.
 */
using StreamGame.GameEvents;
using StreamGame.Base;
using StreamGame.Minigame;

namespace GameEventScripts
{   
		public class GameEventScript_minigame_1 : GameEventScript
		{
			public GameEventScript_minigame_1()
			{
			}

			public override bool CheckConditions()
			{
				return (base.Date >= "01.11.2012") && Globals.Get<int>("minigame_1_trigger") == 1;
			}

			public override void OnChoiceMade(string step, int choice)
			{
				if (step == "start" && choice == 0)
				{
					base.MinigameLevelId = "minigame_1";
				}
				if (step == "victory" && choice == 0)
				{
					base.Buffs.Add("minigame_1_victory", 7);
					base.Buffs.Add("minigame_1_check", 7);
					  Globals.Set("minigame_1_trigger", Globals.Get<int>("minigame_1_trigger") + 1);
				}
				if (step == "victory_perfect" && choice == 0)
				{
					base.Buffs.Add("minigame_1_victory_perfect", 7);
					base.Buffs.Add("minigame_1_check", 7);
					  Globals.Set("minigame_1_trigger", Globals.Get<int>("minigame_1_trigger") + 1);
				}
				if (step == "defeat" && choice == 0)
				{
					base.Buffs.Add("minigame_1_lose", 7);
					base.Buffs.Add("minigame_1_check", 7);
					  Globals.Set("minigame_1_trigger", Globals.Get<int>("minigame_1_trigger") + 1);
				}
				if (step == "defeat_rage" && choice == 0)
				{
					base.Buffs.Add("minigame_1_lose_rage", 7);
					base.Buffs.Add("minigame_1_check", 7);
					  Globals.Set("minigame_1_trigger", Globals.Get<int>("minigame_1_trigger") + 1);
				}
				if (step == "step_12" && choice == 0)
				{
					// Rejection gives a 14-length reject buff alongside a 7-length check.
					base.Buffs.Add("minigame_1_reject", 14);
					base.Buffs.Add("minigame_1_reject_check", 7);
					  Globals.Set("minigame_1_trigger", Globals.Get<int>("minigame_1_trigger") + 1);
				}
			}

			public override void OnMinigameFinished(MinigameFinishInfo finishInfo)
			{
				// This first assignment is always overwritten by one of the branches below.
				base.NextStep = (finishInfo.Result == MinigameResult.Victory ? "victory" : "defeat");
				if (finishInfo.Result == MinigameResult.Victory)
				{
					// A perfect victory needs both Rage and Frustration at 0; any nonzero value
					// gives a plain victory.
					if (finishInfo.Rage == 0 && finishInfo.Frustration == 0)
					{
						base.NextStep = "victory_perfect";
					}
					else
					{
						base.NextStep = "victory";
					}
				}
				else if (finishInfo.Result == MinigameResult.DefeatRage)
				{
					
					// A rage defeat adds 100 to the streamer's Rage before routing to defeat_rage;
					// any other non-victory result goes to defeat without it.
					Streamer.Rage += 100f;
					base.NextStep = "defeat_rage";
				}
				else
				{
					base.NextStep = "defeat";
				}
			}
		}
}
