/*
 * Declares a game that reports whether it is over and adds or removes modifiers.
 */
using StreamGame.Modifiers;

namespace StreamGame
{
    public interface IGame
    {
        bool IsOver { get; }

        void Modify(IModifier modifier, bool add);
    }
}
