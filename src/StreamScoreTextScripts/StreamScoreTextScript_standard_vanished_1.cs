/*
 * Passes while the shared score_vanished_7days counter is 1 to 5. Each scoring adds 1, so a
 * counter starting at 1 fires five times.
 */
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
	public class StreamScoreTextScript_standard_vanished_1 : StreamScoreTextScript
	{
		public override bool CheckCondition () {
			return Globals.Get<int> ("score_vanished_7days") < 6 && Globals.Get<int> ("score_vanished_7days") >= 1;
		}

		public override void OnScored () {
			Globals.Set ("score_vanished_7days", Globals.Get<int> ("score_vanished_7days") + 1);
		}
	}
}
