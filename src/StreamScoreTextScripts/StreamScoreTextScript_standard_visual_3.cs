/*
 * Holds when the Webcam visual value is at least 21. OnScored changes nothing.
 */
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
    public class StreamScoreTextScript_standard_visual_3 : StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            // The Male and Female branches share the 21 threshold, so a high Webcam value fails
            // only when Gender is some other value.
            var cond1 = Streamer.Gender == StreamGame.Base.Gender.Male && StreamSettings.GetVisualSettingValue(StreamGame.Base.VisualSettingsType.Webcam) >= 21f;
            var cond2 = Streamer.Gender == StreamGame.Base.Gender.Female && StreamSettings.GetVisualSettingValue(StreamGame.Base.VisualSettingsType.Webcam) >= 21f;
            return cond1 || cond2;
        }

        public override void OnScored()
        { }
    }
}
