/*
 * Follow-up DDoS event that becomes available after a date string, while the ddos_protection
 * technology is at level 2 or lower, no ddos_protect has been recorded, and ddosnpcrage is at
 * least 1 (raised by GameEventScript_ddosnpc1). Every step_1 choice increments ddos_2, so the
 * event matches at most once.
 */
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts
{   
		public class GameEventScript_ddos_2 : GameEventScript
		{
			public GameEventScript_ddos_2()
			{
			}

			public override bool CheckConditions()
			{
				return (base.Date >= "01.04.2014") && Technologies.GetLevel("ddos_protection") <= 2 && Globals.Get<int>("ddos_protect") < 1 && Globals.Get<int>("ddosnpcrage") >= 1 && Globals.Get<int>("ddos_2") < 1;
			}

			public override CheckChoiceResult CheckChoice(string step, int choice)
			{
				// Choice 1 needs a Technology skill total of at least 75 and choice 2 needs at
				// least 10000 cash; below these the option is disabled, not just warned.
				if (step == "step_1" && choice == 1)
				{
					if (Streamer.GetSkill(Skill.Technology).Total < 75)
					{
						return  CheckChoiceResult.Disable;
					}
				}
				if (step == "step_1" && choice == 2)
				{
					if (Streamer.Cash < 10000f)
					{
						return  CheckChoiceResult.Disable;
					}
				}
				return  CheckChoiceResult.Ok;
			}

			public override void OnChoiceMade(string step, int choice)
			{
				// Choice 0 only adds the irritation buff and leaves ddos_protect unchanged, while
				// choices 1 and 2 both record protection.
				if (step == "step_1" && choice == 0)
				{
					base.Buffs.Add("ddos_iritation_2", 0);
					  Globals.Set("ddos_2", Globals.Get<int>("ddos_2") + 1);
				}
				if (step == "step_1" && choice == 1)
				{
					  Globals.Set("ddos_protect", Globals.Get<int>("ddos_protect") + 1);
					  Globals.Set("ddos_2", Globals.Get<int>("ddos_2") + 1);
				}
				if (step == "step_1" && choice == 2)
				{
					
					// The deduction equals the cash that CheckChoice requires for this choice.
					Streamer.Cash -= 10000f;
					  Globals.Set("ddos_protect", Globals.Get<int>("ddos_protect") + 1);
					  Globals.Set("ddos_2", Globals.Get<int>("ddos_2") + 1);
				}
			}

		}
}
