/*
 * From 20.03.2013 onward this runs once, because both step_1 choices set report_user_2. Choice 0
 * additionally adds 2 to the shared hatespeech counter.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_report_user_2 : GameEventScript
	{
		public override bool CheckConditions()
		{
			return (Date >= "20.03.2013") && (Globals.Get<int>("report_user_2") == 0);
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				Globals.Set("report_user_2", 1);
				Globals.Set("hatespeech", Globals.Get<int>("hatespeech") + 2);
			}
			if (step == "step_1" && choice == 1)
			{
				Globals.Set("report_user_2", 1);
			}
		}
	}
}
