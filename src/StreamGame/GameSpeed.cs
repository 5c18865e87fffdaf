/*
 * Names the game speeds, from paused through normal to very fast.
 */
namespace StreamGame
{
    public enum GameSpeed
    {
        Paused,
        Normal,
        Fast,
        VeryFast,
    }
}
