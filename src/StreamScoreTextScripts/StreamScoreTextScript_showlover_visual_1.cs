/*
 * Holds for a low Webcam visual value, with a cap that depends on gender. OnScored changes
 * nothing.
 */
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
    public class StreamScoreTextScript_showlover_visual_1 : StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            // Male needs Webcam at most 6 and Female at most 10, so a value of 8 passes only for
            // Female. Any other Gender value fails.
            var cond1 = Streamer.Gender == StreamGame.Base.Gender.Male && StreamSettings.GetVisualSettingValue(StreamGame.Base.VisualSettingsType.Webcam) <= 6f;
            var cond2 = Streamer.Gender == StreamGame.Base.Gender.Female && StreamSettings.GetVisualSettingValue(StreamGame.Base.VisualSettingsType.Webcam) <= 10f;
            return cond1 || cond2;
        }

        public override void OnScored()
        { }
    }
}
