/*
 * Offers a music-change choice in the early game. Each step-1 option adds one to a shared counter,
 * the first option also adds followers, and the third raises the hatespeech counter by 2 and adds
 * a 7-day check buff.
 */
using StreamGame;
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_music_change : GameEventScript
	{
		public override bool CheckConditions()
		{
			// The event is eligible from a fixed date, before day 500, and only until two step-1
			// choices have been counted.
			return
				Date >= "31.03.2012" && DayFromStart < 500 && Globals.Get<int>("music_change") < 2;
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				Globals.Set("music_change", Globals.Get<int>("music_change") + 1);

				Channel.AddFollowersByRandomPsychotype(1, 1);
			}
			if (step == "step_1" && choice == 1)
			{
				Globals.Set("music_change", Globals.Get<int>("music_change") + 1);
			}
			if (step == "step_1" && choice == 2)
			{
				Globals.Set("music_change", Globals.Get<int>("music_change") + 1);
				Globals.Set("hatespeech", Globals.Get<int>("hatespeech") + 2);

				Buffs.Add("music_change_hatespeech_check", 7);
			}
		}
	}
}
