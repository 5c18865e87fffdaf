/*
 * Hosts a minigame after day 10 when the regional tourney level is above 5, minigame_7_trigger is
 * 0 and the participate_tourney_exhaust duration is below 2. Start choice 0 picks the minigame_2
 * level, and OnMinigameFinished routes the result to victory, victory_perfect or defeat. Each of
 * those steps adds two 7-duration buffs and increments the trigger, so the event does not fire
 * again.
 */
using StreamGame.Minigame;


namespace GameEventScripts
{
	public class GameEventScript_minigame_7 : StreamGame.GameEvents.GameEventScript
	{
		public GameEventScript_minigame_7()
		{
		}
		public override bool CheckConditions()
		{
			return DayFromStart >= 10 && StreamerActions.GetLevel("participate_tourney_regional") > 5 && Globals.Get<int>("minigame_7_trigger") == 0 && Buffs.GetDuration("participate_tourney_exhaust") < 2;
		}
		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "start" && choice == 0)
			{
				base.MinigameLevelId = "minigame_2";
			}
			if (step == "victory" && choice == 0)
			{
				Buffs.Add("minigame_7_victory", 7);
				Buffs.Add("minigame_7_check", 7);
				Globals.Set("minigame_7_trigger", Globals.Get<int>("minigame_7_trigger") + 1);
			}
			if (step == "victory_perfect" && choice == 0)
			{
				Buffs.Add("minigame_7_victory_perfect", 7);
				Buffs.Add("minigame_7_check", 7);
				Globals.Set("minigame_7_trigger", Globals.Get<int>("minigame_7_trigger") + 1);
			}
			if (step == "defeat" && choice == 0)
			{
				Buffs.Add("minigame_7_lose", 7);
				Buffs.Add("minigame_7_lose_check", 7);
				Globals.Set("minigame_7_trigger", Globals.Get<int>("minigame_7_trigger") + 1);
			}
		}
		public override void OnMinigameFinished(MinigameFinishInfo finishInfo)
		{
			// The if/else below always replaces this first assignment and keeps the same split. A
			// victory counts as perfect only when Rage and Frustration are both 0.
			base.NextStep = ((finishInfo.Result == MinigameResult.Victory) ? "victory" : "defeat");
			if (finishInfo.Result == MinigameResult.Victory)
			{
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
				base.NextStep = "defeat";
			}
		}
	}
}
