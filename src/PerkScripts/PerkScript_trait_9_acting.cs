using StreamGame.Items;
using StreamGame.StreamerActions;
using StreamGame.Base;
using StreamGame.Util;
using StreamGame.Perks;

namespace PerkScripts {
    /// <summary>
    /// Level-9 trait that is offered only while the base Acting skill is at most 80.
    /// </summary>
    public class PerkScript_trait_9_acting : PerkScript
    {

        public PerkScript_trait_9_acting()
        {
        }
        /// <summary>
        /// Strictly greater than 8, so level 9 is the first level that qualifies.
        /// </summary>
        public override bool CheckCondition()
        {
            if(Streamer.Level > 8 && (!(Streamer.GetSkill(Skill.Acting).Base > 80)))
            {
                return true;
            }
            return false;
        }

    }
}
