using System;
using UnityEngine;

namespace StreamGame.Minigame
{
    /// <summary>
    /// Represents minigame moderator specific ability
    /// </summary>
    public class MinigameModeratorAbility
    {
        #region Properties

        /// <summary>
        /// Type of ability
        /// </summary>
        public ModeratorAbilityType Type { get; private set; }

        /// <summary>
        /// Ability done for numeric effects have some numeric value
        /// For example buff damage on value
        /// And value has different meaning - damage value or attack speed
        /// </summary>
        public float Value { get; private set; }

        /// <summary>
        /// Some abilities take a few time
        /// </summary>
        public float Duration { get; private set; }

        /// <summary>
        /// Image to current ability
        /// </summary>
        public string Image { get; private set; }

        /// <summary>
        /// All abilities has cooldown
        /// </summary>
        public float Cooldown { get; private set; }

        #endregion

        #region Logic

        /// <summary>
        /// Using ability
        /// Impact on minigame window
        /// </summary>
        /// <param name="window">Window in which ability is using</param>
        /// <param name="user">User of ability</param>
        public void Use(MinigameWindow window, MinigameModeratorInstance user)
        {
            // Timed buffs add Value now and subtract the same Value after Duration, so overlapping
            // uses stack and then unwind one by one.
            switch (Type)
            {
                case ModeratorAbilityType.BuffModeratorAttackSpeed:
                    window.ModeratorAttackSpeedModifier += Value;
                    window.DoDelayedAction(() => window.ModeratorAttackSpeedModifier -= Value, Duration);
                    break;
                case ModeratorAbilityType.HealRage:
                    // Rage and Frustration are clamped at zero; Value is truncated to int, so 2.9
                    // heals 2.
                    window.Rage = Mathf.Max(0, window.Rage - (int)Value);
                    break;
                case ModeratorAbilityType.HealFrustration:
                    window.Frustration = Mathf.Max(0, window.Frustration - (int)Value);
                    break;
                case ModeratorAbilityType.BuffWeaponDamage:
                    window.WeaponDamageModifier += Value;
                    window.DoDelayedAction(() => window.WeaponDamageModifier -= Value, Duration); 
                    break;
                case ModeratorAbilityType.ReduceGameSpeed:
                    // Value is added to the modifier as it stands; a slowdown needs a sign that
                    // fits how the window reads GameSpeedModifier.
                    window.GameSpeedModifier += Value;
                    window.DoDelayedAction(() => window.GameSpeedModifier -= Value, Duration);
                    break;
                case ModeratorAbilityType.HorizontalBlast:
                    // Value is passed as a whole number, for example 1.5 becomes 1.
                    window.HorizontalBlast(user.Slot, (int) Value);
                    break;
            }
        }

        #endregion
    }
}
