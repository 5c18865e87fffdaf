/*
 * Runs the same score-and-roll as the other advice actions, with its own buff keys. Genre star
 * progress weighs most here, at 27, while StressResist drops to 5 and Commentary skill to 10.
 */
using StreamGame.Base;
using StreamGame.StreamerActions;
using System;

namespace StreamerActionScripts
{
	public class StreamerActionScript_help_viewers_with_advice_3 : StreamerActionScript
	{
		public override void OnStarted(int level)
		{
			Buffs.Add("help_viewers3_buff_" + level, 3);
		}

		public override StreamerActionResult OnComplete(int level)
		{
			double num = (UnityEngine.Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(AttentionSettingsType.Game)) * 2 + UnityEngine.Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(AttentionSettingsType.ReadChat)) * 2 + UnityEngine.Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(AttentionSettingsType.Commentary)) - 28.8) * 20;
			// Each level of this action adds 2. A score above 103 wins every roll, and a score of
			// 1 or less loses every roll.
			float num2 = 27 * Genres.CurrentGenreStarProgress + 15 * Streamer.GetStatProgress(Stat.Intelligence) + 4 * Streamer.GetStatProgress(Stat.Voice) + 5 * Streamer.GetSkillProgress(Skill.StressResist) + 10 * Streamer.GetSkillProgress(Skill.Commentary) + 4 * Streamer.GetSkillProgress(Skill.Preparation) + (float)num + 2 * (float)StreamerActions.GetLevel("help_viewers_with_advice_3");
			if (UnityEngine.Random.Range(1, 104) < num2)
			{
				// There is a 6 in 10 chance the success check buff replaces the fail check buff.
				if (UnityEngine.Random.Range(1, 11) < 7)
				{
					Buffs.Add("help_viewers3_success_check", 7);
					Buffs.Remove("help_viewers3_fail_check");
				}
				Buffs.Add("help_viewers3_success", 3);
				return StreamerActionResult.Success;
			}
			// There is a 6 in 10 chance the fail check buff replaces the success check buff.
			if (UnityEngine.Random.Range(1, 11) < 7)
			{
				Buffs.Add("help_viewers3_fail_check", 7);
				Buffs.Remove("help_viewers3_success_check");
			}
			Buffs.Add("help_viewers3_fail", 3);
			return StreamerActionResult.Failure;
		}

		public override bool CheckConditions(int level)
		{
			return true;
		}
	}
}
