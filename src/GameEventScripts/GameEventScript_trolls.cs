/*
 * Offers the first moderator from 01.11.2012 while "minigame_1_trigger" is 0. Either step_1 choice
 * adds a different moderator and bumps that global, which closes CheckConditions afterwards.
 */
namespace GameEventScripts
{
	public class GameEventScript_trolls : StreamGame.GameEvents.GameEventScript
	{
		public override bool CheckConditions()
		{
			if (Date >= "01.11.2012")
			{
				return Globals.Get<int>("minigame_1_trigger") == 0;
			}
			return false;
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				Channel.AddModerator("moderator1_1");
				Globals.Set("minigame_1_trigger", Globals.Get<int>("minigame_1_trigger") + 1);
			}
			if (step == "step_1" && choice == 1)
			{
				Channel.AddModerator("moderator1_2");
				Globals.Set("minigame_1_trigger", Globals.Get<int>("minigame_1_trigger") + 1);
			}
		}

		public override void OnEventComplete()
		{
			// Set on completion whichever choice was taken.
			Globals.Set("first_moderator_added", 1);
		}
	}
}
