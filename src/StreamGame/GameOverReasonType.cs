/*
 * Classifies how a game ended as either positive or negative.
 */
namespace StreamGame
{
    public enum GameOverReasonType
    {
        Positive,
        Negative,
    }
}
