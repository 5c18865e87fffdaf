/*
 * Scores a speedrun from attention, genre star progress, Reflexes, Luck, StressResist, the action
 * level and the stored speedrun_preparation bonus, then walks a cascade of result tiers from world
 * record down to failure. Every outcome, including failure, resets speedrun_preparation to 0, so a
 * banked bonus is spent on a single run. Only the listed genres allow it, and the preparation
 * action uses the same list.
 */
using StreamGame.Base;
using StreamGame.StreamerActions;
using System;

namespace StreamerActionScripts
{
	public class StreamerActionScript_speedrun : StreamerActionScript
	{
		public override void OnStarted(int level)
		{
			Buffs.Add("speedrun_buff_" + level, 3);
		}

		public override StreamerActionResult OnComplete(int level)
		{
			// Commentary's root is divided by 1.5 and ReadChat's by 5. For example, Game 100,
			// Commentary 36 and ReadChat 25 give 10+4+1-11 = 4, so the term is 80.
			float num = (UnityEngine.Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(AttentionSettingsType.Game)) + UnityEngine.Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(AttentionSettingsType.Commentary)) / 1.5f + UnityEngine.Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(AttentionSettingsType.ReadChat)) / 5f - 11) * 20;
			// Preparation is added unweighted and each level adds 3. Tier floors run from 400 down
			// to 25, so upper tiers need a large total.
			float num2 = 30 * Genres.CurrentGenreStarProgress + 30 * Streamer.GetStatProgress(Stat.Reflexes) + 10 * Streamer.GetStatProgress(Stat.Luck) + 15 * Streamer.GetSkillProgress(Skill.StressResist) + Globals.Get<float>("speedrun_preparation") + num + 3 * (float)StreamerActions.GetLevel("speedrun");
			// The roll is 400 to 799, so a score of 400 or less never sets a record, and a score
			// above 799 always does.
			if (UnityEngine.Random.Range(400, 800) < num2)
			{
				Buffs.Add("speedrun_record_world", 5);
				// Only this tier sets the world-record global.
				Globals.Set("speedrun_record_world", 1);
				if (UnityEngine.Random.Range(1, 11) < 7)
				{
					Buffs.Add("speedrun_record_world_check", 7);
				}
				Globals.Set("speedrun_preparation", 0f);
				return StreamerActionResult.Success;
			}
			if (UnityEngine.Random.Range(300, 600) < num2)
			{
				Buffs.Add("speedrun_record_world_top3", 4);
				if (UnityEngine.Random.Range(1, 11) < 7)
				{
					Buffs.Add("speedrun_record_world_top3_check", 7);
				}
				Globals.Set("speedrun_preparation", 0f);
				return StreamerActionResult.Success;
			}
			// Each tier rolls again; for example, a score of 300 has no chance at the first two
			// tiers and 50 in 250 here.
			if (UnityEngine.Random.Range(250, 500) < num2)
			{
				Buffs.Add("speedrun_record_world_top8", 4);
				if (UnityEngine.Random.Range(1, 11) < 7)
				{
					Buffs.Add("speedrun_record_world_top8_check", 7);
				}
				Globals.Set("speedrun_preparation", 0f);
				return StreamerActionResult.Success;
			}
			if (UnityEngine.Random.Range(200, 400) < num2)
			{
				if (UnityEngine.Random.Range(1, 11) < 7)
				{
					Buffs.Add("speedrun_record_world_top16_check", 7);
				}
				Buffs.Add("speedrun_record_world_top16", 4);
				Globals.Set("speedrun_preparation", 0f);
				return StreamerActionResult.Success;
			}
			if (UnityEngine.Random.Range(100, 300) < num2)
			{
				if (UnityEngine.Random.Range(1, 11) < 7)
				{
					Buffs.Add("speedrun_record_world_top50_check", 7);
				}
				Buffs.Add("speedrun_record_world_top50", 4);
				Globals.Set("speedrun_preparation", 0f);
				return StreamerActionResult.Success;
			}
			// This second tier with a floor of 100 rolls only 100 to 199. A score of 150 has 50 in
			// 200 at the top-50 tier, then 50 in 100 here.
			if (UnityEngine.Random.Range(100, 200) < num2)
			{
				if (UnityEngine.Random.Range(1, 11) < 7)
				{
					Buffs.Add("speedrun_record_goodtime_check", 7);
				}
				Buffs.Add("speedrun_record_goodtime", 4);
				Globals.Set("speedrun_preparation", 0f);
				return StreamerActionResult.Success;
			}
			if (UnityEngine.Random.Range(50, 100) < num2)
			{
				if (UnityEngine.Random.Range(1, 11) < 7)
				{
					Buffs.Add("speedrun_record_normaltime_check", 7);
				}
				Buffs.Add("speedrun_record_normaltime", 3);
				Globals.Set("speedrun_preparation", 0f);
				return StreamerActionResult.Success;
			}
			// This last success tier rolls 25 to 69, so a score of 25 or less always falls through
			// to failure.
			if (UnityEngine.Random.Range(25, 70) < num2)
			{
				if (UnityEngine.Random.Range(1, 11) < 7)
				{
					Buffs.Add("speedrun_record_completed_check", 7);
				}
				Buffs.Add("speedrun_record_completed", 3);
				Globals.Set("speedrun_preparation", 0f);
				return StreamerActionResult.Success;
			}
			if (UnityEngine.Random.Range(1, 11) < 7)
			{
				Buffs.Add("speedrun_record_fail_check", 7);
			}
			Buffs.Add("speedrun_record_fail", 3);
			// Failure also consumes the banked preparation.
			Globals.Set("speedrun_preparation", 0f);
			return StreamerActionResult.Failure;
		}

		public override bool CheckConditions(int level)
		{
			return Genres.CurrentGenre == Genre.Horror || Genres.CurrentGenre == Genre.RPG || Genres.CurrentGenre == Genre.Adventure || Genres.CurrentGenre == Genre.Sandbox || Genres.CurrentGenre == Genre.Strategy || Genres.CurrentGenre == Genre.OldGames;
		}
	}
}
