/*
 * Scores an acting attempt from attention settings, stats, skills and this action's own level,
 * then rolls against that score. The result is recorded as buffs, and a success also lowers the
 * streamer's Rage by 5. StressResist is the one term that is subtracted from the score.
 */
using StreamGame.Base;
using StreamGame.StreamerActions;
using System;

namespace StreamerActionScripts
{
	public class StreamerActionScript_acting_make_drama : StreamerActionScript
	{
		public override void OnStarted(int level)
		{
			// The level is part of the buff key, so each level adds its own separate buff.
			Buffs.Add("acting_make_drama_" + level, 3);
		}

		public override StreamerActionResult OnComplete(int level)
		{
			// The attention term is zero when 2·sqrt(Commentary) + 2·sqrt(ReadChat) + sqrt(Game)
			// equals 28.8. For example, all three at 36 gives 12+12+6 = 30, so (30-28.8)*20 = 24.
			double num = (UnityEngine.Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(AttentionSettingsType.Commentary)) * 2 + UnityEngine.Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(AttentionSettingsType.ReadChat)) * 2 + UnityEngine.Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(AttentionSettingsType.Game)) - 28.8) * 20;
			float num2 = 10 * Streamer.GetStatProgress(Stat.Appearance) + 20 * Streamer.GetStatProgress(Stat.Emotionality) + 15 * Streamer.GetStatProgress(Stat.Voice) + 20 * Streamer.GetSkillProgress(Skill.Acting) + 5 * Streamer.GetSkillProgress(Skill.Preparation) + (float)num + 2 * (float)StreamerActions.GetLevel("acting_make_drama") - 5 * Streamer.GetSkillProgress(Skill.StressResist);
			// The integer Range excludes its upper bound, so the roll is 1 to 103. A score above
			// 103 always succeeds, and a score of 1 or less never does.
			if (UnityEngine.Random.Range(1, 104) < num2)
			{
				// With a 6 in 10 chance, the lasting check buff is swapped to success. Otherwise
				// any earlier success or fail check buff stays as it was.
				if (UnityEngine.Random.Range(1, 11) < 7)
				{
					Buffs.Add("acting_make_drama_success_check", 7);
					Buffs.Remove("acting_make_drama_fail_check");
				}
				Streamer.Rage -= 5f;
				Buffs.Add("acting_make_drama_success", 3);
				return StreamerActionResult.Success;
			}
			if (UnityEngine.Random.Range(1, 11) < 7)
			{
				Buffs.Add("acting_make_drama_fail_check", 7);
				Buffs.Remove("acting_make_drama_success_check");
			}
			Buffs.Add("acting_make_drama_fail", 3);
			return StreamerActionResult.Failure;
		}

		public override bool CheckConditions(int level)
		{
			return true;
		}
	}
}
