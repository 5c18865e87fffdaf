/*
 * Acting action that adds a level-named buff on start. On completion it rolls against a score of
 * stats, skills, attention, action level and genre progress, then returns Success or Failure with
 * matching buffs.
 */
using System;
using StreamGame;
using Base = StreamGame.Base;
using StreamGame.Items;
using StreamGame.StreamerActions;
using UnityEngine;

namespace StreamerActionScripts
{
    public class StreamerActionScript_acting_look_stupid : StreamerActionScript
    {
        public override void OnStarted(int level)
        {
            Buffs.Add($"acting_look_stupid_{level}", 3);
        }

        public override StreamerActionResult OnComplete(int level)
        {
            // Attention term: (2*sqrt(Game) + 2*sqrt(Commentary) + sqrt(ReadChat) - 28.8) * 20.
            // With all three at 36 this gives (12 + 12 + 6 - 28.8) * 20 = 24.
            var att_game = ((Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(Base.AttentionSettingsType.Game)) * 2) + (Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(Base.AttentionSettingsType.Commentary)) * 2) + (Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(Base.AttentionSettingsType.ReadChat))) - 28.8) * 20;
            // Current genre star progress counts against this total, at 5 per unit.
            var failchance = (15 * Streamer.GetStatProgress(Base.Stat.Appearance)) + (15 * Streamer.GetStatProgress(Base.Stat.Emotionality)) + (15 * Streamer.GetStatProgress(Base.Stat.Voice)) + (20 * Streamer.GetSkillProgress(Base.Skill.Acting)) + (5 * Streamer.GetSkillProgress(Base.Skill.Preparation)) + att_game + ((StreamerActions.GetLevel("acting_look_stupid") * 2) - (5 * Streamer.GetSkillProgress(Base.Skill.StressResist))) - (5 * Genres.CurrentGenreStarProgress);
            // Integer Random.Range excludes its max, so the roll runs 1 to 103 and succeeds only
            // below failchance. A value over 103 always succeeds.
            if (UnityEngine.Random.Range(1, 104) < failchance)
            {
                // Both branches swap the check buffs on a 1 to 10 roll below 7, which is six
                // chances in ten.
                if (UnityEngine.Random.Range(1, 11) < 7)
                {
                    Buffs.Add("acting_look_stupid_success_check", 7);
                    Buffs.Remove("acting_look_stupid_fail_check");
                }
                Buffs.Add("acting_look_stupid_success", 3);
                return StreamerActionResult.Success;
            }
            else
            {
                if (UnityEngine.Random.Range(1, 11) < 7)
                {
                    Buffs.Add("acting_look_stupid_fail_check", 7);
                    Buffs.Remove("acting_look_stupid_success_check");
                }
                Buffs.Add("acting_look_stupid_fail", 3);
                return StreamerActionResult.Failure;
            }
        }

        public override bool CheckConditions(int level)
        {
            return true;
        }
    }
}
