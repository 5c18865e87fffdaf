/*
 * Becomes eligible once DayFromStart reaches 10000 and any of the six yearly bad_bitrate buffs
 * reports a duration of zero or more. Its step_1 choice changes no state here.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_stream_settings_fail : GameEventScript
	{
		public override bool CheckConditions()
		{
			return DayFromStart >= 10000 && 
				   (Buffs.GetDuration("bad_bitrate_2012") >= 0 || Buffs.GetDuration("bad_bitrate_2013") >= 0 || Buffs.GetDuration("bad_bitrate_2014") >= 0 || Buffs.GetDuration("bad_bitrate_2015") >= 0 || Buffs.GetDuration("bad_bitrate_2016") >= 0 || Buffs.GetDuration("bad_bitrate_2017") >= 0);
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
			}
		}
	}
}
