/*
 * Passes when the robbery_check buff has a duration of zero or more; scoring does nothing.
 */
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
	public class StreamScoreTextScript_gamer_robbery : StreamScoreTextScript
	{
		public override bool CheckCondition () {
			return Buffs.GetDuration ("robbery_check") >= 0;
		}

		public override void OnScored () {
		}
	}
}
