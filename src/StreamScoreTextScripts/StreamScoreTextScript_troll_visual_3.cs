/*
 * Holds for a low Webcam visual value with a cap that depends on gender, but only while the
 * troll_visual_3 global is below 3. OnScored adds 1 to that global.
 */
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
    public class StreamScoreTextScript_troll_visual_3 : StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            var cond1 = Streamer.Gender == StreamGame.Base.Gender.Male && StreamSettings.GetVisualSettingValue(StreamGame.Base.VisualSettingsType.Webcam) <= 6f;
            var cond2 = Streamer.Gender == StreamGame.Base.Gender.Female && StreamSettings.GetVisualSettingValue(StreamGame.Base.VisualSettingsType.Webcam) <= 10f;
            // Male needs Webcam at most 6 and Female at most 10. Once the global reaches 3, this
            // is false even for a Webcam value of 0.
            return(cond1 || cond2) && Globals.Get<int>("troll_visual_3") < 3;
        }

        public override void OnScored()
        {
            Globals.Set("troll_visual_3", Globals.Get<int>("troll_visual_3") + 1);
        }
    }
}
