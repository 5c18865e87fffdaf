/*
 * Partnership offer available from day 90 with Channel.Online at least 300 while "parntership" is
 * neither 1 nor 2; choice 0 on "step_yes_success" raises that counter by one.
 */
using StreamGame;
using StreamGame.Base;
using StreamGame.Minigame;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_oldpartnership : global::StreamGame.GameEvents.GameEventScript
	{
		public override bool CheckConditions()
		{
			return (((DayFromStart >= 90) && (Globals.Get<int>("parntership") != 1)) && (Globals.Get<int>("parntership") != 2)) && (base.Channel.Online >= 300f);
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if ((step == "step_yes_success") && (choice == 0))
			{
				Globals.Set("parntership", Globals.Get<int>("parntership") + 1);
			}
		}
	}
}
