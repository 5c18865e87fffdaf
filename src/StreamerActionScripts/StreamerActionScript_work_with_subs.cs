/*
 * Adds a level-keyed buff on start, then always completes as Success with no roll. It is available
 * only while the global "parntership" equals 2.
 */
using StreamGame.StreamerActions;

namespace StreamerActionScripts
{
    public class StreamerActionScript_work_with_subs : StreamerActionScript
    {
        public override void OnStarted(int level)
        {
            Buffs.Add("work_with_subs_buff_" + level, 3);
        }

        public override StreamerActionResult OnComplete(int level)
        {
            return StreamerActionResult.Success;
        }

        public override bool CheckConditions(int level)
        {
            return Globals.Get<int>("parntership") == 2;
        }
    }
}
