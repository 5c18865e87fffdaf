using StreamGame;
using StreamGame.Base;
using StreamGame.GameEvents;

namespace GameEventScripts
{
	/// <summary>
	/// Second parent-relations event, eligible in the next two-month window and run once through
	/// its flag. Every step-1 option turns on the technology points growth and rage mechanics, so
	/// they are enabled whatever the answer, and options 1 and 2 also cost 10 parent_rep.
	/// </summary>
	public class GameEventScript_parents_relations_2 : GameEventScript
	{
		public override bool CheckConditions()
		{
			return (((Date.Month == 6) || (Date.Month == 7)) && (Date.Year == 2012)) && Globals.Get<int>("parents_relations_2") == 0;
		}

		public override CheckChoiceResult CheckChoice(string step, int choice)
		{
			// The first option is disabled unless the stress resist total is at least 35.
			if (step == "step_1" && choice == 0 && Streamer.GetSkill(Skill.StressResist).Total < 35)
			{
				return CheckChoiceResult.Disable;
			}

			return CheckChoiceResult.Ok;
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				Globals.Set("parents_relations_2", 1);
				Streamer.SetMechanic(EnabledMechanic.TechnologyPointsGrowth, true);
				Streamer.SetMechanic(EnabledMechanic.Rage, true);
			}
			if (step == "step_1" && choice == 1)
			{
				Globals.Set("parent_rep", Globals.Get<int>("parent_rep") - 10);
				Globals.Set("parents_relations_2", 1);
				Streamer.SetMechanic(EnabledMechanic.TechnologyPointsGrowth, true);
				Streamer.SetMechanic(EnabledMechanic.Rage, true);
			}
			if (step == "step_1" && choice == 2)
			{
				Globals.Set("parent_rep", Globals.Get<int>("parent_rep") - 10);
				Globals.Set("parents_relations_2", 1);
				Streamer.SetMechanic(EnabledMechanic.TechnologyPointsGrowth, true);
				Streamer.SetMechanic(EnabledMechanic.Rage, true);
			}
		}
	}
}
