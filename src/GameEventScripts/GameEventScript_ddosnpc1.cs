/*
 * First DDoS event, available after a date string until ddosnpc1 is set; each step_1 choice sets
 * it, so it runs once. Reaching step_11 or step_110 with choice 0 raises ddosnpcrage, the counter
 * GameEventScript_ddos_2 requires to be at least 1.
 */
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts
{   
		public class GameEventScript_ddosnpc1 : GameEventScript
		{
			public GameEventScript_ddosnpc1()
			{
			}

			public override bool CheckConditions()
			{
				return (base.Date >= "01.04.2019") && Globals.Get<int>("ddosnpc1") < 1;
			}

			public override CheckChoiceResult CheckChoice(string step, int choice)
			{
				// Choice 2 is disabled unless the StressResist skill total is at least 70.
				if (step == "step_1" && choice == 2)
				{
					if (Streamer.GetSkill(Skill.StressResist).Total < 70)
					{
						return  CheckChoiceResult.Disable;
					}
				}
				return  CheckChoiceResult.Ok;
			}

			public override void OnChoiceMade(string step, int choice)
			{
				if (step == "step_1" && choice == 0)
				{
					  Globals.Set("ddosnpc1", Globals.Get<int>("ddosnpc1") + 1);
				}
				if (step == "step_1" && choice == 1)
				{
					  Globals.Set("ddosnpc1", Globals.Get<int>("ddosnpc1") + 1);
				}
				if (step == "step_1" && choice == 2)
				{
					  Globals.Set("ddosnpc1", Globals.Get<int>("ddosnpc1") + 1);
				}
				// Both steps add to the same counter, so reaching either one is enough to unlock
				// the follow-up event.
				if (step == "step_110" && choice == 0)
				{
					  Globals.Set("ddosnpcrage", Globals.Get<int>("ddosnpcrage") + 1);
				}
				if (step == "step_11" && choice == 0)
				{
					  Globals.Set("ddosnpcrage", Globals.Get<int>("ddosnpcrage") + 1);
				}
			}

		}
}
