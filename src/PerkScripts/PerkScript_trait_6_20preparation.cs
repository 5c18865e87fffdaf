/*
 * Perk available from level 6 while the base Preparation skill is at most 80; it defines no
 * OnAdded effect.
 */
using StreamGame.Items;
using StreamGame.StreamerActions;
using StreamGame.Base;
using StreamGame.Util;
using StreamGame.Perks;

namespace PerkScripts {
    public class PerkScript_trait_6_20preparation : PerkScript
    {

        public PerkScript_trait_6_20preparation()
        {
        }
        public override bool CheckCondition()
        {
            // The negated comparison means a value of 80 passes and 81 fails.
            if(Streamer.Level > 5 && (!(Streamer.GetSkill(Skill.Preparation).Base > 80)))
            {
                return true;
            }
            return false;
        }

    }
}
