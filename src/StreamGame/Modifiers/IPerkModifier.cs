/*
 * Contract for types changed by a perk, given a level-up helper and an add flag.
 */
using StreamGame.Base;

namespace StreamGame.Modifiers
{
    public interface IPerkModifier
    {
        void ModifyByPerk(StreamerLevelUpHelper levelUpHelper, bool add);
    }
}
