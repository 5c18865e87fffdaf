/*
 * Passes when the maraphon_24h_lost_interest_check buff has a duration of zero or more; scoring
 * does nothing.
 */
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
	public class StreamScoreTextScript_showlover_maraphon_24h_no_interest : StreamScoreTextScript
	{
		public override bool CheckCondition () {
			return Buffs.GetDuration ("maraphon_24h_lost_interest_check") >= 0;
		}

		public override void OnScored () {
		}
	}
}
