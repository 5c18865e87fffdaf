

/*
 * Fires when the participate_tourney_world level is above 6, tourney_world_points is at least 50
 * and tournaments_world_1 is 0. Step_10 choice 0 raises the flag and ends the game as progamer.
 * Step_11 choice 0 only raises the flag, so either path stops the event from firing again.
 */
namespace GameEventScripts
{
	public class GameEventScript_tournaments_world_1 : StreamGame.GameEvents.GameEventScript
	{
		public GameEventScript_tournaments_world_1()
		{
		}
		public override bool CheckConditions()
		{
			return StreamerActions.GetLevel("participate_tourney_world") > 6 && Globals.Get<int>("tourney_world_points") >= 50 && Globals.Get<int>("tournaments_world_1") == 0;
		}
		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_10" && choice == 0)
			{
				Globals.Set("tournaments_world_1", Globals.Get<int>("tournaments_world_1") + 1);
				GameOver("progamer", StreamGame.GameOverReasonType.Positive);
			}
			if (step == "step_11" && choice == 0)
			{
				Globals.Set("tournaments_world_1", Globals.Get<int>("tournaments_world_1") + 1);
			}
		}
	}
}
