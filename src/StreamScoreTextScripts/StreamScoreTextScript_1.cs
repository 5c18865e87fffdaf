/*
 * Declares condition scripts for minigame outcomes, each a subclass of
 * StreamGame.Schedule.StreamScoreTextScript that overrides CheckCondition and OnScored.
 * CheckCondition reads one buff duration through the inherited Buffs member and returns true when
 * that duration is zero or more. Classes that share a key therefore pass or fail together for any
 * given buff state. Every OnScored override here has an empty body and does not call the base, so
 * scoring these types changes nothing through this code. The classes hold no fields and depend on
 * shared state only through the buffs they read.
 */
namespace StreamScoreTextScripts
{
    /// <summary>
    /// The gamer_minigame_1 text passes whenever the minigame_1_check buff reports a duration of
    /// zero or above, and fails on any negative duration.
    /// </summary>
    public class StreamScoreTextScript_gamer_minigame_1 : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            // The test is >= rather than >, so a duration of exactly 0 still counts as met: -1
            // gives false, while 0 and 5 both give true.
            return Buffs.GetDuration("minigame_1_check") >= 0;
        }

        /// <summary>
        /// Empty body with no base call, so whatever the base OnScored does is not run for this
        /// type, and Score is left as it was.
        /// </summary>
        public override void OnScored()
        {

        }
    }

    /// <summary>
    /// Shares the minigame_2_check key with the showlover and troll minigame_2 classes below, so
    /// for one buff state all three conditions agree.
    /// </summary>
    public class StreamScoreTextScript_standard_minigame_2 : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("minigame_2_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    /// <summary>
    /// Reject variants read their own minigame_2_reject_check key, separate from minigame_2_check,
    /// so a reject text and a plain text can both pass at once if both buffs report a non-negative
    /// duration.
    /// </summary>
    public class StreamScoreTextScript_standard_minigame_2_reject : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("minigame_2_reject_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_showlover_minigame_2 : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("minigame_2_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_troll_minigame_2 : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("minigame_2_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_troll_minigame_2_reject : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("minigame_2_reject_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    /// <summary>
    /// minigame_3 texts use three keys: minigame_3_check for the plain standard, noob, showlover
    /// and gamer classes, and minigame_3_reject_check and minigame_3_defeat_check for the reject
    /// and defeat variants.
    /// </summary>
    public class StreamScoreTextScript_standard_minigame_3 : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("minigame_3_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_standard_minigame_3_reject : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("minigame_3_reject_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    /// <summary>
    /// Defeat texts in this file exist for the standard and noob prefixes, and both read
    /// minigame_3_defeat_check.
    /// </summary>
    public class StreamScoreTextScript_standard_minigame_3_defeat : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("minigame_3_defeat_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_noob_minigame_3 : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("minigame_3_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_noob_minigame_3_reject : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("minigame_3_reject_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_noob_minigame_3_defeat : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("minigame_3_defeat_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_showlover_minigame_3 : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("minigame_3_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_gamer_minigame_3 : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("minigame_3_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    /// <summary>
    /// minigame_5_check drives the standard, gamer and showlover minigame_5 classes, and only the
    /// gamer prefix has a reject class, keyed on minigame_5_reject_check.
    /// </summary>
    public class StreamScoreTextScript_standard_minigame_5 : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("minigame_5_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_gamer_minigame_5 : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("minigame_5_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_gamer_minigame_5_reject : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("minigame_5_reject_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_showlover_minigame_5 : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("minigame_5_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    /// <summary>
    /// minigame_6_check drives the standard, showlover and troll minigame_6 classes, while
    /// showlover_minigame_6_reject reads minigame_6_reject_check instead.
    /// </summary>
    public class StreamScoreTextScript_standard_minigame_6 : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("minigame_6_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_showlover_minigame_6 : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("minigame_6_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_showlover_minigame_6_reject : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("minigame_6_reject_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_troll_minigame_6 : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            // The key is a literal string that the compiler cannot check, so a mistyped key
            // silently names a different buff and changes when this class passes.
            return Buffs.GetDuration("minigame_6_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }
}
