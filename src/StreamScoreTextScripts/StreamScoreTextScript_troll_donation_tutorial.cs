/*
 * Passes at tutorial step 4, with stream_description at level 1, while the shared
 * score_donation_tutorial counter is below 3. Each scoring bumps that counter and adds 50 Rage.
 */
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
	public class StreamScoreTextScript_troll_donation_tutorial : StreamScoreTextScript
	{
		public override bool CheckCondition () {
			return Globals.Get<int> ("tutorial") == 4 && Technologies.GetLevel ("stream_description") == 1 && Globals.Get<int> ("score_donation_tutorial") < 3;
		}

		public override void OnScored () {
			Globals.Set ("score_donation_tutorial", Globals.Get<int> ("score_donation_tutorial") + 1);
			Streamer.Rage += 50;
		}
	}
}
