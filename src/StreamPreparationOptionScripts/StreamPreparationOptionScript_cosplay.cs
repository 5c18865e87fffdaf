/*
 * When a stream starts, this adds the preparation_cosplay buff with argument 6. It also raises the
 * current week's Standard and ShowLover scores by 0.6 each.
 */
using StreamGame;
using StreamGame.Base;
using StreamGame.Schedule;
using UnityEngine;

namespace StreamPreparationOptionScripts
{
    public class StreamPreparationOptionScript_cosplay : StreamPreparationOptionScript
    {
        public override void OnStreamStart()
        {
            Buffs.Add("preparation_cosplay", 6);
            StreamSchedule.AddCurrentWeekScore(Psychotype.Standard, 0.6f);
            StreamSchedule.AddCurrentWeekScore(Psychotype.ShowLover, 0.6f);
        }
    }
}
