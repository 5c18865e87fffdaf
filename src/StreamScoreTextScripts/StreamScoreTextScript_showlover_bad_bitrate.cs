/*
 * Passes from day 30 on when any of the six bad_bitrate buffs, 2012 to 2017, has a duration of
 * zero or more; scoring changes nothing.
 */
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
	public class StreamScoreTextScript_showlover_bad_bitrate : StreamScoreTextScript
	{
		public override bool CheckCondition () {
			return DayFromStart >= 30 && (Buffs.GetDuration ("bad_bitrate_2012") >= 0 || Buffs.GetDuration ("bad_bitrate_2013") >= 0 || Buffs.GetDuration ("bad_bitrate_2014") >= 0 || Buffs.GetDuration ("bad_bitrate_2015") >= 0 || Buffs.GetDuration ("bad_bitrate_2016") >= 0 || Buffs.GetDuration ("bad_bitrate_2017") >= 0);
		}

		public override void OnScored () {
		}
	}
}
