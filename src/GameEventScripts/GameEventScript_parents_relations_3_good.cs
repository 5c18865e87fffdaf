using StreamGame;
using StreamGame.Base;
using StreamGame.GameEvents;

namespace GameEventScripts
{
	/// <summary>
	/// Third parent-relations event for parent_rep of 70 or more in its two-month window. The
	/// neutral variant covers values below 70, and both share the parents_relations_3 flag, so only
	/// one of them runs. Step-1 options set the flag and change reputation by 0, -20 or +10, and
	/// steps 12 and 14 take the stream offline for 7 days.
	/// </summary>
	public class GameEventScript_parents_relations_3_good : GameEventScript
	{
		public override bool CheckConditions()
		{
			return (((Date.Month == 8) || (Date.Month == 9)) && (Date.Year == 2012) && Globals.Get<int>("parent_rep") >= 70) && Globals.Get<int>("parents_relations_3") == 0;
		}

		public override CheckChoiceResult CheckChoice(string step, int choice)
		{
			// The +10 option is disabled unless the preparation total is at least 35.
			if (step == "step_1" && choice == 2 && Streamer.GetSkill(Skill.Preparation).Total < 35)
			{
				return CheckChoiceResult.Disable;
			}

			return CheckChoiceResult.Ok;
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				Globals.Set("parents_relations_3", 1);
			}
			if (step == "step_1" && choice == 1)
			{
				Globals.Set("parent_rep", Globals.Get<int>("parent_rep") - 20);
				Globals.Set("parents_relations_3", 1);
			}
			if (step == "step_1" && choice == 2)
			{
				Globals.Set("parent_rep", Globals.Get<int>("parent_rep") + 10);
				Globals.Set("parents_relations_3", 1);
			}

			if (step == "step_12" && choice == 0)
			{
				Channel.SetStreamOffline(7, StreamOfflineType.Parents);
			}
			if (step == "step_14" && choice == 0)
			{
				Channel.SetStreamOffline(7, StreamOfflineType.Parents);
			}
		}
	}
}
