/*
 * Each class here decides whether its score text applies by reading the duration of one named
 * buff. Every CheckCondition override returns true when Buffs.GetDuration for its key is zero or
 * more, and false only when the value is negative. Every OnScored override has an empty body. The
 * classes are grouped by prefix (gamer, standard, noob, showlover, troll) and by topic: regional
 * and world tournaments, speedrun preparation and records, and helping viewers. Variants of one
 * topic under different prefixes read the same key, so their conditions are true or false
 * together. Different keys are independent, so several scripts can pass at the same time.
 */
using StreamGame.Schedule;
using UnityEngine;

namespace StreamScoreTextScripts
{
    //大会2次
    public class StreamScoreTextScript_gamer_regional_tourney_2nd : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Passes when the regional_tourney_2nd_check buff reports a duration of zero or more.
            // A duration of 2 gives true, 0 still gives true, and -1 gives false. No other class
            // here reads this key.
            return Buffs.GetDuration("regional_tourney_2nd_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    //大会3次
    public class StreamScoreTextScript_gamer_regional_tourney_3rd : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // The comparison is >= rather than >, so a buff whose duration has just reached 0
            // still satisfies this condition. Only a negative result turns it off.
            return Buffs.GetDuration("regional_tourney_3rd_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    //大会4次
    public class StreamScoreTextScript_gamer_regional_tourney_4th : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Nothing here ties the 4th check to the 2nd or 3rd ones. If several of these keys
            // report non-negative durations, each matching script passes its condition.
            return Buffs.GetDuration("regional_tourney_4th_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    //大会5_6次
    public class StreamScoreTextScript_gamer_regional_tourney_5_6 : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // One key covers the whole 5_6 bucket, and only its duration is compared. For example,
            // a value of 5 passes and -3 fails.
            return Buffs.GetDuration("regional_tourney_5_6_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    //大会7_8次
    public class StreamScoreTextScript_gamer_regional_tourney_7_8 : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Same single-key test for the 7_8 bucket. The result depends only on the sign of the
            // returned duration, not on its size, so 1 and 100 behave the same.
            return Buffs.GetDuration("regional_tourney_7_8_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }


    /// <summary>
    /// Failure counterpart of the regional placement scripts, built on the same one-key,
    /// zero-inclusive condition.
    /// </summary>
    public class StreamScoreTextScript_gamer_regional_tourney_fail : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // The fail key is separate from every placement key. If both buffs report non-negative
            // durations, this condition and a placement condition can both be true.
            return Buffs.GetDuration("regional_tourney_fail_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }


    //大会1次
    public class StreamScoreTextScript_gamer_world_tourney_1st : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // World tournament checks read world_-prefixed keys. They never share a buff with the
            // regional classes, even where the placement suffix is the same.
            return Buffs.GetDuration("world_tourney_1st_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }


    //大会2次
    public class StreamScoreTextScript_gamer_world_tourney_2nd : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Its heading matches the regional 2nd class, but the key differs. A regional 2nd buff
            // at duration 3 leaves this condition false unless world_tourney_2nd_check is also 0
            // or more.
            return Buffs.GetDuration("world_tourney_2nd_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    //大会3次
    public class StreamScoreTextScript_gamer_world_tourney_3rd : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Reads only world_tourney_3rd_check. The 2nd and 4th world keys have no effect on
            // this result.
            return Buffs.GetDuration("world_tourney_3rd_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    //大会4次
    public class StreamScoreTextScript_gamer_world_tourney_4th : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Passes for any non-negative duration of the world 4th buff. For example, 0 passes
            // and -1 fails.
            return Buffs.GetDuration("world_tourney_4th_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    //大会5_6次
    public class StreamScoreTextScript_gamer_world_tourney_5_6 : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // As with the regional 5_6 class, one key stands for the whole range, and the
            // condition checks just that key's sign.
            return Buffs.GetDuration("world_tourney_5_6_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    //大会7_8次
    public class StreamScoreTextScript_gamer_world_tourney_7_8 : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // World 7_8 uses its own key. The regional 7_8 buff does not feed into this check.
            return Buffs.GetDuration("world_tourney_7_8_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    //大会9_12次
    public class StreamScoreTextScript_gamer_world_tourney_9_12 : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // The 9_12 bucket is read only by this class. No other override in this document reads
            // world_tourney_9_12_check.
            return Buffs.GetDuration("world_tourney_9_12_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    /// <summary>
    /// World-tournament failure script, using the same one-key pattern as its placement siblings.
    /// </summary>
    public class StreamScoreTextScript_gamer_world_tourney_fail : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Independent of every world placement key. If a placement buff and this fail buff are
            // both non-negative, both conditions pass.
            return Buffs.GetDuration("world_tourney_fail_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    /// <summary>
    /// First of the standard speedrun scripts. Each key in this set is also read by the matching
    /// noob, showlover, troll and gamer classes.
    /// </summary>
    public class StreamScoreTextScript_standard_speedrun_prepare_success : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // speedrun_prepare_success_check is read by five classes (standard, noob, showlover,
            // troll, gamer). One buff at duration 0 or more makes all five conditions true at
            // once.
            return Buffs.GetDuration("speedrun_prepare_success_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    /// <summary>
    /// Preparation failure has its own key rather than being the negation of the success check.
    /// </summary>
    public class StreamScoreTextScript_standard_speedrun_prepare_failure : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Because success and failure are separate buffs, this test alone does not stop both
            // from passing when both report non-negative durations.
            return Buffs.GetDuration("speedrun_prepare_failure_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    /// <summary>
    /// World-record result script for the standard set.
    /// </summary>
    public class StreamScoreTextScript_standard_speedrun_record_world : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // True when speedrun_record_world_check is 0 or more. This key is shared with the four
            // other persona variants of the world-record script.
            return Buffs.GetDuration("speedrun_record_world_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    /// <summary>
    /// The ranking scripts (top3, top8, top16, top50) each check a distinct key.
    /// </summary>
    public class StreamScoreTextScript_standard_speedrun_record_world_top3 : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // A top3 buff does not imply the wider rankings. With top3 at duration 1 and top8 at
            // -1, this passes while the top8 check fails.
            return Buffs.GetDuration("speedrun_record_world_top3_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_standard_speedrun_record_world_top8 : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Reads only the top8 key, so its result does not depend on the top3 or top16 buffs.
            return Buffs.GetDuration("speedrun_record_world_top8_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_standard_speedrun_record_world_top16 : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Zero-inclusive test on the top16 key. A value of 0 still counts as true.
            return Buffs.GetDuration("speedrun_record_world_top16_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_standard_speedrun_record_world_top50 : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Same rule for top50. Any non-negative duration passes, whatever the size.
            return Buffs.GetDuration("speedrun_record_world_top50_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_standard_speedrun_record_goodtime : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // The goodtime outcome uses its own buff. It is not derived from any ranking key.
            return Buffs.GetDuration("speedrun_record_goodtime_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_standard_speedrun_record_normaltime : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // The normaltime key is checked on its own. Nothing here makes it exclusive with
            // goodtime.
            return Buffs.GetDuration("speedrun_record_normaltime_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_standard_speedrun_record_completed : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Passes whenever speedrun_record_completed_check is non-negative, even if a ranking
            // or time key is also set.
            return Buffs.GetDuration("speedrun_record_completed_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_standard_speedrun_record_fail : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // The record failure key is separate from speedrun_prepare_failure_check, so the two
            // failure scripts are evaluated independently.
            return Buffs.GetDuration("speedrun_record_fail_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }


    /// <summary>
    /// The noob speedrun scripts repeat the standard set key for key. CheckCondition alone cannot
    /// tell a noob script from its standard counterpart.
    /// </summary>
    public class StreamScoreTextScript_noob_speedrun_prepare_success : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Same key as the standard preparation success check, so both conditions return the
            // same value for the same buff state.
            return Buffs.GetDuration("speedrun_prepare_success_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_noob_speedrun_prepare_failure : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Mirrors the standard preparation failure check exactly.
            return Buffs.GetDuration("speedrun_prepare_failure_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_noob_speedrun_record_world : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Shares speedrun_record_world_check with the other four world-record variants. A
            // duration of 4 makes all five true.
            return Buffs.GetDuration("speedrun_record_world_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_noob_speedrun_record_world_top3 : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Noob top3 condition, identical to the standard one.
            return Buffs.GetDuration("speedrun_record_world_top3_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_noob_speedrun_record_world_top8 : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // The top8 key is shared with the matching classes under the other prefixes.
            return Buffs.GetDuration("speedrun_record_world_top8_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_noob_speedrun_record_world_top16 : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Noob top16 check. It returns false only when the shared buff reports a negative
            // duration.
            return Buffs.GetDuration("speedrun_record_world_top16_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_noob_speedrun_record_world_top50 : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Noob top50 check on the shared key.
            return Buffs.GetDuration("speedrun_record_world_top50_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_noob_speedrun_record_goodtime : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Noob goodtime check. It gives the same result as every other goodtime script for the
            // same buff.
            return Buffs.GetDuration("speedrun_record_goodtime_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_noob_speedrun_record_normaltime : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Noob normaltime check, reading the same key as the standard class.
            return Buffs.GetDuration("speedrun_record_normaltime_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_noob_speedrun_record_completed : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Noob completed check. Zero counts as present, negative as absent.
            return Buffs.GetDuration("speedrun_record_completed_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_noob_speedrun_record_fail : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Noob record failure check on the shared fail key.
            return Buffs.GetDuration("speedrun_record_fail_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }


    /// <summary>
    /// Showlover speedrun scripts follow the same key list as the standard and noob sets.
    /// </summary>
    public class StreamScoreTextScript_showlover_speedrun_prepare_success : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // A preparation-success buff at duration 0 passes here just as it does for the other
            // four prefixes.
            return Buffs.GetDuration("speedrun_prepare_success_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_showlover_speedrun_prepare_failure : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Shared preparation-failure key. For example, -2 fails and 2 passes.
            return Buffs.GetDuration("speedrun_prepare_failure_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_showlover_speedrun_record_world : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Showlover world-record check on the shared key.
            return Buffs.GetDuration("speedrun_record_world_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_showlover_speedrun_record_world_top3 : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Showlover top3 check. It is independent of the other ranking keys.
            return Buffs.GetDuration("speedrun_record_world_top3_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_showlover_speedrun_record_world_top8 : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // The top8 key is read here and in four other classes.
            return Buffs.GetDuration("speedrun_record_world_top8_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_showlover_speedrun_record_world_top16 : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Showlover top16 check, same zero-inclusive rule.
            return Buffs.GetDuration("speedrun_record_world_top16_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_showlover_speedrun_record_world_top50 : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Showlover top50 check on the shared buff.
            return Buffs.GetDuration("speedrun_record_world_top50_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_showlover_speedrun_record_goodtime : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Showlover goodtime check, identical to the standard one.
            return Buffs.GetDuration("speedrun_record_goodtime_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_showlover_speedrun_record_normaltime : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Showlover normaltime check. Only the sign of the duration matters.
            return Buffs.GetDuration("speedrun_record_normaltime_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_showlover_speedrun_record_completed : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Showlover completed check on the shared key.
            return Buffs.GetDuration("speedrun_record_completed_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_showlover_speedrun_record_fail : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Showlover record failure check, closing this prefix's speedrun set.
            return Buffs.GetDuration("speedrun_record_fail_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }


    /// <summary>
    /// Troll speedrun scripts, again one per shared key.
    /// </summary>
    public class StreamScoreTextScript_troll_speedrun_prepare_success : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Troll preparation success. It always agrees with the other four variants for the
            // same buff state.
            return Buffs.GetDuration("speedrun_prepare_success_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_troll_speedrun_prepare_failure : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Troll preparation failure on the shared key.
            return Buffs.GetDuration("speedrun_prepare_failure_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_troll_speedrun_record_world : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Troll world-record check. A duration of 7 and a duration of 0 give the same true
            // result.
            return Buffs.GetDuration("speedrun_record_world_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_troll_speedrun_record_world_top3 : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Troll top3 check.
            return Buffs.GetDuration("speedrun_record_world_top3_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_troll_speedrun_record_world_top8 : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Troll top8 check, independent of top3 and top16.
            return Buffs.GetDuration("speedrun_record_world_top8_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_troll_speedrun_record_world_top16 : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Troll top16 check.
            return Buffs.GetDuration("speedrun_record_world_top16_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_troll_speedrun_record_world_top50 : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Troll top50 check on the shared key.
            return Buffs.GetDuration("speedrun_record_world_top50_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_troll_speedrun_record_goodtime : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Troll goodtime check.
            return Buffs.GetDuration("speedrun_record_goodtime_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_troll_speedrun_record_normaltime : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Troll normaltime check.
            return Buffs.GetDuration("speedrun_record_normaltime_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_troll_speedrun_record_completed : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Troll completed check, true for any non-negative duration.
            return Buffs.GetDuration("speedrun_record_completed_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_troll_speedrun_record_fail : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Troll record failure check.
            return Buffs.GetDuration("speedrun_record_fail_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }


    /// <summary>
    /// Gamer speedrun scripts, the last of the five sets that share these keys.
    /// </summary>
    public class StreamScoreTextScript_gamer_speedrun_prepare_success : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Gamer preparation success, matching the four other readers of this key.
            return Buffs.GetDuration("speedrun_prepare_success_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_gamer_speedrun_prepare_failure : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Gamer preparation failure on the shared key.
            return Buffs.GetDuration("speedrun_prepare_failure_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_gamer_speedrun_record_world : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Gamer world-record check.
            return Buffs.GetDuration("speedrun_record_world_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_gamer_speedrun_record_world_top3 : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Gamer top3 check.
            return Buffs.GetDuration("speedrun_record_world_top3_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_gamer_speedrun_record_world_top8 : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Gamer top8 check.
            return Buffs.GetDuration("speedrun_record_world_top8_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_gamer_speedrun_record_world_top16 : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Gamer top16 check. A result of -1 is the kind of value that returns false.
            return Buffs.GetDuration("speedrun_record_world_top16_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_gamer_speedrun_record_world_top50 : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Gamer top50 check.
            return Buffs.GetDuration("speedrun_record_world_top50_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_gamer_speedrun_record_goodtime : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Gamer goodtime check.
            return Buffs.GetDuration("speedrun_record_goodtime_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_gamer_speedrun_record_normaltime : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Gamer normaltime check.
            return Buffs.GetDuration("speedrun_record_normaltime_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_gamer_speedrun_record_completed : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Gamer completed check.
            return Buffs.GetDuration("speedrun_record_completed_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_gamer_speedrun_record_fail : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Gamer record failure check, ending the shared speedrun keys.
            return Buffs.GetDuration("speedrun_record_fail_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    /// <summary>
    /// Help-viewers scripts come in success and fail pairs, each reading its own key.
    /// </summary>
    public class StreamScoreTextScript_standard_help_viewers_success : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // help_viewers_success_check is read by the standard, noob, troll and showlover
            // success classes, so one buff state decides all four.
            return Buffs.GetDuration("help_viewers_success_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_standard_help_viewers_fail : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // The fail key is separate from the success key. Both scripts can pass if both buffs
            // are 0 or more.
            return Buffs.GetDuration("help_viewers_fail_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }



    /// <summary>
    /// The second help-viewers pair uses keys with a 2 in them. These keys do not overlap with the
    /// first pair.
    /// </summary>
    public class StreamScoreTextScript_standard_help_viewers2_success : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Passes only on help_viewers2_success_check, which is read here and by the noob and
            // troll variants.
            return Buffs.GetDuration("help_viewers2_success_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_standard_help_viewers2_fail : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Second-round failure check, independent of the first-round fail key.
            return Buffs.GetDuration("help_viewers2_fail_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }



    /// <summary>
    /// The third help-viewers pair, again with its own keys.
    /// </summary>
    public class StreamScoreTextScript_standard_help_viewers3_success : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // help_viewers3_success_check is shared with the noob and troll classes.
            return Buffs.GetDuration("help_viewers3_success_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_standard_help_viewers3_fail : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Third-round failure check. For example, 0 passes and -1 fails.
            return Buffs.GetDuration("help_viewers3_fail_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }



    /// <summary>
    /// Noob help-viewers scripts reuse the standard keys one for one.
    /// </summary>
    public class StreamScoreTextScript_noob_help_viewers_success : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Same first-round success key as the standard class, so both return the same value.
            return Buffs.GetDuration("help_viewers_success_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_noob_help_viewers_fail : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Noob first-round failure check.
            return Buffs.GetDuration("help_viewers_fail_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }



    public class StreamScoreTextScript_noob_help_viewers2_success : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Noob second-round success check.
            return Buffs.GetDuration("help_viewers2_success_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_noob_help_viewers2_fail : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Noob second-round failure check.
            return Buffs.GetDuration("help_viewers2_fail_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }



    public class StreamScoreTextScript_noob_help_viewers3_success : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Noob third-round success check.
            return Buffs.GetDuration("help_viewers3_success_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_noob_help_viewers3_fail : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Noob third-round failure check.
            return Buffs.GetDuration("help_viewers3_fail_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }



    /// <summary>
    /// Troll help-viewers scripts, again on the shared keys.
    /// </summary>
    public class StreamScoreTextScript_troll_help_viewers_success : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Troll first-round success check.
            return Buffs.GetDuration("help_viewers_success_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_troll_help_viewers_fail : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Troll first-round failure check.
            return Buffs.GetDuration("help_viewers_fail_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }



    public class StreamScoreTextScript_troll_help_viewers2_success : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Troll second-round success check.
            return Buffs.GetDuration("help_viewers2_success_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_troll_help_viewers2_fail : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Troll second-round failure check.
            return Buffs.GetDuration("help_viewers2_fail_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }



    public class StreamScoreTextScript_troll_help_viewers3_success : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Troll third-round success check.
            return Buffs.GetDuration("help_viewers3_success_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_troll_help_viewers3_fail : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Troll third-round failure check.
            return Buffs.GetDuration("help_viewers3_fail_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }



    /// <summary>
    /// The showlover help-viewers pair reads the same first-round keys as the standard, noob and
    /// troll pairs.
    /// </summary>
    public class StreamScoreTextScript_showlover_help_viewers_success : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Showlover first-round success check. It is true whenever the shared success buff
            // reports 0 or more.
            return Buffs.GetDuration("help_viewers_success_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

    public class StreamScoreTextScript_showlover_help_viewers_fail : StreamScoreTextScript
    {
        //条件
        public override bool CheckCondition()
        {
            // Showlover first-round failure check on the shared fail key. A negative duration is
            // the only result that returns false.
            return Buffs.GetDuration("help_viewers_fail_check") >= 0;
        }

        //得分时
        public override void OnScored()
        {

        }
    }

}
