/*
 * Perk script whose only override is the availability check, which passes only at streamer level
 * 1.
 */
using StreamGame.Items;
using StreamGame.StreamerActions;
using StreamGame.Base;
using StreamGame.Util;
using StreamGame.Perks;

namespace PerkScripts {
    public class PerkScript_chorus : PerkScript
    {

        public PerkScript_chorus()
        {
        }
        public override bool CheckCondition()
        {
            // This is an equality test, not a minimum, so level 2 and above fail.
            if(Streamer.Level == 1)
            {
                return true;
            }
            return false;
        }

    }
}
