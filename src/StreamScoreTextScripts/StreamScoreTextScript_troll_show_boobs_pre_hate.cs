/*
 * Passes when the female_show_boobs_pre_hate buff has a duration of zero or more; scoring does
 * nothing.
 */
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
	public class StreamScoreTextScript_troll_show_boobs_pre_hate : StreamScoreTextScript
	{
		public override bool CheckCondition () {
			return Buffs.GetDuration ("female_show_boobs_pre_hate") >= 0;
		}

		public override void OnScored () {
		}
	}
}
