/*
 * When a stream starts, this adds the preparation_preplay buff with argument 6. It raises this
 * week's Noob and Gamer scores by 0.4 each and passes -0.2 for ShowLover, so that score drops.
 */
using StreamGame;
using StreamGame.Base;
using StreamGame.Schedule;
using UnityEngine;

namespace StreamPreparationOptionScripts
{
    public class StreamPreparationOptionScript_preplay : StreamPreparationOptionScript
    {
        public override void OnStreamStart()
        {
            Buffs.Add("preparation_preplay", 6);
            StreamSchedule.AddCurrentWeekScore(Psychotype.Noob, 0.4f);
            StreamSchedule.AddCurrentWeekScore(Psychotype.Gamer, 0.4f);
            StreamSchedule.AddCurrentWeekScore(Psychotype.ShowLover, -0.2f);
        }
    }
}
