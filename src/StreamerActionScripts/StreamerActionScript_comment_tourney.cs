/*
 * Tournament commentary action that unlocks once comment_replays and comment_viewers both reach
 * level 8 and the comments_replays_tournaments global equals 1. It also needs a listed genre, a
 * microphone and a negative voice_gone_debuff duration. Completion rolls against a weighted chance
 * and adds a success or failure buff; six times in ten it also adds a matching check buff that
 * lasts 7 and removes the opposite one.
 */
using StreamGame.Items;
using StreamGame.StreamerActions;
using StreamGame.Base;
using StreamGame.Util;
using UnityEngine;
using System.Collections.Generic;

namespace StreamerActionScripts {
	public class StreamerActionScript_comment_tourney : StreamerActionScript
	{

        public StreamerActionScript_comment_tourney()
        {
        }
		public override void OnStarted(int level)
		{
			// The buff key carries the level, so level 3 adds comment_tourney_buff_3 for 4.
			Buffs.Add("comment_tourney_buff_"+level,4);
		}
        public override StreamerActionResult OnComplete(int level)
        {				
			//VOICE/CHAT ATTENTION BUFFS
			float GameAttentionFactor = (Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(AttentionSettingsType.Commentary))+Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(AttentionSettingsType.Game))/1.5f+Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(AttentionSettingsType.ReadChat))/5f - 11)*20;

			// The weights add to 105 if every progress were 1, and the roll covers 1 to 110, so
			// this uses a wider scale than the other commentary actions. With attention values of
			// 64, 36 and 25 the factor is 40; any chance above 110 always succeeds.
			float chance = 20f*Genres.CurrentGenreStarProgress+20f*Streamer.GetStatProgress(Stat.Voice)+15f*Streamer.GetStatProgress(Stat.Intelligence)+10f*Streamer.GetStatProgress(Stat.Emotionality)+5f*Streamer.GetStatProgress(Stat.Luck)+20f*Streamer.GetSkillProgress(Skill.Commentary)+10f*Streamer.GetSkillProgress(Skill.Preparation)+5f*Streamer.GetSkillProgress(Skill.StressResist)+GameAttentionFactor+StreamerActions.GetLevel("comment_tourney");
			if(Random.Range(1,111) < chance){
				Buffs.Add("comment_tourney_buff_success",3);
				// This gives a 60% chance, because 1 to 6 out of 1 to 10 passes. The opposite
				// check is removed so the two checks do not both come from this path.
				if(Random.Range(1,11) < 7){
					Buffs.Add("comment_tourney_success_check",7);
					Buffs.Remove("comment_tourney_failure_check");
				}
				return StreamerActionResult.Success;
			}
			else
			{
				Buffs.Add("comment_tourney_buff_failure",3);
				if(Random.Range(1,11) < 7){
					Buffs.Add("comment_tourney_failure_check",7);
					Buffs.Remove("comment_tourney_success_check");
				}
				return StreamerActionResult.Failure;
			}
        }
        public override bool CheckConditions(int level)
        {
			bool genreCheck = Genres.CurrentGenre == Genre.Action || Genres.CurrentGenre == Genre.Fighting || Genres.CurrentGenre == Genre.MMO || Genres.CurrentGenre == Genre.MOBA || Genres.CurrentGenre == Genre.TCG || Genres.CurrentGenre == Genre.Strategy || Genres.CurrentGenre == Genre.Survival || Genres.CurrentGenre == Genre.Simulation;
            // The level prerequisites are read through StreamerActions.GetLevel, so raising either
            // of the other two actions below 8 locks this one again.
            return StreamerActions.GetLevel("comment_replays") >= 8 && StreamerActions.GetLevel("comment_viewers") >= 8 && Globals.Get<int>("comments_replays_tournaments") == 1 && genreCheck && Buffs.GetDuration("voice_gone_debuff") < 0 && Inventory.GetItemInSlot(EquipmentSlotType.Microphone) != null;
        }

    }
}
