/*
 * Becomes eligible once DayFromStart reaches 10000, but only if every optimal_settings and
 * bad_resolution buff for 2012 through 2017 reports a negative duration. Its step_1 choice changes
 * no state here.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_stream_settings_fail_3 : GameEventScript
	{
		public override bool CheckConditions()
		{
			// All six yearly optimal_settings durations must be negative for this flag to be true;
			// a single zero or positive value makes it false.
			bool isOptimalSettingsGood = 
				Buffs.GetDuration("optimal_settings_2012") < 0 &&
				Buffs.GetDuration("optimal_settings_2013") < 0 && 
				Buffs.GetDuration("optimal_settings_2014") < 0 && 
				Buffs.GetDuration("optimal_settings_2015") < 0 && 
				Buffs.GetDuration("optimal_settings_2016") < 0 && 
				Buffs.GetDuration("optimal_settings_2017") < 0;
			bool isBadResolutionGood =
				Buffs.GetDuration("bad_resolution_2012") < 0 &&
				Buffs.GetDuration("bad_resolution_2013") < 0 && 
				Buffs.GetDuration("bad_resolution_2014") < 0 && 
				Buffs.GetDuration("bad_resolution_2015") < 0 && 
				Buffs.GetDuration("bad_resolution_2016") < 0 && 
				Buffs.GetDuration("bad_resolution_2017") < 0;
			// Both twelve-buff conditions must hold together, so any optimal_settings or
			// bad_resolution duration of zero or more blocks the event.
			return DayFromStart >= 10000 && isOptimalSettingsGood && isBadResolutionGood;
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
			}
		}
	}
}
