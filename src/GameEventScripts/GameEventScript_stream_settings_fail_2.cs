/*
 * Becomes eligible once DayFromStart reaches 10000 and any of the six yearly bad_resolution buffs,
 * 2012 through 2017, reports a duration of zero or more. The step_1 choice changes no state here.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_stream_settings_fail_2 : GameEventScript
	{
		public override bool CheckConditions()
		{
			return DayFromStart >= 10000 && 
				   (Buffs.GetDuration("bad_resolution_2012") >= 0 || Buffs.GetDuration("bad_resolution_2013") >= 0 || Buffs.GetDuration("bad_resolution_2014") >= 0 || Buffs.GetDuration("bad_resolution_2015") >= 0 || Buffs.GetDuration("bad_resolution_2016") >= 0 || Buffs.GetDuration("bad_resolution_2017") >= 0);
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
			}
		}
	}
}
