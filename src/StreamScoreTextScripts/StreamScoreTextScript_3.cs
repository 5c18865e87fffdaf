/*
 * Declares condition scripts for kreygasm reactions, viewer, replay and tourney comment outcomes,
 * and local tournament placings, each a StreamGame.Schedule.StreamScoreTextScript subclass. Most
 * groups come as five classes, standard, noob, troll, showlover and gamer, that read one shared
 * buff key through Buffs.GetDuration and pass when its duration is zero or more. The five classes
 * in a group therefore agree for any buff state. The local_tourney classes exist only with the
 * standard prefix, and each reads its own placing key. Every OnScored override here is empty and
 * does not call the base, so scoring any of these types leaves Score unchanged through this code.
 */
namespace StreamScoreTextScripts
{
    /// <summary>
    /// kreygasm_reaction_1 and kreygasm_reaction_2 all read kreygasm_popular, a key without the
    /// _check suffix, so all ten classes pass or fail together and CheckCondition alone does not
    /// separate the two reaction numbers.
    /// </summary>
    public class StreamScoreTextScript_standard_kreygasm_reaction_1 : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            // Because the comparison is >=, a duration of 0 still passes, and only a negative
            // duration returns false.
            return Buffs.GetDuration("kreygasm_popular") >= 0;
        }

        /// <summary>
        /// Empty override with no base call, so the base OnScored is not run for this type and
        /// Score is left as it was.
        /// </summary>
        public override void OnScored()
        {

        }
    }

    /// <summary>
    /// The noob prefix reads the same kreygasm_popular key, so no buff narrows this text to one
    /// prefix in particular.
    /// </summary>
    public class StreamScoreTextScript_noob_kreygasm_reaction_1 : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("kreygasm_popular") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_troll_kreygasm_reaction_1 : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("kreygasm_popular") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_showlover_kreygasm_reaction_1 : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("kreygasm_popular") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_gamer_kreygasm_reaction_1 : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("kreygasm_popular") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    /// <summary>
    /// Uses the same key as the reaction_1 group above, so any choice between a reaction_1 and a
    /// reaction_2 text is not made by this condition.
    /// </summary>
    public class StreamScoreTextScript_standard_kreygasm_reaction_2 : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("kreygasm_popular") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_noob_kreygasm_reaction_2 : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("kreygasm_popular") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_troll_kreygasm_reaction_2 : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("kreygasm_popular") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_showlover_kreygasm_reaction_2 : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("kreygasm_popular") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_gamer_kreygasm_reaction_2 : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("kreygasm_popular") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    /// <summary>
    /// The five classes of this group read comment_viewers_success_check, while the failure group
    /// below reads comment_viewers_failure_check. Success and failure texts therefore depend on
    /// different buffs, and both can pass if both durations are zero or more.
    /// </summary>
    public class StreamScoreTextScript_standard_comment_viewers_success : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("comment_viewers_success_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_noob_comment_viewers_success : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("comment_viewers_success_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_troll_comment_viewers_success : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("comment_viewers_success_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_showlover_comment_viewers_success : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("comment_viewers_success_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    /// <summary>
    /// The gamer variant uses the same key as the other four, so there is no prefix-specific buff
    /// that narrows it.
    /// </summary>
    public class StreamScoreTextScript_gamer_comment_viewers_success : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("comment_viewers_success_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    /// <summary>
    /// Failure counterpart of comment_viewers, keyed on comment_viewers_failure_check for all five
    /// prefixes.
    /// </summary>
    public class StreamScoreTextScript_standard_comment_viewers_failure : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("comment_viewers_failure_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_noob_comment_viewers_failure : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("comment_viewers_failure_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_troll_comment_viewers_failure : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("comment_viewers_failure_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_showlover_comment_viewers_failure : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("comment_viewers_failure_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    /// <summary>
    /// Same key and rule as the four failure classes above: -1 fails, while 0 or more passes.
    /// </summary>
    public class StreamScoreTextScript_gamer_comment_viewers_failure : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("comment_viewers_failure_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    /// <summary>
    /// comment_replay follows the same success and failure split, and these five success classes
    /// read comment_replay_success_check.
    /// </summary>
    public class StreamScoreTextScript_standard_comment_replay_success : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("comment_replay_success_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_noob_comment_replay_success : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("comment_replay_success_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_troll_comment_replay_success : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("comment_replay_success_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_showlover_comment_replay_success : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("comment_replay_success_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_gamer_comment_replay_success : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("comment_replay_success_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    /// <summary>
    /// comment_replay_failure_check drives the five failure classes of the replay group.
    /// </summary>
    public class StreamScoreTextScript_standard_comment_replay_failure : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("comment_replay_failure_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_noob_comment_replay_failure : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("comment_replay_failure_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_troll_comment_replay_failure : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("comment_replay_failure_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_showlover_comment_replay_failure : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("comment_replay_failure_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_gamer_comment_replay_failure : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            // The key string is the same as in the four replay failure classes above, and a
            // mismatch in one copy would make only that class read a different buff.
            return Buffs.GetDuration("comment_replay_failure_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    /// <summary>
    /// comment_tourney_success_check drives the five success classes of the tourney comments, and
    /// none of them reads any local_tourney key below.
    /// </summary>
    public class StreamScoreTextScript_standard_comment_tourney_success : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("comment_tourney_success_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_noob_comment_tourney_success : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("comment_tourney_success_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_troll_comment_tourney_success : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("comment_tourney_success_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_showlover_comment_tourney_success : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("comment_tourney_success_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_gamer_comment_tourney_success : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("comment_tourney_success_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    /// <summary>
    /// comment_tourney_failure_check drives the five failure classes of the tourney comments.
    /// </summary>
    public class StreamScoreTextScript_standard_comment_tourney_failure : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("comment_tourney_failure_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_noob_comment_tourney_failure : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("comment_tourney_failure_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_troll_comment_tourney_failure : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("comment_tourney_failure_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_showlover_comment_tourney_failure : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("comment_tourney_failure_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    /// <summary>
    /// Last of the tourney failure group, with the same key and the same empty OnScored as its four
    /// siblings.
    /// </summary>
    public class StreamScoreTextScript_gamer_comment_tourney_failure : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("comment_tourney_failure_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    /// <summary>
    /// Each placing class reads its own key (local_tourney_1st_check, _2nd, _3rd, _4th, _5_6,
    /// _7_8). If exactly one of those six durations is zero or more, only that class passes, but
    /// nothing here stops several from passing at once.
    /// </summary>
    public class StreamScoreTextScript_standard_local_tourney_1st : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("local_tourney_1st_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_standard_local_tourney_2nd : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("local_tourney_2nd_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_standard_local_tourney_3rd : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("local_tourney_3rd_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_standard_local_tourney_4th : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("local_tourney_4th_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    /// <summary>
    /// Reads local_tourney_5_6_check. For every local_tourney class, the key is the class suffix
    /// followed by _check.
    /// </summary>
    public class StreamScoreTextScript_standard_local_tourney_5_6 : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("local_tourney_5_6_check") >= 0;
        }

        /// <summary>
        /// Empty like the other local_tourney classes, so a placing text makes no Score change in
        /// this code.
        /// </summary>
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_standard_local_tourney_7_8 : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            // As with every class here, this string alone decides which buff gates the text, and
            // the class name plays no part in the check.
            return Buffs.GetDuration("local_tourney_7_8_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }
}
