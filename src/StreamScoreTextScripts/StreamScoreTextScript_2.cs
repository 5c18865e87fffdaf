/*
 * Declares condition scripts for stream events such as converted knocks, new decor, power loss,
 * genre changes, failures, partnership and agitation, each a
 * StreamGame.Schedule.StreamScoreTextScript subclass. CheckCondition returns true when
 * Buffs.GetDuration for a fixed key is zero or more, and classes with the same key pass or fail
 * together. Only standard_no_electricity gives OnScored a body, lowering Score by 2. Every other
 * OnScored override here is empty and skips the base method. Not every key repeats the class name
 * or ends in _check, so the string, not the class name, tells which buff a class depends on.
 */
namespace StreamScoreTextScripts
{
    /// <summary>
    /// All five knock_converted classes (standard, noob, troll, showlover, gamer) read
    /// knock_converted_check, so a single buff state makes them all pass or all fail together.
    /// </summary>
    public class StreamScoreTextScript_standard_knock_converted : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("knock_converted_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_noob_knock_converted : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("knock_converted_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_troll_knock_converted : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("knock_converted_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_showlover_knock_converted : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("knock_converted_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_gamer_knock_converted : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("knock_converted_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    /// <summary>
    /// Both new_decor classes read the key new_decor, which has no _check suffix, so a search for
    /// new_decor_check will not find them.
    /// </summary>
    public class StreamScoreTextScript_standard_new_decor : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("new_decor") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_showlover_new_decor : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("new_decor") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_standard_no_electricity : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("no_electricity_check") >= 0;
        }

        /// <summary>
        /// This is the only OnScored in this file with a body: when this text is scored, it
        /// subtracts 2 from the inherited Score.
        /// </summary>
        public override void OnScored()
        {
            // For example, a Score of 10 becomes 8. The noob variant below reads the same buff but
            // leaves Score unchanged, so the penalty depends on which of the two classes is
            // scored.
            Score -= 2;
        }
    }

    public class StreamScoreTextScript_noob_no_electricity : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("no_electricity_check") >= 0;
        }

        /// <summary>
        /// Empty, unlike the standard variant above, so among these two classes only the standard
        /// one lowers Score for no_electricity_check.
        /// </summary>
        public override void OnScored()
        {

        }
    }

    /// <summary>
    /// The riot_genre_change classes read fav_genre_changed_check, a key that does not repeat the
    /// class name, so renaming either one does not update the other.
    /// </summary>
    public class StreamScoreTextScript_standard_riot_genre_change : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("fav_genre_changed_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_troll_riot_genre_change : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("fav_genre_changed_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_gamer_riot_genre_change : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("fav_genre_changed_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    /// <summary>
    /// The gamer and standard promise_broken variants read genre_change_promise_broken, a key
    /// without the _check suffix.
    /// </summary>
    public class StreamScoreTextScript_gamer_riot_genre_change_promise_broken : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("genre_change_promise_broken") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_standard_riot_genre_change_promise_broken : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("genre_change_promise_broken") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    /// <summary>
    /// noob_riot_genre_change_hate reads its own key, genre_changed_hate_check, so it passes or
    /// fails independently of fav_genre_changed_check.
    /// </summary>
    public class StreamScoreTextScript_noob_riot_genre_change_hate : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("genre_changed_hate_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_standard_music_change_hatespeech : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("music_change_hatespeech_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    /// <summary>
    /// game_bugs_fail_check is shared by the standard and gamer game_bugs_fail classes, so both
    /// agree for any buff state.
    /// </summary>
    public class StreamScoreTextScript_standard_game_bugs_fail : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("game_bugs_fail_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_gamer_game_bugs_fail : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("game_bugs_fail_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_standard_technical_problems_fail : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("technical_problems_fail_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    /// <summary>
    /// auditory_bored_fail_check is shared by the standard and showlover classes, while
    /// technical_problems_fail and partnership each have a single standard class with its own key.
    /// </summary>
    public class StreamScoreTextScript_standard_auditory_bored_fail : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("auditory_bored_fail_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_showlover_auditory_bored_fail : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("auditory_bored_fail_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_standard_partnership : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("partnership_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    /// <summary>
    /// knock_agitate_check drives the standard, troll and showlover knock_agitate classes, and the
    /// file has no noob or gamer class for this key.
    /// </summary>
    public class StreamScoreTextScript_standard_knock_agitate : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("knock_agitate_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_troll_knock_agitate : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            return Buffs.GetDuration("knock_agitate_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_showlover_knock_agitate : StreamGame.Schedule.StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            // A negative duration returns false, and zero or any positive duration returns true,
            // the same rule as every other condition here.
            return Buffs.GetDuration("knock_agitate_check") >= 0;
        }

        public override void OnScored()
        {

        }
    }
}
