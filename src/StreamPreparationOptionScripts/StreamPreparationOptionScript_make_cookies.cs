/*
 * When a stream starts, this adds the preparation_cookies buff with argument 6. It then passes
 * -0.5 for both the current week's Standard and ShowLover scores, so this option lowers them.
 */
using StreamGame;
using StreamGame.Base;
using StreamGame.Schedule;
using UnityEngine;

namespace StreamPreparationOptionScripts
{
    public class StreamPreparationOptionScript_make_cookies : StreamPreparationOptionScript
    {
        public override void OnStreamStart()
        {
            Buffs.Add("preparation_cookies", 6);
            StreamSchedule.AddCurrentWeekScore(Psychotype.Standard, -0.5f);
            StreamSchedule.AddCurrentWeekScore(Psychotype.ShowLover, -0.5f);
        }
    }
}
