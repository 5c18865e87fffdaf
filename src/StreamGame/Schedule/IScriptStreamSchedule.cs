/*
 * Script-facing schedule contract that reports a maximum score and adds per-psychotype score to
 * the current week. Scores can be added one psychotype at a time or as a dictionary in one call.
 * It also exposes each psychotype's score bonus as a float split into base and modifier parts.
 */
using System.Collections.Generic;
using StreamGame.Modifiers;
using StreamGame.Base;

namespace StreamGame.Schedule
{
    public interface IScriptStreamSchedule
    {
        int MaxScore { get; }
        void AddCurrentWeekScore(Psychotype psychotype, float bonus);
        void AddCurrentWeekScore(IDictionary<Psychotype, float> scores);
        IScriptValue<float> GetScoreBonus(Psychotype psychotype);
    }
}
