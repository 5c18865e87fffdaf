/*
 * Perk available from level 6 with base Acting of at least 50 and base Voice of at least 10.
 * Adding it raises the base donation chance by 20.
 */
using StreamGame.Items;
using StreamGame.StreamerActions;
using StreamGame.Base;
using StreamGame.Util;
using StreamGame.Perks;

namespace PerkScripts {
    public class PerkScript_trait_6_hypno : PerkScript
    {

        public PerkScript_trait_6_hypno()
        {
        }
        public override bool CheckCondition()
        {
            // All three tests must hold. Acting 50 with Voice 10 passes, but Acting 49 or Voice 9
            // fails.
            if(Streamer.Level > 5 && Streamer.GetSkill(Skill.Acting).Base >= 50 && (!(Streamer.GetStat(Stat.Voice).Base < 10)))
            {
                return true;
            }
            return false;
        }
        public override void OnAdded()
        {
            Channel.DonationChance.Base = Channel.DonationChance.Base+20f;
        }

    }
}
