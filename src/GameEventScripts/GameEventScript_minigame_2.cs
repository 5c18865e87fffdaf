/*
 * Minigame event available after a date string while minigame_2_trigger is 0. It loads level id
 * "minigame_4". It has no defeat_rage step: every non-victory result goes to defeat and adds 100
 * Rage. Result steps and the step_11 rejection increment the trigger, so it matches once.
 */
using StreamGame.GameEvents;
using StreamGame.Base;
using StreamGame.Minigame;

namespace GameEventScripts
{   
		public class GameEventScript_minigame_2 : GameEventScript
		{
			public GameEventScript_minigame_2()
			{
			}

			public override bool CheckConditions()
			{
				return Date >= "15.01.2013" && Globals.Get<int>("minigame_2_trigger") == 0;
			}

			public override void OnChoiceMade(string step, int choice)
			{
				if (step == "start" && choice == 0)
				{
					// The level id loaded here is "minigame_4", not one named after this event.
					base.MinigameLevelId = "minigame_4";
				}
				if (step == "victory" && choice == 0)
				{
					base.Buffs.Add("minigame_2_victory", 7);
					base.Buffs.Add("minigame_2_check", 7);
					  Globals.Set("minigame_2_trigger", Globals.Get<int>("minigame_2_trigger") + 1);
				}
				if (step == "victory_perfect" && choice == 0)
				{
					base.Buffs.Add("minigame_2_victory_perfect", 7);
					base.Buffs.Add("minigame_2_check", 7);
					  Globals.Set("minigame_2_trigger", Globals.Get<int>("minigame_2_trigger") + 1);
				}
				if (step == "defeat" && choice == 0)
				{
					base.Buffs.Add("minigame_2_lose", 7);
					base.Buffs.Add("minigame_2_check", 7);
					  Globals.Set("minigame_2_trigger", Globals.Get<int>("minigame_2_trigger") + 1);
				}
				if (step == "step_11" && choice == 0)
				{
					base.Buffs.Add("minigame_2_reject", 14);
					base.Buffs.Add("minigame_2_reject_check", 7);
					  Globals.Set("minigame_2_trigger", Globals.Get<int>("minigame_2_trigger") + 1);
				}
			}

			public override void OnMinigameFinished(MinigameFinishInfo finishInfo)
			{
				base.NextStep = (finishInfo.Result == MinigameResult.Victory ? "victory" : "defeat");
				if (finishInfo.Result == MinigameResult.Victory)
				{
					// A perfect victory needs both Rage and Frustration at 0.
					if (finishInfo.Rage == 0 && finishInfo.Frustration == 0)
					{
						base.NextStep = "victory_perfect";
					}
					else
					{
						base.NextStep = "victory";
					}
				}
				else
				{
					
					// Every non-victory result lands here, including any rage defeat, so each
					// defeat costs 100 Rage.
					Streamer.Rage += 100f;
					base.NextStep = "defeat";
				}
			}
		}
}
