/*
 * Holds while the Chat visual value is at most 6 and the standard_visual_4 global is below 5. Each
 * OnScored call adds 1 to that global, so at 5 the condition is false whatever Chat is.
 */
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
    public class StreamScoreTextScript_standard_visual_4 : StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            var cond1 = StreamSettings.GetVisualSettingValue(StreamGame.Base.VisualSettingsType.Chat) <= 6f;
            return cond1 && Globals.Get<int>("standard_visual_4") < 5;
        }

        public override void OnScored()
        {
            Globals.Set("standard_visual_4", Globals.Get<int>("standard_visual_4") + 1);
        }
    }
}
