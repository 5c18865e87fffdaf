/*
 * Script view of streamer actions: action points as a modifiable value, the current action id,
 * levels by id and the level cap.
 */
using StreamGame.Modifiers;

namespace StreamGame.StreamerActions
{
    public interface IScriptStreamerActionManager
    {
        IScriptValue<int> ActionPoints { get; }
        string CurrentActionId { get; }
        int GetLevel(string id);
        int MaxActionLevel { get; }
    }
}
