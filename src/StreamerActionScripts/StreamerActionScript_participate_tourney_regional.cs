/*
 * Runs a regional tournament as a cascade of placement rolls, from first place down to 33–64. The
 * score comes from attention, genre star progress, stats, skills and this action's level. Places
 * 1st through 7–8 add tourney_regional_points, pay cash and return Success, while lower places
 * only add buffs and return Failure. Entry needs local-tourney level 8, 20 local points, no
 * exhaust and a listed genre. The points earned here gate the world tournament, which asks for 40.
 */
using StreamGame.StreamerActions;

namespace StreamerActionScripts
{
	public class StreamerActionScript_participate_tourney_regional : StreamerActionScript
	{
		public override void OnStarted(int level)
		{
			// The start buff lasts 4, the same length as every placement buff below.
			Buffs.Add("participate_tournament_regional", 4);
		}

		public override StreamerActionResult OnComplete(int level)
		{
			// The Game attention counts in full, while the Commentary and ReadChat roots count one
			// fifth each. For example, all three at 64 gives 8+1.6+1.6-9.25 = 1.95, which adds 39
			// to the score after the *20 below.
			double num = UnityEngine.Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(StreamGame.Base.AttentionSettingsType.Game)) + UnityEngine.Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(StreamGame.Base.AttentionSettingsType.Commentary)) / 5f + UnityEngine.Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(StreamGame.Base.AttentionSettingsType.ReadChat)) / 5f - 9.25;
			// The action level is added unweighted, at 1 point per level.
			double num2 = 22.5 * (double)Genres.CurrentGenreStarProgress + 16 * (double)Streamer.GetStatProgress(StreamGame.Base.Stat.Reflexes) + 12 * (double)Streamer.GetStatProgress(StreamGame.Base.Stat.Intelligence) + 8 * (double)Streamer.GetStatProgress(StreamGame.Base.Stat.Luck) + 8 * (double)Streamer.GetSkillProgress(StreamGame.Base.Skill.StressResist) + 10 * (double)Streamer.GetSkillProgress(StreamGame.Base.Skill.Preparation) + num * 20 + StreamerActions.GetLevel("participate_tourney_regional");
			// The exhaust buff is set before any roll, so every finish, win or loss, blocks the
			// next tournament through CheckConditions.
			Buffs.Add("participate_tourney_exhaust", 14);
			// Each tier draws a fresh roll, and the first tier whose roll falls below the score
			// decides the place. Here the roll runs 70 to 102, so a score of 70 or less can never
			// take first, and a score above 102 always does.
			if (UnityEngine.Random.Range(70, 103) < num2)
			{
				Globals.Set("tourney_regional_points", Globals.Get<int>("tourney_regional_points") + 15);
				Buffs.Add("regional_tourney_1st", 4);
				// This flag is set only on a first-place finish.
				Globals.Set("tourney_regional_won", 1);
				// There is a 6 in 10 chance of the longer check buff; every tier uses the same
				// chance.
				if ((double)(UnityEngine.Random.Range(1, 11)) < 7)
				{
					Buffs.Add("regional_tourney_1st_check", 8);
				}
				Streamer.AddCash(300f);
				return StreamerActionResult.Success;
			}
			if (UnityEngine.Random.Range(70, 102) < num2)
			{
				Globals.Set("tourney_regional_points", Globals.Get<int>("tourney_regional_points") + 12);
				Buffs.Add("regional_tourney_2nd", 4);
				if ((double)(UnityEngine.Random.Range(1, 11)) < 7)
				{
					Buffs.Add("regional_tourney_2nd_check", 8);
				}
				Streamer.AddCash(150f);
				return StreamerActionResult.Success;
			}
			// Lower tiers start from lower floors. For example, a score of 68 has no chance at the
			// two 70-floor tiers, 3 in 36 at third and 8 in 41 at fourth.
			if (UnityEngine.Random.Range(65, 101) < num2)
			{
				Globals.Set("tourney_regional_points", Globals.Get<int>("tourney_regional_points") + 9);
				Buffs.Add("regional_tourney_3rd", 4);
				if ((double)(UnityEngine.Random.Range(1, 11)) < 7)
				{
					Buffs.Add("regional_tourney_3rd_check", 8);
				}
				Streamer.AddCash(100f);
				return StreamerActionResult.Success;
			}
			if (UnityEngine.Random.Range(60, 101) < num2)
			{
				Globals.Set("tourney_regional_points", Globals.Get<int>("tourney_regional_points") + 6);
				Buffs.Add("regional_tourney_4th", 4);
				if ((double)(UnityEngine.Random.Range(1, 11)) < 7)
				{
					Buffs.Add("regional_tourney_4th_check", 7);
				}
				Streamer.AddCash(75f);
				return StreamerActionResult.Success;
			}
			if (UnityEngine.Random.Range(55, 101) < num2)
			{
				Globals.Set("tourney_regional_points", Globals.Get<int>("tourney_regional_points") + 3);
				Buffs.Add("regional_tourney_5_6", 4);
				if ((double)(UnityEngine.Random.Range(1, 11)) < 7)
				{
					Buffs.Add("regional_tourney_5_6_check", 7);
				}
				Streamer.AddCash(50f);
				return StreamerActionResult.Success;
			}
			if (UnityEngine.Random.Range(50, 101) < num2)
			{
				Globals.Set("tourney_regional_points", Globals.Get<int>("tourney_regional_points") + 2);
				Buffs.Add("regional_tourney_7_8", 4);
				if ((double)(UnityEngine.Random.Range(1, 11)) < 7)
				{
					Buffs.Add("regional_tourney_7_8_check", 7);
				}
				Streamer.AddCash(25f);
				return StreamerActionResult.Success;
			}
			// From this tier down, places give no points and no cash and return Failure, though
			// each still adds its place buff.
			if (UnityEngine.Random.Range(40, 101) < num2)
			{
				Buffs.Add("regional_tourney_9_12", 4);
				if ((double)(UnityEngine.Random.Range(1, 11)) < 7)
				{
					Buffs.Add("regional_tourney_fail_check", 7);
				}
				return StreamerActionResult.Failure;
			}
			if (UnityEngine.Random.Range(35, 101) < num2)
			{
				Buffs.Add("regional_tourney_13_16", 4);
				if ((double)(UnityEngine.Random.Range(1, 11)) < 7)
				{
					Buffs.Add("regional_tourney_fail_check", 7);
				}
				return StreamerActionResult.Failure;
			}
			if (UnityEngine.Random.Range(25, 101) < num2)
			{
				Buffs.Add("regional_tourney_17_24", 4);
				if ((double)(UnityEngine.Random.Range(1, 11)) < 7)
				{
					Buffs.Add("regional_tourney_fail_check", 7);
				}
				return StreamerActionResult.Failure;
			}
			if (UnityEngine.Random.Range(20, 101) < num2)
			{
				Buffs.Add("regional_tourney_25_32", 4);
				if ((double)(UnityEngine.Random.Range(1, 11)) < 7)
				{
					Buffs.Add("regional_tourney_fail_check", 7);
				}
				return StreamerActionResult.Failure;
			}
			// This fallback is reached when every tier roll has failed. Any score of 20 or less
			// always lands here, because the last tier's roll starts at 20.
			Buffs.Add("regional_tourney_33_64", 4);
			if ((double)(UnityEngine.Random.Range(1, 11)) < 7)
			{
				Buffs.Add("regional_tourney_fail_check", 7);
			}
			return StreamerActionResult.Failure;
		}

		public override bool CheckConditions(int level)
		{
			// The genre check accepts only the genres named here.
			bool flag = Genres.CurrentGenre == StreamGame.Base.Genre.Strategy || Genres.CurrentGenre == StreamGame.Base.Genre.MMO || Genres.CurrentGenre == StreamGame.Base.Genre.MOBA || Genres.CurrentGenre == StreamGame.Base.Genre.Fighting || Genres.CurrentGenre == StreamGame.Base.Genre.TCG || Genres.CurrentGenre == StreamGame.Base.Genre.Survival || Genres.CurrentGenre == StreamGame.Base.Genre.Simulation || Genres.CurrentGenre == StreamGame.Base.Genre.Strategy;
			// Any exhaust duration of 0 or more blocks entry, whether it came from this tournament
			// or the world one, since both share the key.
			return Buffs.GetDuration("participate_tourney_exhaust") < 0 && StreamerActions.GetLevel("participate_tourney_local") >= 8 && flag && Globals.Get<int>("tourney_local_points") >= 20;
		}
	}
}
