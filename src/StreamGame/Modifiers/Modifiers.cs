/*
 * Declares a levelled int value with base and total, increase and decrease flags and change
 * events, plus a modifier that is applied to a game.
 */
using System;
using System.Collections.Generic;

namespace StreamGame.Modifiers
{
    /// <summary>
    /// Each change event matches one property: Total, CanIncrease, CanDecrease and
    /// OvermodifiedByPerk.
    /// </summary>
    public interface ILevelUpableValue
    {
        int Base { get; }
        int Total { get; }

        bool CanIncrease { get; }
        bool CanDecrease { get; }
        bool OvermodifiedByPerk { get; }

        ModificationType ModificationType { get; }
        
        /// <summary>
        /// Takes the same add flag shape as IGame.Modify.
        /// </summary>
        void ModifyByPerk(ValueModifier<int> perkModifier, bool add);

        event Action TotalChanged;
        event Action CanIncreaseChanged;
        event Action CanDecreaseChanged;
        event Action OvermodifiedByPerkChanged;
    }
    
    public interface IModifier
    {
        bool IsNegative { get; }
        string Text { get; }
        IEnumerable<object> FormatParams { get; }

        /// <summary>
        /// IsNegative, Text and FormatParams describe the modifier, while Modify performs it on the
        /// game.
        /// </summary>
        void Modify(Game game, bool add);
    }
}
