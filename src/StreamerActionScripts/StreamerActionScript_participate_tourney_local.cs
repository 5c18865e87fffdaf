/*
 * Local tournament action for eight listed genres that is blocked while its exhaust buff is
 * active. Completion builds a chance from attention settings, genre and stat and skill progress,
 * and the action level. It then walks placement tiers from first place down, each with a fresh
 * roll. The first tier whose roll falls below the chance decides the points, cash, placement buff
 * and Success or Failure result.
 */
using StreamGame.Items;
using StreamGame.StreamerActions;
using StreamGame.Base;
using StreamGame.Util;
using UnityEngine;

namespace StreamerActionScripts {
	public class StreamerActionScript_participate_tourney_local : StreamerActionScript
	{

        public StreamerActionScript_participate_tourney_local()
        {
        }
		public override void OnStarted(int level)
		{
			Buffs.Add("participate_tournament_local",3);
		}
        public override StreamerActionResult OnComplete(int level)
        {										
			//GENERAL STREAM ATTENTION BUFFS
			double GameAttentionFactor = (Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(AttentionSettingsType.Game))+Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(AttentionSettingsType.Commentary))/5f+Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(AttentionSettingsType.ReadChat))/5f - 9.25) * 20;

			// With Game, Commentary and ReadChat values of 81, 25 and 25, the factor is
			// (9+1+1-9.25)*20 = 35. The weights add to 76.5 if every progress were 1, before the
			// factor and action level are added.
			double chance = 22.5*Genres.CurrentGenreStarProgress+16f*Streamer.GetStatProgress(Stat.Reflexes)+12f*Streamer.GetStatProgress(Stat.Intelligence)+8f*Streamer.GetStatProgress(Stat.Luck)+10f*Streamer.GetSkillProgress(Skill.StressResist)+8f*Streamer.GetSkillProgress(Skill.Preparation)+GameAttentionFactor+StreamerActions.GetLevel("participate_tourney_local");
			// The exhaust buff is added before any roll, so it applies on every outcome.
			// CheckConditions then refuses a new run until its duration drops below zero.
			Buffs.Add("participate_tourney_exhaust",7);
			// Random.Range(60,101) yields 60 to 100. With a chance of 70, first place wins on 60
			// to 69, which is 10 in 41. Any chance above 100 always takes first place.
			if(Random.Range(60,101) < chance){
				Globals.Set("tourney_local_points",Globals.Get<int>("tourney_local_points")+10);
				Buffs.Add("local_tourney_1st",3);
				// Only first place sets tourney_local_won, and the other tiers leave it unchanged.
				Globals.Set("tourney_local_won",1);
				if(Random.Range(1,11) < 7){
					Buffs.Add("local_tourney_1st_check",7);
				}
				Streamer.AddCash(50);
				return StreamerActionResult.Success;
			}
			// Each lower tier has a lower floor, so weaker chances can still reach it. A chance of
			// 58 can never win first place, but it wins second only on a roll of 57.
			if(Random.Range(57,101) < chance){
				Globals.Set("tourney_local_points",Globals.Get<int>("tourney_local_points")+8);
				Buffs.Add("local_tourney_2nd",3);
				if(Random.Range(1,11) < 7){
					Buffs.Add("local_tourney_2nd_check",7);
				}
				Streamer.AddCash(30);
				return StreamerActionResult.Success;
			}
			if(Random.Range(55,101) < chance){
				Globals.Set("tourney_local_points",Globals.Get<int>("tourney_local_points")+6);
				Buffs.Add("local_tourney_3rd",3);
				if(Random.Range(1,11) < 7){
					Buffs.Add("local_tourney_3rd_check",7);
				}
				Streamer.AddCash(20);
				return StreamerActionResult.Success;
			}
			if(Random.Range(45,101) < chance){
				Globals.Set("tourney_local_points",Globals.Get<int>("tourney_local_points")+4);
				Buffs.Add("local_tourney_4th",3);
				if(Random.Range(1,11) < 7){
					Buffs.Add("local_tourney_4th_check",7);
				}
				Streamer.AddCash(10);
				return StreamerActionResult.Success;
			}
			if(Random.Range(40,101) < chance){
				Globals.Set("tourney_local_points",Globals.Get<int>("tourney_local_points")+2);
				Buffs.Add("local_tourney_5_6",3);
				if(Random.Range(1,11) < 7){
					Buffs.Add("local_tourney_5_6_check",7);
				}
				Streamer.AddCash(5);
				return StreamerActionResult.Success;
			}
			// Seventh to eighth place is the last tier that returns Success; it gives 1 point and
			// no cash.
			if(Random.Range(35,101) < chance){
				Globals.Set("tourney_local_points",Globals.Get<int>("tourney_local_points")+1);
				Buffs.Add("local_tourney_7_8",3);
				if(Random.Range(1,11) < 7){
					Buffs.Add("local_tourney_7_8_check",7);
				}
				return StreamerActionResult.Success;
			}
			// From this tier down, outcomes return Failure with no points or cash, and all of them
			// share the local_tourney_fail_check key.
			if(Random.Range(30,101) < chance){
				Buffs.Add("local_tourney_9_12",3);
				if(Random.Range(1,11) < 7){
					Buffs.Add("local_tourney_fail_check",7);
				}
				return StreamerActionResult.Failure;
			}
			if(Random.Range(20,101) < chance){
				Buffs.Add("local_tourney_13_16",3);
				if(Random.Range(1,11) < 7){
					Buffs.Add("local_tourney_fail_check",7);
				}
				return StreamerActionResult.Failure;
			}
			if(Random.Range(10,101) < chance){
				Buffs.Add("local_tourney_17_24",3);
				if(Random.Range(1,11) < 7){
					Buffs.Add("local_tourney_fail_check",7);
				}
				return StreamerActionResult.Failure;
			}
			else{
				// This branch is reached when every tier's roll failed, which always happens for a
				// chance of 10 or less.
				Buffs.Add("local_tourney_25_32",3);
				if(Random.Range(1,11) < 7){
					Buffs.Add("local_tourney_fail_check",7);
				}
				return StreamerActionResult.Failure;
			}
        }
        public override bool CheckConditions(int level)
        {
			bool genreCheck = Genres.CurrentGenre == Genre.Action || Genres.CurrentGenre == Genre.Fighting || Genres.CurrentGenre == Genre.MMO || Genres.CurrentGenre == Genre.MOBA || Genres.CurrentGenre == Genre.TCG || Genres.CurrentGenre == Genre.Strategy || Genres.CurrentGenre == Genre.Survival || Genres.CurrentGenre == Genre.Simulation;
			
            // The genre list matches the commentary actions, but this action needs no microphone
            // or voice check.
            return Buffs.GetDuration("participate_tourney_exhaust") < 0 && genreCheck;
        }

    }
}
