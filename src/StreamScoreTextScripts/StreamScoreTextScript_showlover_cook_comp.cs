/*
 * Passes whenever the cook_score_check buff has a duration of zero or more; scoring does nothing.
 */
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
	public class StreamScoreTextScript_showlover_cook_comp : StreamScoreTextScript
	{
		public override bool CheckCondition () {
			return Buffs.GetDuration ("cook_score_check") >= 0;
		}

		public override void OnScored () {
		}
	}
}
