/*
 * Turns stored tourney results into yes-or-no conditions, with one StreamScoreTextScript subclass
 * for each combination of prefix group (standard, noob, troll, showlover, gamer), tourney tier and
 * placing. Each CheckCondition asks Buffs.GetDuration for one fixed key and is satisfied when the
 * result is zero or greater, so a negative result is the only way to fail. The key is built only
 * from tier and placing, never from the prefix group. As a result, classes in different groups
 * with the same tier and placing read the same Buffs entry and give the same answer at the same
 * moment. None of the classes holds fields, so any state they depend on lives behind Buffs.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.Events;
using StreamGame.Schedule;

#region rank_elim_1

namespace StreamScoreTextScripts
{
    /// <summary>
    /// Its condition depends only on the "local_tourney_fail_check" entry. The noob, troll,
    /// showlover and gamer local_tourney_fail classes read that same key, so all of them pass or
    /// fail together.
    /// </summary>
    public class StreamScoreTextScript_standard_local_tourney_fail : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // The interpolated string has no holes, so the key is a fixed literal. The >= 0 test
            // counts zero as satisfied: a duration of 2 or 0 returns true, while -1 returns false.
            return Buffs.GetDuration($"local_tourney_fail_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Reads "regional_tourney_1st_check", the same key as the noob, troll, showlover and gamer
    /// regional_tourney_1st classes, so they report the same result on any single call.
    /// </summary>
    public class StreamScoreTextScript_standard_regional_tourney_1st : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // Zero passes the check because of >=. For example, GetDuration giving 0 yields true
            // and giving -3 yields false; changing to > 0 would flip the zero case.
            return Buffs.GetDuration($"regional_tourney_1st_check") >= 0;
        }
     
        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Keyed on "regional_tourney_2nd_check"; the standard prefix does not enter the key, so the
    /// noob, troll and showlover 2nd-place regional classes answer identically.
    /// </summary>
    public class StreamScoreTextScript_standard_regional_tourney_2nd : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // True for any non-negative duration, such as 5 or 0, and false for any negative one,
            // such as -1.
            return Buffs.GetDuration($"regional_tourney_2nd_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Checks "regional_tourney_3rd_check", a key shared with the 3rd-place regional classes of the
    /// noob, troll and showlover groups.
    /// </summary>
    public class StreamScoreTextScript_standard_regional_tourney_3rd : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // The key is a constant string despite the $ prefix. Renaming it here would split this
            // class from the others that read the same Buffs entry.
            return Buffs.GetDuration($"regional_tourney_3rd_check") >= 0;
        }
        
        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Depends on "regional_tourney_4th_check"; the noob, troll and showlover regional_tourney_4th
    /// classes read the same key and give the same answer.
    /// </summary>
    public class StreamScoreTextScript_standard_regional_tourney_4th : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // A duration of 0 still satisfies the condition; only a value below zero, such as -1,
            // makes it false.
            return Buffs.GetDuration($"regional_tourney_4th_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Uses the "regional_tourney_5_6_check" key, one entry covering the 5_6 placing, which is
    /// shared with the matching noob, troll and showlover classes.
    /// </summary>
    public class StreamScoreTextScript_standard_regional_tourney_5_6 : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // Returns true when Buffs reports 0 or more for the 5_6 regional key, for example 1
            // gives true and -2 gives false.
            return Buffs.GetDuration($"regional_tourney_5_6_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Reads "regional_tourney_7_8_check", the same entry as the 7_8 regional classes of the noob,
    /// troll and showlover groups.
    /// </summary>
    public class StreamScoreTextScript_standard_regional_tourney_7_8 : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // The >= 0 boundary means a duration of exactly zero passes; negatives fail.
            return Buffs.GetDuration($"regional_tourney_7_8_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Keyed on "regional_tourney_fail_check", shared with the regional fail classes in the noob,
    /// troll and showlover groups.
    /// </summary>
    public class StreamScoreTextScript_standard_regional_tourney_fail : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // True for a duration of 0 or any positive value; false for -1 or lower.
            return Buffs.GetDuration($"regional_tourney_fail_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// The world tier begins here. The condition reads "world_tourney_1st_check", the same key as
    /// the noob, troll and showlover world_tourney_1st classes.
    /// </summary>
    public class StreamScoreTextScript_standard_world_tourney_1st : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // A GetDuration result of 4 or 0 returns true; -1 returns false. The key string is a
            // fixed literal.
            return Buffs.GetDuration($"world_tourney_1st_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Checks "world_tourney_2nd_check", which the 2nd-place world classes of the other prefix
    /// groups also read.
    /// </summary>
    public class StreamScoreTextScript_standard_world_tourney_2nd : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // The comparison includes zero, so an entry reporting exactly 0 still satisfies the
            // condition.
            return Buffs.GetDuration($"world_tourney_2nd_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Depends on "world_tourney_3rd_check"; every shown world_tourney_3rd class uses that key, so
    /// they agree.
    /// </summary>
    public class StreamScoreTextScript_standard_world_tourney_3rd : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // Returns true for non-negative durations such as 0 or 7, and false for negative ones
            // such as -1.
            return Buffs.GetDuration($"world_tourney_3rd_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Reads "world_tourney_4th_check", a key shared with the world_tourney_4th classes in the
    /// noob, troll and showlover groups.
    /// </summary>
    public class StreamScoreTextScript_standard_world_tourney_4th : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // Only a negative duration makes this false; 0 counts as met because of >=.
            return Buffs.GetDuration($"world_tourney_4th_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Uses "world_tourney_5_6_check", the same entry read by the other groups' world_tourney_5_6
    /// classes.
    /// </summary>
    public class StreamScoreTextScript_standard_world_tourney_5_6 : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // For example, GetDuration giving 0 yields true and giving -5 yields false.
            return Buffs.GetDuration($"world_tourney_5_6_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Keyed on "world_tourney_7_8_check", which is shared with the noob, troll and showlover
    /// world_tourney_7_8 classes.
    /// </summary>
    public class StreamScoreTextScript_standard_world_tourney_7_8 : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // A result of zero or more satisfies the check; the key is a constant string with no
            // interpolated parts.
            return Buffs.GetDuration($"world_tourney_7_8_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Only the world tier has a 9_12 key. This class reads "world_tourney_9_12_check", like the
    /// 9_12 classes of the noob, troll and showlover groups.
    /// </summary>
    public class StreamScoreTextScript_standard_world_tourney_9_12 : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // True when the 9_12 world entry reports 0 or more, for example 2 gives true and -1
            // gives false.
            return Buffs.GetDuration($"world_tourney_9_12_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Checks "world_tourney_fail_check", shared with the world fail classes in the noob, troll and
    /// showlover groups.
    /// </summary>
    public class StreamScoreTextScript_standard_world_tourney_fail : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // The >= 0 test treats an exact 0 as satisfied; any negative value returns false.
            return Buffs.GetDuration($"world_tourney_fail_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// The noob group begins here. Its local_tourney_1st condition reads "local_tourney_1st_check",
    /// the same key as the troll, showlover and gamer local_tourney_1st classes.
    /// </summary>
    public class StreamScoreTextScript_noob_local_tourney_1st : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // Returns true for a duration of 0 or more, such as 3, and false for -1. The key
            // carries no group name, so noob shares it.
            return Buffs.GetDuration($"local_tourney_1st_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Depends on "local_tourney_2nd_check", which the troll, showlover and gamer 2nd-place local
    /// classes also read.
    /// </summary>
    public class StreamScoreTextScript_noob_local_tourney_2nd : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // A duration of exactly 0 passes because the comparison is >=, not >.
            return Buffs.GetDuration($"local_tourney_2nd_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Reads "local_tourney_3rd_check", shared with the 3rd-place local classes of the troll,
    /// showlover and gamer groups.
    /// </summary>
    public class StreamScoreTextScript_noob_local_tourney_3rd : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // False only when GetDuration returns a negative number, such as -1; 0 and above give
            // true.
            return Buffs.GetDuration($"local_tourney_3rd_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Uses "local_tourney_4th_check", the same entry as the troll, showlover and gamer
    /// local_tourney_4th classes.
    /// </summary>
    public class StreamScoreTextScript_noob_local_tourney_4th : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // For example, a result of 1 or 0 returns true and a result of -2 returns false.
            return Buffs.GetDuration($"local_tourney_4th_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Keyed on "local_tourney_5_6_check", which the troll, showlover and gamer 5_6 local classes
    /// share.
    /// </summary>
    public class StreamScoreTextScript_noob_local_tourney_5_6 : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // The $ string has no holes, so the key is fixed; any non-negative duration satisfies
            // the condition.
            return Buffs.GetDuration($"local_tourney_5_6_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Reads "local_tourney_7_8_check", the same key as the 7_8 local classes in the troll,
    /// showlover and gamer groups.
    /// </summary>
    public class StreamScoreTextScript_noob_local_tourney_7_8 : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // Zero counts as met; for example, 0 gives true and -1 gives false.
            return Buffs.GetDuration($"local_tourney_7_8_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Checks "local_tourney_fail_check", the same entry read by the standard, troll, showlover and
    /// gamer local fail classes, so all five agree.
    /// </summary>
    public class StreamScoreTextScript_noob_local_tourney_fail : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // True for a duration of 0 or more and false for any negative duration.
            return Buffs.GetDuration($"local_tourney_fail_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Depends on "regional_tourney_1st_check", shared with the standard, troll, showlover and
    /// gamer regional_tourney_1st classes.
    /// </summary>
    public class StreamScoreTextScript_noob_regional_tourney_1st : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // A GetDuration result of 0 returns true; -1 returns false.
            return Buffs.GetDuration($"regional_tourney_1st_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Reads "regional_tourney_2nd_check", the same key as the standard, troll and showlover
    /// regional_tourney_2nd classes.
    /// </summary>
    public class StreamScoreTextScript_noob_regional_tourney_2nd : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // Because of >=, a zero duration satisfies the check; only values below zero fail.
            return Buffs.GetDuration($"regional_tourney_2nd_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Uses "regional_tourney_3rd_check", which the standard, troll and showlover 3rd-place
    /// regional classes also read.
    /// </summary>
    public class StreamScoreTextScript_noob_regional_tourney_3rd : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // For example, 6 or 0 gives true and -1 gives false; the key is a constant literal.
            return Buffs.GetDuration($"regional_tourney_3rd_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Keyed on "regional_tourney_4th_check", shared with the standard, troll and showlover
    /// regional_tourney_4th classes.
    /// </summary>
    public class StreamScoreTextScript_noob_regional_tourney_4th : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // Returns true whenever the 4th-place regional entry reports a non-negative duration.
            return Buffs.GetDuration($"regional_tourney_4th_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Checks "regional_tourney_5_6_check", the same entry as the 5_6 regional classes of the
    /// standard, troll and showlover groups.
    /// </summary>
    public class StreamScoreTextScript_noob_regional_tourney_5_6 : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // A value of exactly 0 passes; a value of -1 fails.
            return Buffs.GetDuration($"regional_tourney_5_6_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Reads "regional_tourney_7_8_check", shared with the standard, troll and showlover
    /// regional_tourney_7_8 classes.
    /// </summary>
    public class StreamScoreTextScript_noob_regional_tourney_7_8 : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // False only for negative durations; 0 and positive values make the condition true.
            return Buffs.GetDuration($"regional_tourney_7_8_check") >= 0;
        }
        
        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Depends on "regional_tourney_fail_check", the key also read by the standard, troll and
    /// showlover regional fail classes.
    /// </summary>
    public class StreamScoreTextScript_noob_regional_tourney_fail : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // For example, GetDuration giving 0 yields true and giving -4 yields false.
            return Buffs.GetDuration($"regional_tourney_fail_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Uses "world_tourney_1st_check", shared with the standard, troll and showlover
    /// world_tourney_1st classes.
    /// </summary>
    public class StreamScoreTextScript_noob_world_tourney_1st : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // The >= 0 comparison makes zero a passing value; negatives return false.
            return Buffs.GetDuration($"world_tourney_1st_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Keyed on "world_tourney_2nd_check", the same entry as the standard, troll and showlover
    /// 2nd-place world classes.
    /// </summary>
    public class StreamScoreTextScript_noob_world_tourney_2nd : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // True for 0 or any positive duration, false for -1 and below.
            return Buffs.GetDuration($"world_tourney_2nd_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Reads "world_tourney_3rd_check", which the standard, troll and showlover world_tourney_3rd
    /// classes also check.
    /// </summary>
    public class StreamScoreTextScript_noob_world_tourney_3rd : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // A result of 2 or 0 returns true; -1 returns false. The key string is fixed.
            return Buffs.GetDuration($"world_tourney_3rd_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Checks "world_tourney_4th_check", shared with the 4th-place world classes of the standard,
    /// troll and showlover groups.
    /// </summary>
    public class StreamScoreTextScript_noob_world_tourney_4th : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // Zero satisfies the condition because the test is >=; only negative values fail.
            return Buffs.GetDuration($"world_tourney_4th_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Depends on "world_tourney_5_6_check", the same key as the standard, troll and showlover
    /// world_tourney_5_6 classes.
    /// </summary>
    public class StreamScoreTextScript_noob_world_tourney_5_6 : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // For example, 0 gives true and -1 gives false.
            return Buffs.GetDuration($"world_tourney_5_6_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Uses "world_tourney_7_8_check", shared with the standard, troll and showlover 7_8 world
    /// classes.
    /// </summary>
    public class StreamScoreTextScript_noob_world_tourney_7_8 : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // Returns true whenever the 7_8 world entry reports a duration of zero or more.
            return Buffs.GetDuration($"world_tourney_7_8_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Reads "world_tourney_9_12_check", the same entry as the standard, troll and showlover
    /// world_tourney_9_12 classes.
    /// </summary>
    public class StreamScoreTextScript_noob_world_tourney_9_12 : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // A duration of 0 passes and -1 fails; the key has no interpolated parts.
            return Buffs.GetDuration($"world_tourney_9_12_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Keyed on "world_tourney_fail_check", shared with the standard, troll and showlover world
    /// fail classes.
    /// </summary>
    public class StreamScoreTextScript_noob_world_tourney_fail : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // True for non-negative durations such as 0 or 3; false for negative ones.
            return Buffs.GetDuration($"world_tourney_fail_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// The troll group begins here. It reads "local_tourney_1st_check", the same key as the noob,
    /// showlover and gamer local_tourney_1st classes.
    /// </summary>
    public class StreamScoreTextScript_troll_local_tourney_1st : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // A GetDuration result of 0 satisfies the check because of >=; -1 does not.
            return Buffs.GetDuration($"local_tourney_1st_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Depends on "local_tourney_2nd_check", shared with the noob, showlover and gamer 2nd-place
    /// local classes.
    /// </summary>
    public class StreamScoreTextScript_troll_local_tourney_2nd : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // For example, 1 or 0 returns true and -2 returns false.
            return Buffs.GetDuration($"local_tourney_2nd_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Uses "local_tourney_3rd_check", which the noob, showlover and gamer local_tourney_3rd
    /// classes also read.
    /// </summary>
    public class StreamScoreTextScript_troll_local_tourney_3rd : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // False only when the duration is below zero.
            return Buffs.GetDuration($"local_tourney_3rd_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Checks "local_tourney_4th_check", the same entry as the noob, showlover and gamer
    /// local_tourney_4th classes.
    /// </summary>
    public class StreamScoreTextScript_troll_local_tourney_4th : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // Zero counts as met; for example, 0 gives true and -1 gives false.
            return Buffs.GetDuration($"local_tourney_4th_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Reads "local_tourney_5_6_check", shared with the 5_6 local classes of the noob, showlover
    /// and gamer groups.
    /// </summary>
    public class StreamScoreTextScript_troll_local_tourney_5_6 : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // Returns true for any non-negative duration of the 5_6 local key.
            return Buffs.GetDuration($"local_tourney_5_6_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Keyed on "local_tourney_7_8_check", the same key as the noob, showlover and gamer
    /// local_tourney_7_8 classes.
    /// </summary>
    public class StreamScoreTextScript_troll_local_tourney_7_8 : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // A result of 0 passes and -3 fails; the key is a fixed string.
            return Buffs.GetDuration($"local_tourney_7_8_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Depends on "local_tourney_fail_check", read by the standard, noob, showlover and gamer local
    /// fail classes as well.
    /// </summary>
    public class StreamScoreTextScript_troll_local_tourney_fail : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // True for a duration of zero or more; any negative value returns false.
            return Buffs.GetDuration($"local_tourney_fail_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Uses "regional_tourney_1st_check", shared with the standard, noob, showlover and gamer
    /// regional_tourney_1st classes.
    /// </summary>
    public class StreamScoreTextScript_troll_regional_tourney_1st : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // For example, 0 gives true and -1 gives false because the comparison includes zero.
            return Buffs.GetDuration($"regional_tourney_1st_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Checks "regional_tourney_2nd_check", the same entry as the standard, noob and showlover
    /// regional_tourney_2nd classes.
    /// </summary>
    public class StreamScoreTextScript_troll_regional_tourney_2nd : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // Only a negative duration makes this false.
            return Buffs.GetDuration($"regional_tourney_2nd_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Reads "regional_tourney_3rd_check", shared with the standard, noob and showlover 3rd-place
    /// regional classes.
    /// </summary>
    public class StreamScoreTextScript_troll_regional_tourney_3rd : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // A duration of 5 or 0 returns true; -1 returns false.
            return Buffs.GetDuration($"regional_tourney_3rd_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Keyed on "regional_tourney_4th_check", the same key as the standard, noob and showlover
    /// regional_tourney_4th classes.
    /// </summary>
    public class StreamScoreTextScript_troll_regional_tourney_4th : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // Zero satisfies the >= test; negatives do not.
            return Buffs.GetDuration($"regional_tourney_4th_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Depends on "regional_tourney_5_6_check", shared with the standard, noob and showlover 5_6
    /// regional classes.
    /// </summary>
    public class StreamScoreTextScript_troll_regional_tourney_5_6 : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // For example, GetDuration giving 0 yields true and giving -1 yields false.
            return Buffs.GetDuration($"regional_tourney_5_6_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Uses "regional_tourney_7_8_check", which the standard, noob and showlover
    /// regional_tourney_7_8 classes also read.
    /// </summary>
    public class StreamScoreTextScript_troll_regional_tourney_7_8 : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // True for non-negative durations of the 7_8 regional key.
            return Buffs.GetDuration($"regional_tourney_7_8_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Checks "regional_tourney_fail_check", the same entry as the standard, noob and showlover
    /// regional fail classes.
    /// </summary>
    public class StreamScoreTextScript_troll_regional_tourney_fail : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // A result of exactly 0 passes; -1 fails.
            return Buffs.GetDuration($"regional_tourney_fail_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Reads "world_tourney_1st_check", shared with the standard, noob and showlover
    /// world_tourney_1st classes.
    /// </summary>
    public class StreamScoreTextScript_troll_world_tourney_1st : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // Returns true for 0 or above and false below zero; the key is a constant literal.
            return Buffs.GetDuration($"world_tourney_1st_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Keyed on "world_tourney_2nd_check", the same key as the standard, noob and showlover
    /// 2nd-place world classes.
    /// </summary>
    public class StreamScoreTextScript_troll_world_tourney_2nd : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // For example, 2 or 0 gives true and -1 gives false.
            return Buffs.GetDuration($"world_tourney_2nd_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Depends on "world_tourney_3rd_check", shared with the standard, noob and showlover
    /// world_tourney_3rd classes.
    /// </summary>
    public class StreamScoreTextScript_troll_world_tourney_3rd : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // Only negative durations fail this check; zero passes.
            return Buffs.GetDuration($"world_tourney_3rd_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Uses "world_tourney_4th_check", which the standard, noob and showlover world_tourney_4th
    /// classes also read.
    /// </summary>
    public class StreamScoreTextScript_troll_world_tourney_4th : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // True when the 4th-place world entry reports zero or more.
            return Buffs.GetDuration($"world_tourney_4th_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Checks "world_tourney_5_6_check", the same entry as the standard, noob and showlover 5_6
    /// world classes.
    /// </summary>
    public class StreamScoreTextScript_troll_world_tourney_5_6 : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // For example, 0 gives true and -2 gives false.
            return Buffs.GetDuration($"world_tourney_5_6_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Reads "world_tourney_7_8_check", shared with the standard, noob and showlover
    /// world_tourney_7_8 classes.
    /// </summary>
    public class StreamScoreTextScript_troll_world_tourney_7_8 : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // A duration of zero passes because the test is >=; negatives return false.
            return Buffs.GetDuration($"world_tourney_7_8_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Keyed on "world_tourney_9_12_check", the same key as the standard, noob and showlover
    /// world_tourney_9_12 classes.
    /// </summary>
    public class StreamScoreTextScript_troll_world_tourney_9_12 : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // True for 0 or more on the 9_12 world key; false for -1 and below.
            return Buffs.GetDuration($"world_tourney_9_12_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Depends on "world_tourney_fail_check", shared with the standard, noob and showlover world
    /// fail classes.
    /// </summary>
    public class StreamScoreTextScript_troll_world_tourney_fail : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // For example, a result of 0 returns true and a result of -1 returns false.
            return Buffs.GetDuration($"world_tourney_fail_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// The showlover group begins here. It reads "local_tourney_1st_check", the same key as the
    /// noob, troll and gamer local_tourney_1st classes.
    /// </summary>
    public class StreamScoreTextScript_showlover_local_tourney_1st : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // Zero satisfies the check; only negative durations return false.
            return Buffs.GetDuration($"local_tourney_1st_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Uses "local_tourney_2nd_check", shared with the noob, troll and gamer 2nd-place local
    /// classes.
    /// </summary>
    public class StreamScoreTextScript_showlover_local_tourney_2nd : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // For example, 3 or 0 gives true and -1 gives false.
            return Buffs.GetDuration($"local_tourney_2nd_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Checks "local_tourney_3rd_check", the same entry as the noob, troll and gamer
    /// local_tourney_3rd classes.
    /// </summary>
    public class StreamScoreTextScript_showlover_local_tourney_3rd : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // True for any non-negative duration of the 3rd-place local key.
            return Buffs.GetDuration($"local_tourney_3rd_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Reads "local_tourney_4th_check", shared with the noob, troll and gamer local_tourney_4th
    /// classes.
    /// </summary>
    public class StreamScoreTextScript_showlover_local_tourney_4th : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // A result of exactly 0 passes; -1 fails.
            return Buffs.GetDuration($"local_tourney_4th_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Keyed on "local_tourney_5_6_check", the same key as the noob, troll and gamer 5_6 local
    /// classes.
    /// </summary>
    public class StreamScoreTextScript_showlover_local_tourney_5_6 : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // Returns false only for negative durations; the key is a fixed literal.
            return Buffs.GetDuration($"local_tourney_5_6_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Depends on "local_tourney_7_8_check", shared with the noob, troll and gamer
    /// local_tourney_7_8 classes.
    /// </summary>
    public class StreamScoreTextScript_showlover_local_tourney_7_8 : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // For example, 0 gives true and -1 gives false.
            return Buffs.GetDuration($"local_tourney_7_8_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Uses "local_tourney_fail_check", which the standard, noob, troll and gamer local fail
    /// classes also read.
    /// </summary>
    public class StreamScoreTextScript_showlover_local_tourney_fail : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // True for zero or more; false for any negative duration.
            return Buffs.GetDuration($"local_tourney_fail_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Checks "regional_tourney_1st_check", the same entry as the standard, noob, troll and gamer
    /// regional_tourney_1st classes.
    /// </summary>
    public class StreamScoreTextScript_showlover_regional_tourney_1st : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // A duration of 0 passes because of >=; -1 does not.
            return Buffs.GetDuration($"regional_tourney_1st_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Reads "regional_tourney_2nd_check", shared with the standard, noob and troll
    /// regional_tourney_2nd classes.
    /// </summary>
    public class StreamScoreTextScript_showlover_regional_tourney_2nd : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // For example, 4 or 0 returns true and -1 returns false.
            return Buffs.GetDuration($"regional_tourney_2nd_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Keyed on "regional_tourney_3rd_check", the same key as the standard, noob and troll
    /// 3rd-place regional classes.
    /// </summary>
    public class StreamScoreTextScript_showlover_regional_tourney_3rd : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // Only negative durations make this false.
            return Buffs.GetDuration($"regional_tourney_3rd_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Depends on "regional_tourney_4th_check", shared with the standard, noob and troll
    /// regional_tourney_4th classes.
    /// </summary>
    public class StreamScoreTextScript_showlover_regional_tourney_4th : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // True when the 4th-place regional entry reports zero or more.
            return Buffs.GetDuration($"regional_tourney_4th_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Uses "regional_tourney_5_6_check", which the standard, noob and troll 5_6 regional classes
    /// also read.
    /// </summary>
    public class StreamScoreTextScript_showlover_regional_tourney_5_6 : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // For example, 0 gives true and -2 gives false.
            return Buffs.GetDuration($"regional_tourney_5_6_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Checks "regional_tourney_7_8_check", the same entry as the standard, noob and troll
    /// regional_tourney_7_8 classes.
    /// </summary>
    public class StreamScoreTextScript_showlover_regional_tourney_7_8 : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // Zero satisfies the test; any value below zero returns false.
            return Buffs.GetDuration($"regional_tourney_7_8_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Reads "regional_tourney_fail_check", shared with the standard, noob and troll regional fail
    /// classes.
    /// </summary>
    public class StreamScoreTextScript_showlover_regional_tourney_fail : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // True for non-negative durations and false for negative ones, for example -1.
            return Buffs.GetDuration($"regional_tourney_fail_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Keyed on "world_tourney_1st_check", the same key as the standard, noob and troll
    /// world_tourney_1st classes.
    /// </summary>
    public class StreamScoreTextScript_showlover_world_tourney_1st : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // A result of 0 passes; -1 fails. The key is a constant string.
            return Buffs.GetDuration($"world_tourney_1st_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Depends on "world_tourney_2nd_check", shared with the standard, noob and troll 2nd-place
    /// world classes.
    /// </summary>
    public class StreamScoreTextScript_showlover_world_tourney_2nd : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // For example, 1 or 0 gives true and -1 gives false.
            return Buffs.GetDuration($"world_tourney_2nd_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Uses "world_tourney_3rd_check", which the standard, noob and troll world_tourney_3rd classes
    /// also read.
    /// </summary>
    public class StreamScoreTextScript_showlover_world_tourney_3rd : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // Only a negative duration returns false.
            return Buffs.GetDuration($"world_tourney_3rd_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Checks "world_tourney_4th_check", the same entry as the standard, noob and troll
    /// world_tourney_4th classes.
    /// </summary>
    public class StreamScoreTextScript_showlover_world_tourney_4th : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // True when the 4th-place world entry reports zero or more.
            return Buffs.GetDuration($"world_tourney_4th_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Reads "world_tourney_5_6_check", shared with the standard, noob and troll 5_6 world classes.
    /// </summary>
    public class StreamScoreTextScript_showlover_world_tourney_5_6 : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // For example, 0 returns true and -3 returns false.
            return Buffs.GetDuration($"world_tourney_5_6_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Keyed on "world_tourney_7_8_check", the same key as the standard, noob and troll
    /// world_tourney_7_8 classes.
    /// </summary>
    public class StreamScoreTextScript_showlover_world_tourney_7_8 : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // A zero duration satisfies the >= test; negatives fail.
            return Buffs.GetDuration($"world_tourney_7_8_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Depends on "world_tourney_9_12_check", shared with the standard, noob and troll
    /// world_tourney_9_12 classes.
    /// </summary>
    public class StreamScoreTextScript_showlover_world_tourney_9_12 : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // True for 0 or more on the 9_12 world key.
            return Buffs.GetDuration($"world_tourney_9_12_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Uses "world_tourney_fail_check", which the standard, noob and troll world fail classes also
    /// read.
    /// </summary>
    public class StreamScoreTextScript_showlover_world_tourney_fail : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // For example, 0 gives true and -1 gives false.
            return Buffs.GetDuration($"world_tourney_fail_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// The gamer group begins here. It reads "local_tourney_1st_check", the same key as the noob,
    /// troll and showlover local_tourney_1st classes.
    /// </summary>
    public class StreamScoreTextScript_gamer_local_tourney_1st : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // Zero counts as met because of >=; only negative values fail.
            return Buffs.GetDuration($"local_tourney_1st_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Checks "local_tourney_2nd_check", shared with the noob, troll and showlover 2nd-place local
    /// classes.
    /// </summary>
    public class StreamScoreTextScript_gamer_local_tourney_2nd : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // For example, 2 or 0 returns true and -1 returns false.
            return Buffs.GetDuration($"local_tourney_2nd_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Reads "local_tourney_3rd_check", the same entry as the noob, troll and showlover
    /// local_tourney_3rd classes.
    /// </summary>
    public class StreamScoreTextScript_gamer_local_tourney_3rd : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // True for any non-negative duration of the 3rd-place local key.
            return Buffs.GetDuration($"local_tourney_3rd_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Keyed on "local_tourney_4th_check", shared with the noob, troll and showlover
    /// local_tourney_4th classes.
    /// </summary>
    public class StreamScoreTextScript_gamer_local_tourney_4th : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // A result of exactly 0 passes; -1 fails.
            return Buffs.GetDuration($"local_tourney_4th_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Depends on "local_tourney_5_6_check", the same key as the noob, troll and showlover 5_6
    /// local classes.
    /// </summary>
    public class StreamScoreTextScript_gamer_local_tourney_5_6 : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // Returns false only when GetDuration is negative; the key is a fixed literal.
            return Buffs.GetDuration($"local_tourney_5_6_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Uses "local_tourney_7_8_check", shared with the noob, troll and showlover local_tourney_7_8
    /// classes.
    /// </summary>
    public class StreamScoreTextScript_gamer_local_tourney_7_8 : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // For example, 0 gives true and -1 gives false.
            return Buffs.GetDuration($"local_tourney_7_8_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Checks "local_tourney_fail_check", the same entry as the standard, noob, troll and showlover
    /// local fail classes, so all five agree on any single call.
    /// </summary>
    public class StreamScoreTextScript_gamer_local_tourney_fail : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // True for zero or any positive duration; false for any negative one.
            return Buffs.GetDuration($"local_tourney_fail_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion

#region rank_elim_1
namespace StreamScoreTextScripts
{

    /// <summary>
    /// Reads "regional_tourney_1st_check", shared with the standard, noob, troll and showlover
    /// regional_tourney_1st classes.
    /// </summary>
    public class StreamScoreTextScript_gamer_regional_tourney_1st : StreamScoreTextScript
    {
        //========================================
        // CheckMethods
        //========================================

        public override bool CheckCondition()
        {
            // A GetDuration result of 0 satisfies the condition and -1 does not; the $ string has
            // no holes, so the key never varies.
            return Buffs.GetDuration($"regional_tourney_1st_check") >= 0;
        }

        // 条件を満たしている時
        public override void OnScored()
        {
        }
    }
}
#endregion
