/*
 * Runs a world tournament with the same cascade as the regional one, but with higher roll floors,
 * more points, larger cash prizes and longer buffs. Places down to 9–12 return Success with cash,
 * and 13–16 still earns 2 points but returns Failure. Entry needs regional level 8 and 40 regional
 * points, and the exhaust it sets also blocks regional entry.
 */
using StreamGame.StreamerActions;

namespace StreamerActionScripts
{
	public class StreamerActionScript_participate_tourney_world : StreamerActionScript
	{
		public override void OnStarted(int level)
		{
			Buffs.Add("participate_tournament_world", 5);
		}

		public override StreamerActionResult OnComplete(int level)
		{
			// The attention formula matches the regional one: for example, all three settings at
			// 64 gives 1.95, which becomes 39 after the *20 below.
			double num = UnityEngine.Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(StreamGame.Base.AttentionSettingsType.Game)) + UnityEngine.Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(StreamGame.Base.AttentionSettingsType.Commentary)) / 5f + UnityEngine.Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(StreamGame.Base.AttentionSettingsType.ReadChat)) / 5f - 9.25;
			double num2 = 22.5 * (double)Genres.CurrentGenreStarProgress + 16 * (double)Streamer.GetStatProgress(StreamGame.Base.Stat.Reflexes) + 12 * (double)Streamer.GetStatProgress(StreamGame.Base.Stat.Intelligence) + 8 * (double)Streamer.GetStatProgress(StreamGame.Base.Stat.Luck) + 8 * (double)Streamer.GetSkillProgress(StreamGame.Base.Skill.StressResist) + 10 * (double)Streamer.GetSkillProgress(StreamGame.Base.Skill.Preparation) + num * 20 + StreamerActions.GetLevel("participate_tourney_world");
			// The exhaust lasts 21, against the regional 14. It is set before any roll, so losses
			// also exhaust.
			Buffs.Add("participate_tourney_exhaust", 21);
			// The roll runs 90 to 102, so first place needs a score above 90, and a score above
			// 102 always wins.
			if (UnityEngine.Random.Range(90, 103) < num2)
			{
				Globals.Set("tourney_world_points", Globals.Get<int>("tourney_world_points") + 25);
				Buffs.Add("world_tourney_1st", 5);
				// This flag is set only on a first-place finish.
				Globals.Set("tourney_world_won", 1);
				// The chance of a check buff is 7 in 10 for tiers down to 13–16; the tiers from
				// 17–24 down use 6 in 10.
				if ((double)(UnityEngine.Random.Range(1, 11)) < 8)
				{
					Buffs.Add("world_tourney_1st_check", 8);
				}
				Streamer.AddCash(5000f);
				return StreamerActionResult.Success;
			}
			if (UnityEngine.Random.Range(85, 102) < num2)
			{
				Globals.Set("tourney_world_points", Globals.Get<int>("tourney_world_points") + 20);
				Buffs.Add("world_tourney_2nd", 5);
				if ((double)(UnityEngine.Random.Range(1, 11)) < 8)
				{
					Buffs.Add("world_tourney_2nd_check", 8);
				}
				Streamer.AddCash(2500f);
				return StreamerActionResult.Success;
			}
			if (UnityEngine.Random.Range(80, 102) < num2)
			{
				Globals.Set("tourney_world_points", Globals.Get<int>("tourney_world_points") + 15);
				Buffs.Add("world_tourney_3rd", 5);
				if ((double)(UnityEngine.Random.Range(1, 11)) < 8)
				{
					Buffs.Add("world_tourney_3rd_check", 8);
				}
				Streamer.AddCash(1000f);
				return StreamerActionResult.Success;
			}
			if (UnityEngine.Random.Range(75, 102) < num2)
			{
				Globals.Set("tourney_world_points", Globals.Get<int>("tourney_world_points") + 12);
				Buffs.Add("world_tourney_4th", 5);
				if ((double)(UnityEngine.Random.Range(1, 11)) < 8)
				{
					Buffs.Add("world_tourney_4th_check", 8);
				}
				Streamer.AddCash(750f);
				return StreamerActionResult.Success;
			}
			if (UnityEngine.Random.Range(70, 102) < num2)
			{
				Globals.Set("tourney_world_points", Globals.Get<int>("tourney_world_points") + 9);
				Buffs.Add("world_tourney_5_6", 5);
				if ((double)(UnityEngine.Random.Range(1, 11)) < 8)
				{
					Buffs.Add("world_tourney_5_6_check", 7);
				}
				Streamer.AddCash(500f);
				return StreamerActionResult.Success;
			}
			if (UnityEngine.Random.Range(65, 102) < num2)
			{
				Globals.Set("tourney_world_points", Globals.Get<int>("tourney_world_points") + 6);
				Buffs.Add("world_tourney_7_8", 5);
				if ((double)(UnityEngine.Random.Range(1, 11)) < 8)
				{
					Buffs.Add("world_tourney_7_8_check", 7);
				}
				Streamer.AddCash(250f);
				return StreamerActionResult.Success;
			}
			// 9–12 is the lowest place that still pays cash and returns Success.
			if (UnityEngine.Random.Range(60, 102) < num2)
			{
				Globals.Set("tourney_world_points", Globals.Get<int>("tourney_world_points") + 3);
				Buffs.Add("world_tourney_9_12", 5);
				if ((double)(UnityEngine.Random.Range(1, 11)) < 8)
				{
					Buffs.Add("world_tourney_9_12_check", 7);
				}
				Streamer.AddCash(100f);
				return StreamerActionResult.Success;
			}
			// This tier adds 2 points toward tourney_world_points yet returns Failure and pays
			// nothing.
			if (UnityEngine.Random.Range(55, 102) < num2)
			{
				Globals.Set("tourney_world_points", Globals.Get<int>("tourney_world_points") + 2);
				Buffs.Add("world_tourney_13_16", 5);
				if ((double)(UnityEngine.Random.Range(1, 11)) < 8)
				{
					Buffs.Add("world_tourney_fail_check", 7);
				}
				return StreamerActionResult.Failure;
			}
			if (UnityEngine.Random.Range(50, 102) < num2)
			{
				Buffs.Add("world_tourney_17_24", 5);
				if ((double)(UnityEngine.Random.Range(1, 11)) < 7)
				{
					Buffs.Add("world_tourney_fail_check", 7);
				}
				return StreamerActionResult.Failure;
			}
			if (UnityEngine.Random.Range(45, 102) < num2)
			{
				Buffs.Add("world_tourney_25_32", 5);
				if ((double)(UnityEngine.Random.Range(1, 11)) < 7)
				{
					Buffs.Add("world_tourney_fail_check", 7);
				}
				return StreamerActionResult.Failure;
			}
			// This fallback is reached when all ten tier rolls have failed. Any score of 45 or
			// less always lands here.
			Buffs.Add("world_tourney_33_64", 5);
			if ((double)(UnityEngine.Random.Range(1, 11)) < 7)
			{
				Buffs.Add("world_tourney_fail_check", 7);
			}
			return StreamerActionResult.Failure;
		}

		public override bool CheckConditions(int level)
		{
			bool flag = Genres.CurrentGenre == StreamGame.Base.Genre.Strategy || Genres.CurrentGenre == StreamGame.Base.Genre.MMO || Genres.CurrentGenre == StreamGame.Base.Genre.MOBA || Genres.CurrentGenre == StreamGame.Base.Genre.Fighting || Genres.CurrentGenre == StreamGame.Base.Genre.TCG || Genres.CurrentGenre == StreamGame.Base.Genre.Survival || Genres.CurrentGenre == StreamGame.Base.Genre.Simulation || Genres.CurrentGenre == StreamGame.Base.Genre.Strategy;
			// The regional level and regional points needed here are built up only by the regional
			// action.
			return Buffs.GetDuration("participate_tourney_exhaust") < 0 && StreamerActions.GetLevel("participate_tourney_regional") >= 8 && flag && Globals.Get<int>("tourney_regional_points") >= 40;
		}
	}
}
