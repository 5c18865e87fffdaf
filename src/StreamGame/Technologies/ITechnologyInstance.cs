/*
 * Per-technology state exposing the current level, whether it is maxed, whether it can be raised
 * or lowered, and its definition. The level and both can-change flags each have their own change
 * event. IsMaxed has no event.
 */
using System;

namespace StreamGame.Technologies
{
    public interface ITechnologyInstance
    {
        bool CanDecreaseLevel { get; }
        event Action CanDecreaseLevelChanged;

        bool CanIncreaseLevel { get; }
        event Action CanIncreaseLevelChanged;

        bool IsMaxed { get; }

        event Action LevelChanged;

        int Level { get; }

        Technology Technology { get; }
    }
}
