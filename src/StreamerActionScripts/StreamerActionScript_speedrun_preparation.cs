/*
 * Rolls a speedrun preparation attempt and, on success, banks the whole score in
 * speedrun_preparation. The speedrun action adds that stored value to its own score and then
 * resets it. A failure leaves the banked value unchanged.
 */
using StreamGame.Base;
using StreamGame.StreamerActions;
using System;

namespace StreamerActionScripts
{
	public class StreamerActionScript_speedrun_preparation : StreamerActionScript
	{
		public override void OnStarted(int level)
		{
			Buffs.Add("speedrun_prepare_buff_" + level, 3);
		}

		public override StreamerActionResult OnComplete(int level)
		{
			// Game counts in full and the other two roots count a third each. For example, Game
			// 81, Commentary 36 and ReadChat 9 give 9+2+1-10 = 2, so the term is 40.
			float num = (UnityEngine.Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(AttentionSettingsType.Game)) + UnityEngine.Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(AttentionSettingsType.Commentary)) / 3 + UnityEngine.Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(AttentionSettingsType.ReadChat)) / 3 - 10) * 20;
			float num2 = 20 * Genres.CurrentGenreStarProgress + 25 * Streamer.GetStatProgress(Stat.Intelligence) + 10 * Streamer.GetStatProgress(Stat.Luck) + 15 * Streamer.GetSkillProgress(Skill.Preparation) + 5 * Streamer.GetSkillProgress(Skill.Commentary) + num + 2 * (float)StreamerActions.GetLevel("speedrun_preparation");
			// The roll is 1 to 100, so a score above 100 always succeeds.
			if (UnityEngine.Random.Range(1, 101) < num2)
			{
				Buffs.Add("speedrun_prepare_success", 3);
				if (UnityEngine.Random.Range(1, 11) < 7)
				{
					Buffs.Add("speedrun_prepare_success_check", 7);
					Buffs.Remove("speedrun_prepare_failure_check");
				}
				// Successes stack: two successful preparations scoring 60 and 70 bank 130 toward
				// the next speedrun.
				Globals.Set("speedrun_preparation", Globals.Get<float>("speedrun_preparation") + num2);
				return StreamerActionResult.Success;
			}
			if (UnityEngine.Random.Range(1, 11) < 7)
			{
				Buffs.Add("speedrun_prepare_failure_check", 7);
				Buffs.Remove("speedrun_prepare_success_check");
			}
			Buffs.Add("speedrun_prepare_failure", 3);
			return StreamerActionResult.Failure;
		}

		public override bool CheckConditions(int level)
		{
			return Genres.CurrentGenre == Genre.Horror || Genres.CurrentGenre == Genre.RPG || Genres.CurrentGenre == Genre.Adventure || Genres.CurrentGenre == Genre.Sandbox || Genres.CurrentGenre == Genre.Strategy || Genres.CurrentGenre == Genre.OldGames;
		}
	}
}
