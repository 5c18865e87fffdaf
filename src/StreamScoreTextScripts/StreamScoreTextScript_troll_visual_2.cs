/*
 * Holds when either the Chat or the Webcam visual value is at least 21. OnScored changes nothing.
 */
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
    public class StreamScoreTextScript_troll_visual_2 : StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            // One high value is enough: Chat 25 with Webcam 0 passes for Male or Female. Any other
            // Gender value fails both branches.
            var cond1 = Streamer.Gender == StreamGame.Base.Gender.Male && (StreamSettings.GetVisualSettingValue(StreamGame.Base.VisualSettingsType.Chat) >= 21f || StreamSettings.GetVisualSettingValue(StreamGame.Base.VisualSettingsType.Webcam) >= 21f);
            var cond2 = Streamer.Gender == StreamGame.Base.Gender.Female && (StreamSettings.GetVisualSettingValue(StreamGame.Base.VisualSettingsType.Chat) >= 21f || StreamSettings.GetVisualSettingValue(StreamGame.Base.VisualSettingsType.Webcam) >= 21f);
            return cond1 || cond2;
        }

        public override void OnScored()
        { }
    }
}
