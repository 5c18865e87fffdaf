/*
 * Passes when the maraphon_24h_asleep_check buff has a duration of zero or more; scoring does
 * nothing.
 */
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
	public class StreamScoreTextScript_showlover_maraphon_24h_sleep : StreamScoreTextScript
	{
		public override bool CheckCondition () {
			return Buffs.GetDuration ("maraphon_24h_asleep_check") >= 0;
		}

		public override void OnScored () {
		}
	}
}
