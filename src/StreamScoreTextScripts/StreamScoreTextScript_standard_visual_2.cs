/*
 * Holds whenever the Chat visual setting value is 21 or more, with no gender or counter check.
 * OnScored changes nothing.
 */
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
    public class StreamScoreTextScript_standard_visual_2 : StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            var cond1 = StreamSettings.GetVisualSettingValue(StreamGame.Base.VisualSettingsType.Chat) >= 21f;
            return cond1;
        }

        public override void OnScored()
        { }
    }
}
