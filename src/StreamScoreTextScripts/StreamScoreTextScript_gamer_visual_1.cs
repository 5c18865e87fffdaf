/*
 * Holds when the Chat and Webcam visual values are both at least 21. OnScored changes nothing.
 */
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
    public class StreamScoreTextScript_gamer_visual_1 : StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            // The Male and Female branches use the same thresholds. For either gender, Chat 21
            // with Webcam 25 passes, while Chat 20 fails. Any other Gender value makes both
            // branches false.
            var cond1 = Streamer.Gender == StreamGame.Base.Gender.Male && (StreamSettings.GetVisualSettingValue(StreamGame.Base.VisualSettingsType.Chat) >= 21f && StreamSettings.GetVisualSettingValue(StreamGame.Base.VisualSettingsType.Webcam) >= 21f);
            var cond2 = Streamer.Gender == StreamGame.Base.Gender.Female && (StreamSettings.GetVisualSettingValue(StreamGame.Base.VisualSettingsType.Chat) >= 21f && StreamSettings.GetVisualSettingValue(StreamGame.Base.VisualSettingsType.Webcam) >= 21f);
            return cond1 || cond2;
        }

        public override void OnScored()
        { }
    }
}
