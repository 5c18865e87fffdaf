/*
 * Per-action state exposing cost, experience, level and the action definition, with an event
 * raised when the level changes.
 */
using System;

namespace StreamGame.StreamerActions
{
    public interface IStreamerActionInstance
    {
        int Cost { get; }
        int Experience { get; }
        event Action LevelChanged;
        int Level { get; }
        StreamerAction StreamerAction { get; }
    }
}
