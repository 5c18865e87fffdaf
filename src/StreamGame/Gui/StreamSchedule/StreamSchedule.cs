/*
 * Declares selection states for schedule slots and streamer action rows in the schedule GUI.
 */
namespace StreamGame.Gui.StreamSchedule
{
    public enum ScheduleSlotSelectionTypeNew
    {
        Blocked,
        Allowed,
        None,
    }

    public enum StreamerActionRowSelectionTypeNew
    {
        None,
        Selected,
        Disabled
    }
}
