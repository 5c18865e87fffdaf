/*
 * Three buffs tied to free-to-play events: the promise buff may be broken on each day by a random
 * roll weighted by stress resistance, and the addict and before-training buffs take small random
 * amounts of cash every day.
 */
using StreamGame.Base;
using StreamGame.Buffs;
using UnityEngine;
// ReSharper disable once CheckNamespace
namespace BuffScripts {
    public class BuffScript_f2p_promise : BuffScript {
        public override void OnNextDay() {
            // The integer roll is 0 to 99 and breaks the promise when it is above 20 times the
            // skill progress plus 80; at progress 0.5 the bar is 90, so rolls 91 to 99 break it.
            if (Random.Range(0, 100) > 20f * Streamer.GetSkillProgress(Skill.StressResist) + 80f) {
                // Records the day the promise broke as 7 minus the remaining duration; for
                // example, 4 days left gives day 3.
                Globals.Set("event_f2p_promise_day", 7 - Buffs.GetDuration("f2p_promise"));
                Globals.Set("event_f2p", "promise_broken");
            }
        }

        public override void OnRemoved() {
            // Only a promise still in the "promise" state becomes kept, so a broken promise stays
            // broken.
            if (Globals.Get("event_f2p") == "promise") {
                Globals.Set("event_f2p", "promise_kept");
            }
        }
    }
	public class BuffScript_f2p_addict : BuffScript {
		public BuffScript_f2p_addict() {	
		}
		public override void OnNextDay() {
			// The integer range 0 to 9 plus 1 takes between 1 and 10 cash.
			Streamer.Cash -= Random.Range(0,10)+1;
		}
	}
    public class BuffScript_f2p_before_training : BuffScript {
        public override void OnNextDay() {
            // Rolls 21 to 99 pass, so cash is taken on about 79 days in 100.
            if (Random.Range(0, 100) > 20) {
                Streamer.Cash -= Random.Range(0, 10) + 1;
            }
        }
    }
}
