/*
 * Viewer commentary action for eight listed genres that needs a microphone and a negative
 * voice_gone_debuff duration. Completion may first advance a milestone event aimed at this action,
 * then rolls a weighted chance. It adds a success or failure buff and, six times in ten, a check
 * buff that lasts 7 while removing the opposite check.
 */
using StreamGame.Items;
using StreamGame.StreamerActions;
using StreamGame.Base;
using StreamGame.Util;
using UnityEngine;
using System.Collections.Generic;

namespace StreamerActionScripts {
	public class StreamerActionScript_comment_viewers : StreamerActionScript
	{

        public StreamerActionScript_comment_viewers()
        {
        }
		public override void OnStarted(int level)
		{
			// Level 1, for example, adds comment_viewers_buff_1 for 3.
			Buffs.Add("comment_viewers_buff_"+level,3);
		}
        public override StreamerActionResult OnComplete(int level)
        {
			// When the milestone event is at state 2 and names this action, it moves to state 3
			// before the roll, so it advances whether the commentary then succeeds or fails.
			if(Globals.Get<int>("event_milestones_state") == 2 && Globals.Get("event_milestones_action") == "comment_viewers")
			{
				Globals.Set("event_milestones_state",3);
			}
			
			//VOICE/CHAT ATTENTION BUFFS
			float GameAttentionFactor = (Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(AttentionSettingsType.Commentary))+Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(AttentionSettingsType.Game))/1.5f+Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(AttentionSettingsType.ReadChat))/5f - 11)*20;

			// This uses the same attention factor as comment_replays but weights Emotionality
			// higher and Genre lower. The weights add to 80 if every progress were 1, and the roll
			// covers 1 to 90.
			float chance = 12f*Genres.CurrentGenreStarProgress+16f*Streamer.GetStatProgress(Stat.Voice)+12f*Streamer.GetStatProgress(Stat.Intelligence)+12f*Streamer.GetStatProgress(Stat.Emotionality)+4f*Streamer.GetStatProgress(Stat.Luck)+16f*Streamer.GetSkillProgress(Skill.Commentary)+4f*Streamer.GetSkillProgress(Skill.StressResist)+4f*Streamer.GetSkillProgress(Skill.Preparation)+GameAttentionFactor+StreamerActions.GetLevel("comment_viewers");
			if(Random.Range(1,91) < chance){
				Buffs.Add("comment_viewers_buff_success",3);
				// There is a 60% chance of a check buff, and the opposite check is removed.
				if(Random.Range(1,11) < 7){
					Buffs.Add("comment_viewers_success_check",7);
					Buffs.Remove("comment_viewers_failure_check");
				}
				return StreamerActionResult.Success;
			}
			else{
				Buffs.Add("comment_viewers_buff_failure",3);
				if(Random.Range(1,11) < 7){
					Buffs.Add("comment_viewers_failure_check",7);
					Buffs.Remove("comment_viewers_success_check");
				}
				return StreamerActionResult.Failure;
			}
        }
        public override bool CheckConditions(int level)
        {
			bool genreCheck = Genres.CurrentGenre == Genre.Action || Genres.CurrentGenre == Genre.Fighting || Genres.CurrentGenre == Genre.MMO || Genres.CurrentGenre == Genre.MOBA || Genres.CurrentGenre == Genre.TCG || Genres.CurrentGenre == Genre.Strategy || Genres.CurrentGenre == Genre.Survival || Genres.CurrentGenre == Genre.Simulation;
            // All three conditions must hold: the genre is in the list, GetDuration for
            // voice_gone_debuff is negative, and a microphone is equipped.
            return genreCheck && Buffs.GetDuration("voice_gone_debuff") < 0 && Inventory.GetItemInSlot(EquipmentSlotType.Microphone) != null;
        }

    }
}
