/*
 * Perk available from level 9 that, when added, removes a fixed list of buff keys and sets four
 * global counters to 0.
 */
using StreamGame.Items;
using StreamGame.StreamerActions;
using StreamGame.Base;
using StreamGame.Util;
using StreamGame.Perks;

namespace PerkScripts {
    public class PerkScript_trait_9_restoration : PerkScript
    {

        public PerkScript_trait_9_restoration()
        {
        }
        public override bool CheckCondition()
        {
            // This is the only gate: the level must be strictly above 8, so level 9 onward.
            if(Streamer.Level > 8)
            {
                return true;
            }
            return false;
        }
        public override void OnAdded()
        {
			// The Remove calls do not depend on one another, so their order has no effect in the
			// shown code.
			Buffs.Remove("genyantritis_1");
			Buffs.Remove("genyantritis_2");

			Buffs.Remove("pneumonia_1");
			Buffs.Remove("pneumonia_2");

			Buffs.Remove("worm_phase_1_launcherdebuff");
			Buffs.Remove("worm_phase_debuff_2");

			Buffs.Remove("worm_c_mutation_debuff");
			Buffs.Remove("worm_c_mutation_debuff_2");

			Buffs.Remove("worm_n_mutation_debuff");
			Buffs.Remove("worm_n_mutation_debuff_2");

			Buffs.Remove("flu_complications_debuff_1");
			Buffs.Remove("flu_complications_debuff_2");
			Buffs.Remove("flu_complications_debuff_3");
			Buffs.Remove("flu_complications_debuff_4");

			Buffs.Remove("cold_complications_debuff_1");
			Buffs.Remove("cold_complications_debuff_2");
			Buffs.Remove("cold_complications_debuff_3");
			Buffs.Remove("cold_complications_debuff_4");

			Buffs.Remove("flu_debuff");
			Buffs.Remove("cold_debuff");
			Buffs.Remove("voice_gone_debuff");

			Buffs.Remove("worm_n_mutation_debuff_2");
			Buffs.Remove("f2p_addict");
			Buffs.Remove("snipers_paranoia");

			Buffs.Remove("neighbour_some_noise");
			Buffs.Remove("neighbour_no_noise");

			// These globals are set to 0 rather than unset, so later Globals.Get<int> reads of
			// these keys see 0 alongside the removed buffs.
			Globals.Set("cold_complications",0);
			Globals.Set("flu_complications",0);
			Globals.Set("worm_phase",0);
			Globals.Set("worm_frozen",0);

		}

    }
}
