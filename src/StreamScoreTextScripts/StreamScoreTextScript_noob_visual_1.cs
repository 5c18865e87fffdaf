/*
 * Holds while the Chat visual value is at most 6 and the noob_visual_1 global is below 3. Each
 * OnScored call adds 1 to that global.
 */
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
    public class StreamScoreTextScript_noob_visual_1 : StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            var cond1 = StreamSettings.GetVisualSettingValue(StreamGame.Base.VisualSettingsType.Chat) <= 6f;
            // Once OnScored raises the global to 3, this returns false whatever Chat is.
            return cond1 && Globals.Get<int>("noob_visual_1") < 3;
        }

        public override void OnScored()
        {
            Globals.Set("noob_visual_1", Globals.Get<int>("noob_visual_1") + 1);
        }
    }
}
