/*
 * Perk available from level 6 while the base StressResist skill is at most 40; it defines no
 * OnAdded effect.
 */
using StreamGame.Items;
using StreamGame.StreamerActions;
using StreamGame.Base;
using StreamGame.Util;
using StreamGame.Perks;

namespace PerkScripts {
    public class PerkScript_trait_6_fenazipam : PerkScript
    {

        public PerkScript_trait_6_fenazipam()
        {
        }
        public override bool CheckCondition()
        {
            // The negated comparison means a value of 40 passes and 41 fails.
            if(Streamer.Level > 5 && (!(Streamer.GetSkill(Skill.StressResist).Base > 40)))
            {
                return true;
            }
            return false;
        }

    }
}
