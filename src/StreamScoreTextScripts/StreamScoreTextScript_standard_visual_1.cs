/*
 * Holds for low Chat and Webcam visual values, with a looser Webcam cap for Female. OnScored
 * changes nothing.
 */
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
    public class StreamScoreTextScript_standard_visual_1 : StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            // Both genders need Chat at most 6. Webcam must be at most 6 for Male or at most 12
            // for Female, so Chat 5 with Webcam 10 passes only for Female.
            var cond1 = Streamer.Gender == StreamGame.Base.Gender.Male && StreamSettings.GetVisualSettingValue(StreamGame.Base.VisualSettingsType.Chat) <= 6f && StreamSettings.GetVisualSettingValue(StreamGame.Base.VisualSettingsType.Webcam) <= 6f;
            var cond2 = Streamer.Gender == StreamGame.Base.Gender.Female && StreamSettings.GetVisualSettingValue(StreamGame.Base.VisualSettingsType.Chat) <= 6f && StreamSettings.GetVisualSettingValue(StreamGame.Base.VisualSettingsType.Webcam) <= 12f;
            return cond1 || cond2;
        }

        public override void OnScored()
        { }
    }
}
