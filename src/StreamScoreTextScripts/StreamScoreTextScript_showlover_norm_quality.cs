/*
 * Passes from day 30 on only when every optimal_settings and bad_resolution buff, 2012 to 2017,
 * has a negative duration; scoring does nothing.
 */
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
	public class StreamScoreTextScript_showlover_norm_quality : StreamScoreTextScript
	{
		public override bool CheckCondition () {
			bool flag1 = Buffs.GetDuration ("optimal_settings_2012") < 0 && Buffs.GetDuration ("optimal_settings_2013") < 0 && Buffs.GetDuration ("optimal_settings_2014") < 0 && Buffs.GetDuration ("optimal_settings_2015") < 0 && Buffs.GetDuration ("optimal_settings_2016") < 0 && Buffs.GetDuration ("optimal_settings_2017") < 0;
			bool flag2 = Buffs.GetDuration ("bad_resolution_2012") < 0 && Buffs.GetDuration ("bad_resolution_2013") < 0 && Buffs.GetDuration ("bad_resolution_2014") < 0 && Buffs.GetDuration ("bad_resolution_2015") < 0 && Buffs.GetDuration ("bad_resolution_2016") < 0 && Buffs.GetDuration ("bad_resolution_2017") < 0;
			// Both flags are computed before the day check, so buff lookups happen even before day
			// 30.
			return DayFromStart >= 30 && flag1 && flag2;
		}

		public override void OnScored () {
		}
	}
}
