/*
 * From 20.06.2014 this runs once, because every step_1 choice sets report_user_3. Choice 0 adds 2
 * to hatespeech. CheckChoice disables choice 1 when total Intelligence is below 15.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_report_user_3 : GameEventScript
	{
		public override bool CheckConditions()
		{
			return (Date >= "20.06.2014") && (Globals.Get<int>("report_user_3") == 0);
		}

		public override CheckChoiceResult CheckChoice(string step, int choice)
		{
			if (step == "step_1" && choice == 1 && Streamer.GetStat(Stat.Intelligence).Total < 15) {
				return CheckChoiceResult.Disable;
			}
			return CheckChoiceResult.Ok;
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				Globals.Set("report_user_3", 1);
				// Only choice 0 touches hatespeech; the others just set the done flag.
				Globals.Set("hatespeech", Globals.Get<int>("hatespeech") + 2);
			}
			if (step == "step_1" && choice == 1)
			{
				Globals.Set("report_user_3", 1);
			}
			if (step == "step_1" && choice == 2)
			{
				Globals.Set("report_user_3", 1);
			}
		}
	}
}
