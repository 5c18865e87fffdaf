/*
 * Passes from day 30 on when any of the six bad_resolution buffs, 2012 to 2017, has a duration of
 * zero or more; scoring changes nothing.
 */
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
	public class StreamScoreTextScript_standard_bad_quality : StreamScoreTextScript
	{
		public override bool CheckCondition () {
			return DayFromStart >= 30 && (Buffs.GetDuration ("bad_resolution_2012") >= 0 || Buffs.GetDuration ("bad_resolution_2013") >= 0 || Buffs.GetDuration ("bad_resolution_2014") >= 0 || Buffs.GetDuration ("bad_resolution_2015") >= 0 || Buffs.GetDuration ("bad_resolution_2016") >= 0 || Buffs.GetDuration ("bad_resolution_2017") >= 0);
		}

		public override void OnScored () {
		}
	}
}
