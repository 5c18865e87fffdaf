/*
 * Passes when the showed_boobs_check buff has a duration of zero or more; scoring does nothing.
 */
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
	public class StreamScoreTextScript_troll_show_boobs : StreamScoreTextScript
	{
		public override bool CheckCondition () {
			return Buffs.GetDuration ("showed_boobs_check") >= 0;
		}

		public override void OnScored () {
		}
	}
}
