/*
 * Passes only at tutorial step 5; scoring leaves Score and all state unchanged.
 */
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
	public class StreamScoreTextScript_standard_first_bomb : StreamScoreTextScript
	{
		public override bool CheckCondition () {
			return Globals.Get<int> ("tutorial") == 5;
		}

		public override void OnScored () {
		}
	}
}
