/*
 * Commentary action for eight listed genres that needs an equipped microphone and a negative
 * voice_gone_debuff duration. Starting it adds a buff named after the level. Completing it rolls
 * against a chance built from attention settings, genre and stat and skill progress, and the
 * action level. The result adds a success or failure buff and, six times in ten, a check buff that
 * lasts 7 while removing the opposite check.
 */
using StreamGame.Items;
using StreamGame.StreamerActions;
using StreamGame.Base;
using StreamGame.Util;
using UnityEngine;
using System.Collections.Generic;

namespace StreamerActionScripts {
	public class StreamerActionScript_comment_replays : StreamerActionScript
	{

        public StreamerActionScript_comment_replays()
        {
        }
		public override void OnStarted(int level)
		{
			// Level 2, for example, adds comment_replays_buff_2 for 3.
			Buffs.Add("comment_replays_buff_"+level,3);
		}
        public override StreamerActionResult OnComplete(int level)
        {				
			//VOICE/CHAT ATTENTION BUFFS
			float GameAttentionFactor = (Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(AttentionSettingsType.Commentary))+Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(AttentionSettingsType.Game))/1.5f+Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(AttentionSettingsType.ReadChat))/5f - 11)*20;

			// With attention values of 64, 36 and 25, the factor is (8+4+1-11)*20 = 40. The
			// weights add to 80 if every progress were 1, before the factor and action level are
			// added. Random.Range(1,91) rolls 1 to 90, so any chance above 90 always succeeds and
			// a chance of 1 or less never does.
			float chance = 16f*Genres.CurrentGenreStarProgress+16f*Streamer.GetStatProgress(Stat.Voice)+12f*Streamer.GetStatProgress(Stat.Intelligence)+8f*Streamer.GetStatProgress(Stat.Emotionality)+4f*Streamer.GetStatProgress(Stat.Luck)+16f*Streamer.GetSkillProgress(Skill.Commentary)+8f*Streamer.GetSkillProgress(Skill.Preparation)+GameAttentionFactor+StreamerActions.GetLevel("comment_replays");
			if(Random.Range(1,91) < chance){
				Buffs.Add("comment_replays_buff_success",3);
				// Random.Range(1,11) yields 1 to 10, so values below 7 give a 60% chance. Removing
				// the opposite check means this path leaves only the latest outcome's check.
				if(Random.Range(1,11) < 7){
					Buffs.Add("comment_replay_success_check",7);
					Buffs.Remove("comment_replay_failure_check");
				}
				return StreamerActionResult.Success;
			}
			else
			{
				Buffs.Add("comment_replays_buff_failure",3);
				if(Random.Range(1,11) < 7){
					Buffs.Add("comment_replay_failure_check",7);
					Buffs.Remove("comment_replay_success_check");
				}
				return StreamerActionResult.Failure;
			}
        }
        public override bool CheckConditions(int level)
        {
			bool genreCheck = Genres.CurrentGenre == Genre.Action || Genres.CurrentGenre == Genre.Fighting || Genres.CurrentGenre == Genre.MMO || Genres.CurrentGenre == Genre.MOBA || Genres.CurrentGenre == Genre.TCG || Genres.CurrentGenre == Genre.Strategy || Genres.CurrentGenre == Genre.Survival || Genres.CurrentGenre == Genre.Simulation;
            // All three conditions must hold: the genre is in the list, GetDuration for
            // voice_gone_debuff is negative, and the microphone slot is not empty.
            return genreCheck && Buffs.GetDuration("voice_gone_debuff") < 0 && Inventory.GetItemInSlot(EquipmentSlotType.Microphone) != null;
        }

    }
}
