/*
 * Scores an advice-giving attempt from attention settings, genre star progress, stats, skills and
 * this action's level, then rolls against that score and records success or failure as buffs. It
 * also moves the milestone event from state 2 to state 3 when that event is waiting on this
 * action.
 */
using StreamGame.Base;
using StreamGame.StreamerActions;
using System;

namespace StreamerActionScripts
{
	public class StreamerActionScript_help_viewers_with_advice : StreamerActionScript
	{
		public override void OnStarted(int level)
		{
			Buffs.Add("help_viewers_buff_" + level, 3);
		}

		public override StreamerActionResult OnComplete(int level)
		{
			// This step runs before the roll, so the milestone advances whether the attempt
			// succeeds or fails.
			if (Globals.Get<int>("event_milestones_state") == 2 && Globals.Get("event_milestones_action") == "help_viewers_with_advice")
			{
				Globals.Set("event_milestones_state", 3);
			}
			double num = (UnityEngine.Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(AttentionSettingsType.Game)) * 2 + UnityEngine.Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(AttentionSettingsType.ReadChat)) * 2 + UnityEngine.Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(AttentionSettingsType.Commentary)) - 28.8) * 20;
			// Each level of this action adds 2 to the score.
			float num2 = 10 * Genres.CurrentGenreStarProgress + 15 * Streamer.GetStatProgress(Stat.Intelligence) + 4 * Streamer.GetStatProgress(Stat.Voice) + 12 * Streamer.GetSkillProgress(Skill.StressResist) + 20 * Streamer.GetSkillProgress(Skill.Commentary) + 4 * Streamer.GetSkillProgress(Skill.Preparation) + (float)num + 2 * (float)StreamerActions.GetLevel("help_viewers_with_advice");
			// The roll is 1 to 103. For example, a score of 50 succeeds on rolls 1–49, which is 49
			// in 103.
			if (UnityEngine.Random.Range(1, 104) < num2)
			{
				// There is a 6 in 10 chance that the success check buff replaces the fail check
				// buff. Otherwise the older check buff is left in place.
				if (UnityEngine.Random.Range(1, 11) < 7)
				{
					Buffs.Add("help_viewers_success_check", 7);
					Buffs.Remove("help_viewers_fail_check");
				}
				Buffs.Add("help_viewers_success", 3);
				return StreamerActionResult.Success;
			}
			// The same 6 in 10 draw applies on failure. Here the fail check buff replaces the
			// success check buff.
			if (UnityEngine.Random.Range(1, 11) < 7)
			{
				Buffs.Add("help_viewers_fail_check", 7);
				Buffs.Remove("help_viewers_success_check");
			}
			Buffs.Add("help_viewers_fail", 3);
			return StreamerActionResult.Failure;
		}

		public override bool CheckConditions(int level)
		{
			return true;
		}
	}
}
