/*
 * When a stream starts, this adds the preparation_music buff with argument 6. It also raises the
 * current week's Standard and ShowLover scores by 0.5 each.
 */
using StreamGame;
using StreamGame.Base;
using StreamGame.Schedule;
using UnityEngine;

namespace StreamPreparationOptionScripts
{
    public class StreamPreparationOptionScript_music : StreamPreparationOptionScript
    {
        public override void OnStreamStart()
        {
            Buffs.Add("preparation_music", 6);
            StreamSchedule.AddCurrentWeekScore(Psychotype.Standard, 0.5f);
            StreamSchedule.AddCurrentWeekScore(Psychotype.ShowLover, 0.5f);
        }
    }
}
