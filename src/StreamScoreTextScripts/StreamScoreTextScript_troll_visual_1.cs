/*
 * Holds while the Chat visual value is at most 6 and score_troll_visual_1 is below 3. OnScored
 * adds 1 to that global, so after it reaches 3 the condition is false whatever Chat is.
 */
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
    public class StreamScoreTextScript_troll_visual_1 : StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            var cond1 = StreamSettings.GetVisualSettingValue(StreamGame.Base.VisualSettingsType.Chat) <= 6f;
            return cond1 && Globals.Get<int>("score_troll_visual_1") < 3;
        }

        public override void OnScored()
        {
            Globals.Set("score_troll_visual_1", Globals.Get<int>("score_troll_visual_1") + 1);
        }
    }
}
