/*
 * Base for per-event script logic. Hooks do nothing by default and CheckChoice allows every
 * choice. Scripts steer GameEventManager by setting NextStep, MinigameLevelId and
 * DisableMinigameModerators, and CheckConditions decides whether the event may be queued.
 */
using StreamGame.Minigame;

namespace StreamGame.GameEvents
{
    public abstract class GameEventScript : Script
    {
        /// <summary>
        /// Null falls back to the chosen option's step, or to the initial step at event start.
        /// </summary>
        public string NextStep { get; set; }
        public string MinigameLevelId { get; set; }
        public bool DisableMinigameModerators { get; set; }

        public virtual void OnChoiceMade(string step, int choice)
        { }

        public virtual void OnEventStarting()
        { }

        public virtual void OnEventComplete()
        { }

        public virtual void OnMinigameFinished(MinigameFinishInfo finishInfo)
        { }

        public virtual CheckChoiceResult CheckChoice(string step, int choice)
        {
            return CheckChoiceResult.Ok;
        }

        public virtual object[] GetFormatParams(string step)
        {
            return null;
        }

        public abstract bool CheckConditions();
    }
}
