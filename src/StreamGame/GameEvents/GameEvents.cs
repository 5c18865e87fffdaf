/*
 * Declares enums for event choice checks, header sources and step kinds.
 */
namespace StreamGame.GameEvents
{
    public enum CheckChoiceResult
    {
        Ok,
        Hide,
        Disable,
        Warning,
        MarkedUi,
    }

    public enum HeaderType
    {
        None,
        FromEvent,
        FromStep,
    }

    /// <summary>
    /// Exposes only a read-only flag for whether the minigame was won.
    /// </summary>
    public interface IScriptGameEventManager
    {
        bool MinigameWon { get; }
    }

    public enum StepType
    {
        Generic,
        SMS,
        Test,
        Ill
    }
}
