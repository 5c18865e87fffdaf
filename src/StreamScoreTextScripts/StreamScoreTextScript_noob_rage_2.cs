/*
 * Passes only while rage_check has a duration above zero, so zero fails; scoring does nothing.
 */
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
	public class StreamScoreTextScript_noob_rage_2 : StreamScoreTextScript
	{
		public override bool CheckCondition () {
			return Buffs.GetDuration ("rage_check") > 0;
		}

		public override void OnScored () {
		}
	}
}
