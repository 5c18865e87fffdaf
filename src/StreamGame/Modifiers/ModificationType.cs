/*
 * Labels a value as unmodified, increased or decreased.
 */
namespace StreamGame.Modifiers
{
    public enum ModificationType
    {
        Unmodified,
        Increased,
        Decreased
    }
}
