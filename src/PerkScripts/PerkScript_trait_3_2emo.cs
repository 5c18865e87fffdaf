/*
 * Perk available from level 3 while base Emotionality is at most 18; it defines no OnAdded effect.
 */
using StreamGame.Items;
using StreamGame.StreamerActions;
using StreamGame.Base;
using StreamGame.Util;
using StreamGame.Perks;

namespace PerkScripts {
    public class PerkScript_trait_3_2emo : PerkScript
    {

        public PerkScript_trait_3_2emo()
        {
        }
        public override bool CheckCondition()
        {
            // The negated comparison means a value of 18 passes and 19 fails.
            if(Streamer.Level > 2 && (!(Streamer.GetStat(Stat.Emotionality).Base > 18)))
            {
                return true;
            }
            return false;
        }

    }
}
