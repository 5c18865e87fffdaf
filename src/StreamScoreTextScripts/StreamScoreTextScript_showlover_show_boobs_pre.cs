/*
 * Passes when the female_show_boobs_pre buff has a duration of zero or more; scoring does nothing.
 */
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
	public class StreamScoreTextScript_showlover_show_boobs_pre : StreamScoreTextScript
	{
		public override bool CheckCondition () {
			return Buffs.GetDuration ("female_show_boobs_pre") >= 0;
		}

		public override void OnScored () {
		}
	}
}
