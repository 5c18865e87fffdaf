/*
 * Declares enums for a minigame: its result, its phases, weapon kinds, moderator abilities and
 * moderator slot sides.
 */
namespace StreamGame.Minigame
{
    /// <summary>
    /// Victory is the only winning result; each remaining entry names one separate cause of defeat.
    /// </summary>
    public enum MinigameResult
    {
        Victory,
        DefeatRage,
        DefeatFrustration,
        DefeatSurrender,
    }

    /// <summary>
    /// Phases run in declaration order, from moderator selection through countdown and play to game
    /// over.
    /// </summary>
    public enum MinigameState
    {
        ModeratorSelection,
        Countdown,
        Playing,
        GameOver
    }

    public enum MinigameWeaponType
    {
        Banhammer,
        PlayGame,
        TalkChat,
    }

    public enum ModeratorAbilityType
    {
        HealRage,
        HealFrustration,
        BuffWeaponDamage,
        ReduceGameSpeed,
        BuffModeratorAttackSpeed,
        HorizontalBlast,
    }

    public enum ModeratorSlotPosition
    {
        Left,
        Right,
    }
}
