/*
 * Minigame event available after a date string while minigame_3_trigger is 0; start choice 0 loads
 * level "minigame_3". The outcome is routed to victory, perfect victory, rage defeat or defeat.
 * Every result step and the step_11 rejection increment the trigger, so the event matches once.
 */
using StreamGame.GameEvents;
using StreamGame.Base;
using StreamGame.Minigame;

namespace GameEventScripts
{   
		public class GameEventScript_minigame_3 : GameEventScript
		{
			public GameEventScript_minigame_3()
			{
			}

			public override bool CheckConditions()
			{
				return Date >= "20.03.2013" && Globals.Get<int>("minigame_3_trigger") == 0;
			}

			public override void OnChoiceMade(string step, int choice)
			{
				if (step == "start" && choice == 0)
				{
					base.MinigameLevelId = "minigame_3";
				}
				if (step == "victory" && choice == 0)
				{
					base.Buffs.Add("minigame_3_victory", 7);
					base.Buffs.Add("minigame_3_check", 7);
					  Globals.Set("minigame_3_trigger", Globals.Get<int>("minigame_3_trigger") + 1);
				}
				if (step == "victory_perfect" && choice == 0)
				{
					base.Buffs.Add("minigame_3_victory_perfect", 7);
					base.Buffs.Add("minigame_3_check", 7);
					  Globals.Set("minigame_3_trigger", Globals.Get<int>("minigame_3_trigger") + 1);
				}
				if (step == "defeat" && choice == 0)
				{
					base.Buffs.Add("minigame_3_lose", 7);
					// Plain defeat adds minigame_3_defeat_check, while the other result steps add
					// minigame_3_check.
					base.Buffs.Add("minigame_3_defeat_check", 7);
					  Globals.Set("minigame_3_trigger", Globals.Get<int>("minigame_3_trigger") + 1);
				}
				if (step == "defeat_rage" && choice == 0)
				{
					base.Buffs.Add("minigame_3_lose_rage", 7);
					base.Buffs.Add("minigame_3_check", 7);
					  Globals.Set("minigame_3_trigger", Globals.Get<int>("minigame_3_trigger") + 1);
				}
				if (step == "step_11" && choice == 0)
				{
					base.Buffs.Add("minigame_3_reject", 14);
					base.Buffs.Add("minigame_3_reject_check", 7);
					  Globals.Set("minigame_3_trigger", Globals.Get<int>("minigame_3_trigger") + 1);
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
					
					// Only a rage defeat adds 100 Rage and routes to defeat_rage; other
					// non-victory results go to defeat without it.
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
