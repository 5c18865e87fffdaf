/*
 * Research action that can be used while Channel.PsychotypeDiscovery is below 4. Completing it
 * rolls against a weighted stat and skill score, and on success raises PsychotypeDiscovery by 1
 * and adds a success buff.
 */
using System;
using StreamGame;
using Base = StreamGame.Base;
using StreamGame.StreamerActions;
using UnityEngine;

namespace StreamerActionScripts
{
    public class StreamerActionScript_research_genres : StreamerActionScript
    {
        public override void OnStarted(int level)
        { }

        public override StreamerActionResult OnComplete(int level)
        {
            var successchance = (25 * Streamer.GetStatProgress(Base.Stat.Intelligence)) + (5 * Streamer.GetStatProgress(Base.Stat.Luck)) + (20 * Streamer.GetSkillProgress(Base.Skill.Technology)) + (5 * Streamer.GetSkillProgress(Base.Skill.Preparation)) + (3 * StreamerActions.GetLevel("research_genres"));
            // Integer Random.Range excludes its max, so the roll is 1 to 70. A successchance of 35
            // wins on rolls 1 to 34, and anything above 70 always wins.
            if (UnityEngine.Random.Range(1, 71) < successchance)
            {
                Buffs.Add("research_genres_success", 3);
                Channel.PsychotypeDiscovery += 1;
                return StreamerActionResult.Success;
            }
            else
            {
                Buffs.Add("research_genres_fail", 3);
                return StreamerActionResult.Failure;
            }
        }

        public override bool CheckConditions(int level)
        {
            return Channel.PsychotypeDiscovery < 4;
        }
    }
}
