/*
 * Passes when the minigame_1_check buff has a duration of zero or more; scoring does nothing.
 */
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
	public class StreamScoreTextScript_standard_minigame_1 : StreamScoreTextScript
	{
		public override bool CheckCondition () {
			return Buffs.GetDuration ("minigame_1_check") >= 0;
		}

		public override void OnScored () {
		}
	}
}
