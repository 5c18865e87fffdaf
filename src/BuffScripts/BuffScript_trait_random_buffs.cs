// ReSharper disable once CheckNamespace
using StreamGame.Buffs;
namespace BuffScripts {
    public class BuffScript_trait_random_buffs : BuffScript {
        public BuffScript_trait_random_buffs() { }
        public override void OnNextDay() {
            // The integer range 1 to 99 passes "> 94" only for 95 to 99, which is 5 chances in 99
            // per day.
            int i = UnityEngine.Random.Range(1, 100);
            if (i > 94) {
                // The range gives 1 to 10, so exactly one branch runs; odd-looking durations are
                // fixed per buff, 3 or 5 days.
                int c = UnityEngine.Random.Range(1, 11);
                if (c == 1) { Buffs.Add("trait_random_buffs_1", 3); }
                if (c == 2) { Buffs.Add("trait_random_buffs_2", 3); }
                if (c == 3) { Buffs.Add("trait_random_buffs_3", 5); }
                if (c == 4) { Buffs.Add("trait_random_buffs_4", 5); }
                if (c == 5) { Buffs.Add("trait_random_buffs_5", 3); }
                if (c == 6) { Buffs.Add("trait_random_buffs_6", 5); }
                if (c == 7) { Buffs.Add("trait_random_buffs_7", 3); }
                if (c == 8) { Buffs.Add("trait_random_buffs_8", 3); }
                if (c == 9) { Buffs.Add("trait_random_buffs_9", 5); }
                if (c == 10) { Buffs.Add("trait_random_buffs_10", 5); }
            }
        }
    }
}
