/*
 * Declares a buff instance with a duration and change event, and string-id-keyed calls to query,
 * add and remove a streamer's buffs.
 */
using System;

namespace StreamGame.Buffs
{
    public interface IBuffInstance
    {
        int Duration { get; }
        Buff Buff { get; }

        event Action DurationChanged;
    }

    public interface IScriptStreamerBuffs
    {
        int GetDuration(string id);
        bool IsActive(string id);
        bool Add(string id, int duration = 0);
        bool Remove(string id);
    }
}
