/*
 * Perk available from level 3 when base Intelligence is at least 12; adding it raises the
 * channel's base attention conversion maximum.
 */
using StreamGame.Items;
using StreamGame.StreamerActions;
using StreamGame.Base;
using StreamGame.Util;
using StreamGame.Perks;

namespace PerkScripts {
    public class PerkScript_trait_3_concentrate : PerkScript
    {

        public PerkScript_trait_3_concentrate()
        {
        }
        public override bool CheckCondition()
        {
            // "Not below 12" means a value of 12 passes and 11 fails.
            if(Streamer.Level > 2 && (!(Streamer.GetStat(Stat.Intelligence).Base < 12)))
            {
                return true;
            }
            return false;
        }
        public override void OnAdded()
        {
            // The increase is relative, so a base of 1.0 becomes 1.25.
            Channel.AttentionConversionMax.Base = Channel.AttentionConversionMax.Base+0.25f;
        }

    }
}
