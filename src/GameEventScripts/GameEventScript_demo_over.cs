/*
 * Ends the game with the positive reason "time" when step_1 choice 0 is picked, once the date
 * reaches the given date string.
 */
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts
{   
		public class GameEventScript_demo_over : GameEventScript
		{
			public GameEventScript_demo_over()
			{
			}

			public override bool CheckConditions()
			{
				return (base.Date >= "01.01.2023");
			}

			public override void OnEventStarting()
			{
			}

			public override void OnChoiceMade(string step, int choice)
			{
				if (step == "step_1" && choice == 0)
				{ 
					GameOver("time", StreamGame.GameOverReasonType.Positive);
				}
			}

		}
}
