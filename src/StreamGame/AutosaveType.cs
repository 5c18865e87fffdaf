/*
 * Names three autosave frequencies: monthly, weekly and daily.
 */
namespace StreamGame
{
    public enum AutosaveType
    {
        Monthly,
        Weekly,
        Daily,
    }
}
