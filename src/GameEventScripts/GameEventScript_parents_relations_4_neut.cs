using StreamGame;
using StreamGame.Base;
using StreamGame.GameEvents;

namespace GameEventScripts
{
	/// <summary>
	/// Fourth parent-relations event for parent_rep below 70 in its two-month window, sharing the
	/// parents_relations_4 flag with the good variant, so only one of them runs. Step-1 options set
	/// the flag and change reputation by +10, +10 or -10. Later steps can take the stream offline
	/// for 7 or 4 days, or roll acting to decide whether a further reputation loss applies.
	/// </summary>
	public class GameEventScript_parents_relations_4_neut : GameEventScript
	{
		public override bool CheckConditions()
		{
			return (((Date.Month == 10) || (Date.Month == 11)) && (Date.Year == 2012) && Globals.Get<int>("parent_rep") < 70) && Globals.Get<int>("parents_relations_4") == 0;
		}

		public override CheckChoiceResult CheckChoice(string step, int choice)
		{
			// The second option is disabled unless the preparation total is at least 40.
			if (step == "step_1" && choice == 1 && Streamer.GetSkill(Skill.Preparation).Total < 40)
			{
				return CheckChoiceResult.Disable;
			}

			return CheckChoiceResult.Ok;
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				Globals.Set("parent_rep", Globals.Get<int>("parent_rep") + 10);
				Globals.Set("parents_relations_4", 1);
			}
			if (step == "step_1" && choice == 1)
			{
				Globals.Set("parent_rep", Globals.Get<int>("parent_rep") + 10);
				Globals.Set("parents_relations_4", 1);
			}
			if (step == "step_1" && choice == 2)
			{
				Globals.Set("parent_rep", Globals.Get<int>("parent_rep") - 10);
				Globals.Set("parents_relations_4", 1);
			}

			if (step == "step_12" && choice == 0)
			{
				Channel.SetStreamOffline(7, StreamOfflineType.Parents);
			}
			if (step == "step_13" && choice == 0)
			{
				Channel.SetStreamOffline(4, StreamOfflineType.Parents);
			}
			if (step == "step_14" && choice == 0)
			{
				// The chance equals acting progress as a percentage, so zero progress always leads
				// to the fail step, whose first option costs another 10 reputation.
				if (UnityEngine.Random.Range(0, 100) < 100.0f * Streamer.GetSkillProgress(Skill.Acting))
				{
					NextStep = "step_14_success";
				}
				else
				{
					NextStep = "step_14_fail";
				}
			}
			if (step == "step_14" && choice == 1)
			{
				// Declining the roll costs the same 10 reputation as failing it.
				Globals.Set("parent_rep", Globals.Get<int>("parent_rep") - 10);
			}
			if (step == "step_14_fail" && choice == 0)
			{
				Globals.Set("parent_rep", Globals.Get<int>("parent_rep") - 10);
			}
		}
	}
}
