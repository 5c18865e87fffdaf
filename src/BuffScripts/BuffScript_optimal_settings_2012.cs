/*
 * Keeps one stream_settings_tech_optimal_N buff in step with the current stream_base technology
 * level: it adds that buff when this one is added, rebuilds it every day and clears it when this
 * one is removed.
 */
using StreamGame.Buffs;
// ReSharper disable once CheckNamespace
namespace BuffScripts {
    public class BuffScript_optimal_settings_2012 : BuffScript {
        public BuffScript_optimal_settings_2012() { }
        public override void OnNextDay() {
            // Removing before adding lets a level that changed since yesterday replace the old
            // numbered buff instead of stacking with it.
            RemoveBuffs();
            AddBuff();
        }
        public override void OnAdded() {
            AddBuff();
        }

        public override void OnRemoved() {
            RemoveBuffs();
        }
        private void AddBuff() {
            // Level 0 adds nothing; level 2, for example, adds stream_settings_tech_optimal_2.
            if (Technologies.GetLevel("stream_base") > 0) {
                Buffs.Add("stream_settings_tech_optimal_" + Technologies.GetLevel("stream_base"), 0);
            }
        }

        private void RemoveBuffs() {
            Buffs.Remove("stream_settings_tech_optimal_1");
            Buffs.Remove("stream_settings_tech_optimal_2");
            Buffs.Remove("stream_settings_tech_optimal_3");
        }
    }
}
