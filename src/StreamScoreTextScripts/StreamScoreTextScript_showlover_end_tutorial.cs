/*
 * Passes at tutorial step 6 while score_vanished_7days_showlover is not 1. Scoring increments it
 * and sets Score to 5, so a counter at 0 fires once.
 */
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
	public class StreamScoreTextScript_showlover_end_tutorial : StreamScoreTextScript
	{
		public override bool CheckCondition () {
			return Globals.Get<int> ("score_vanished_7days_showlover") != 1 && Globals.Get<int> ("tutorial") == 6;
		}

		public override void OnScored () {
			Globals.Set ("score_vanished_7days_showlover", Globals.Get<int> ("score_vanished_7days_showlover") + 1);
			Score = 5;
		}
	}
}
