/*
 * From 20.01.2013 onward this runs once, because every step_1 choice sets report_user_1 to 1.
 * Choice 0 also adds 2 to hatespeech. CheckChoice disables choice 2 when the streamer's total
 * StressResist is below 40.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_report_user_1 : GameEventScript
	{
		public override bool CheckConditions()
		{
			return (Date >= "20.01.2013") && (Globals.Get<int>("report_user_1") == 0);
		}

		public override CheckChoiceResult CheckChoice(string step, int choice)
		{
			if (step == "step_1" && choice == 2 && Streamer.GetSkill(Skill.StressResist).Total < 40) {
				return CheckChoiceResult.Disable;
			}
			return CheckChoiceResult.Ok;
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				Globals.Set("report_user_1", 1);
				// Only this option changes hatespeech; choices 1 and 2 just mark the event as
				// done.
				Globals.Set("hatespeech", Globals.Get<int>("hatespeech") + 2);
			}
			if (step == "step_1" && choice == 1)
			{
				Globals.Set("report_user_1", 1);
			}
			if (step == "step_1" && choice == 2)
			{
				Globals.Set("report_user_1", 1);
			}
		}
	}
}
