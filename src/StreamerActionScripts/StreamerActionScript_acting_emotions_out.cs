/*
 * Acting action with two phases. Starting it adds a buff named after the level. Completing it may
 * advance a milestone event, then rolls against a score built from stats, skills, attention
 * settings and action level, returning Success or Failure and adding matching buffs.
 */
using System;
using StreamGame;
using Base = StreamGame.Base;
using StreamGame.Audio;
using StreamGame.Items;
using StreamGame.StreamerActions;
using UnityEngine;

namespace StreamerActionScripts
{
    public class StreamerActionScript_acting_emotions_out : StreamerActionScript
    {
        public override void OnStarted(int level)
        {
            Buffs.Add($"acting_buff_{level}", 3);
        }

        public override StreamerActionResult OnComplete(int level)
        {
            // Moves event_milestones_state from 2 to 3 only when event_milestones_action is
            // emotions_out. This runs before the roll, so it also happens on failure.
            if (Globals.Get<int>("event_milestones_state") == 2 && Globals.Get("event_milestones_action") == "emotions_out")
            {
                Globals.Set("event_milestones_state", 3);
            }
            // Attention term: sqrt(Commentary) + sqrt(ReadChat)/1.5 + sqrt(Game)/5, minus 11,
            // times 20. With all three at 49 this is (7 + 4.67 + 1.4 - 11) * 20, about 41.3; with
            // all at 0 it is -220.
            var att_game = ((Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(Base.AttentionSettingsType.Commentary)) + (Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(Base.AttentionSettingsType.ReadChat)) / 1.5f) + (Mathf.Sqrt(StreamSettings.GetAttentionSettingValue(Base.AttentionSettingsType.Game)) / 5)) - 11) * 20;
            var failchance = (15 * Streamer.GetStatProgress(Base.Stat.Appearance)) + (20 * Streamer.GetStatProgress(Base.Stat.Emotionality)) + (5 * Streamer.GetStatProgress(Base.Stat.Voice)) + (45 * Streamer.GetSkillProgress(Base.Skill.Acting)) + (10 * Streamer.GetSkillProgress(Base.Skill.Preparation)) + att_game + ((StreamerActions.GetLevel("acting_emotions_out") * 2) - (5 * Streamer.GetSkillProgress(Base.Skill.StressResist)));
            // Integer Random.Range excludes its max, so the roll is 1 to 98 and succeeds only
            // below failchance. A higher value makes success likelier: a failchance of 50 wins on
            // rolls 1 to 49.
            if (UnityEngine.Random.Range(1, 99) < failchance)
            {
                // Rolls 1 to 10. Below 7 (six chances in ten), the success check buff replaces the
                // fail one; the failure branch uses below 6 (five in ten).
                if (UnityEngine.Random.Range(1, 11) < 7)
                {
                    Buffs.Add("acting_emotions_out_success_check", 7);
                    Buffs.Remove("acting_emotions_out_fail_check");
                }
                Streamer.Rage -= 5;
                Buffs.Add("acting_success", 3);
                return StreamerActionResult.Success;
            }
            else
            {
                if (UnityEngine.Random.Range(1, 11) < 6)
                {
                    Buffs.Add("acting_emotions_out_fail_check", 7);
                    Buffs.Remove("acting_emotions_out_success_check");
                }
                Buffs.Add("acting_fail", 3);
                return StreamerActionResult.Failure;
            }
        }

        public override bool CheckConditions(int level)
        {
            return true;
        }
    }
}
