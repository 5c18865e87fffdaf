/*
 * Passes at tutorial step 6 while score_vanished_7days_noob is not 1. Scoring increments it and
 * sets Score to 6, so a counter at 0 fires once.
 */
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
	public class StreamScoreTextScript_noob_end_tutorial : StreamScoreTextScript
	{
		public override bool CheckCondition () {
			return Globals.Get<int> ("score_vanished_7days_noob") != 1 && Globals.Get<int> ("tutorial") == 6;
		}

		public override void OnScored () {
			Globals.Set ("score_vanished_7days_noob", Globals.Get<int> ("score_vanished_7days_noob") + 1);
			Score = 6;
		}
	}
}
