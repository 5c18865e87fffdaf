/*
 * Runs the same score-and-roll as the first advice action, with its own buff keys and no milestone
 * step. It weights genre star progress 17 rather than 10, Commentary skill 15 rather than 20, and
 * StressResist 10 rather than 12.
 */
using StreamGame.Base;
using StreamGame.StreamerActions;
using System;

namespace StreamerActionScripts
{
	public class StreamerActionScript_help_viewers_with_advice_2 : StreamerActionScript
	{
		public override void OnStarted(int level)
		{
			Buffs.Add("help_viewers2_buff_" + level, 3);
		}

		public override StreamerActionResult OnComplete(int level)
		{
			// The attention term is (2·sqrt(Game) + 2·sqrt(ReadChat) + sqrt(Commentary) - 28.8) *
			// 20. For example, Game 49, ReadChat 49 and Commentary 16 give 14+14+4 = 32, so the
			// term is (32-28.8)*20 = 64.
			double num = (UnityEngine.Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(AttentionSettingsType.Game)) * 2 + UnityEngine.Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(AttentionSettingsType.ReadChat)) * 2 + UnityEngine.Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(AttentionSettingsType.Commentary)) - 28.8) * 20;
			float num2 = 17 * Genres.CurrentGenreStarProgress + 15 * Streamer.GetStatProgress(Stat.Intelligence) + 4 * Streamer.GetStatProgress(Stat.Voice) + 10 * Streamer.GetSkillProgress(Skill.StressResist) + 15 * Streamer.GetSkillProgress(Skill.Commentary) + 4 * Streamer.GetSkillProgress(Skill.Preparation) + (float)num + 2 * (float)StreamerActions.GetLevel("help_viewers_with_advice_2");
			// The roll is 1 to 103, so a score above 103 always succeeds.
			if (UnityEngine.Random.Range(1, 104) < num2)
			{
				// There is a 6 in 10 chance of swapping which check buff is held; otherwise the
				// previous one stays.
				if (UnityEngine.Random.Range(1, 11) < 7)
				{
					Buffs.Add("help_viewers2_success_check", 7);
					Buffs.Remove("help_viewers2_fail_check");
				}
				Buffs.Add("help_viewers2_success", 3);
				return StreamerActionResult.Success;
			}
			if (UnityEngine.Random.Range(1, 11) < 7)
			{
				Buffs.Add("help_viewers2_fail_check", 7);
				Buffs.Remove("help_viewers2_success_check");
			}
			Buffs.Add("help_viewers2_fail", 3);
			return StreamerActionResult.Failure;
		}

		public override bool CheckConditions(int level)
		{
			return true;
		}
	}
}
