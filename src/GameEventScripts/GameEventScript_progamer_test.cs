/*
 * Builds three randomized scores for the step_2 text from the streamer's stat and skill progress.
 * The event becomes eligible from day 90.
 */
using System;
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;
using UnityEngine;

namespace GameEventScripts {
    public class GameEventScript_progamer_test : GameEventScript {
        public override bool CheckConditions() {
            return DayFromStart >= 90;
        }

        public override object[] GetFormatParams(string step) {
			if (step == "step_2") {
				// The weights of each score sum to 100 and differ only in their mix, while
				// Range(-5, 6) on ints adds noise of -5..5. For example, with every progress value
				// at 0.5, each score is 50 plus that noise.
				float s1 = 10 * Streamer.GetStatProgress(Stat.Luck) + 50 * Streamer.GetStatProgress(Stat.Reflexes) + 30 * Streamer.GetStatProgress(Stat.Intelligence) + 10 * Streamer.GetSkillProgress(Skill.StressResist) + UnityEngine.Random.Range(-5, 6);
				float s2 = 10 * Streamer.GetStatProgress(Stat.Luck) + 25 * Streamer.GetStatProgress(Stat.Reflexes) + 55 * Streamer.GetStatProgress(Stat.Intelligence) + 10 * Streamer.GetSkillProgress(Skill.StressResist) + UnityEngine.Random.Range(-5, 6);
				float s3 = 25 * Streamer.GetStatProgress(Stat.Luck) + 5 * Streamer.GetStatProgress(Stat.Reflexes) + 60 * Streamer.GetStatProgress(Stat.Intelligence) + 10 * Streamer.GetSkillProgress(Skill.StressResist) + UnityEngine.Random.Range(-5, 6);
				return new object[] { s1, s2, s3 };
			}
            return null;
        }

        public override void OnChoiceMade(string step, int choice) {
            if (step == "step_1" && choice == 0) {
            }
        }
    }
}
