/*
 * Names the four states of a cows minigame, from input through summary to won or lost.
 */
namespace GameEventScripts
{
    public enum CowsMinigameState
    {
        Input,
        Summary,
        Won,
        Lost
    }
}
