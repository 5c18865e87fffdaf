/*
 * When a stream starts, this adds the preparation_decorate buff with argument 6. It also raises
 * the current week's Standard and ShowLover scores by 0.4 each.
 */
using StreamGame;
using StreamGame.Base;
using StreamGame.Schedule;
using UnityEngine;

namespace StreamPreparationOptionScripts
{
    public class StreamPreparationOptionScript_decorate : StreamPreparationOptionScript
    {
        public override void OnStreamStart()
        {
            Buffs.Add("preparation_decorate", 6);
            StreamSchedule.AddCurrentWeekScore(Psychotype.Standard, 0.4f);
            StreamSchedule.AddCurrentWeekScore(Psychotype.ShowLover, 0.4f);
        }
    }
}
