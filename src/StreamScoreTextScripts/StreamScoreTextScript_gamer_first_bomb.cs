/*
 * Passes only at tutorial step 5; scoring sets Score to 3.
 */
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
	public class StreamScoreTextScript_gamer_first_bomb : StreamScoreTextScript
	{
		public override bool CheckCondition () {
			return Globals.Get<int> ("tutorial") == 5;
		}

		public override void OnScored () {
			Score = 3;
		}
	}
}
