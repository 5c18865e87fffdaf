/*
 * Registers each achievement as an id paired with a parameterless predicate over game state: day
 * count, buffs, equipped or owned items, streamer stats, global flags and the game-over id. The
 * constructor only builds and passes these closures to Achievement; it never evaluates them
 * itself, so every condition reads whatever state exists when it is later called.
 */
using System.Linq;
using StreamGame.Achievements;
using StreamGame.Base;
using StreamGame.Items;
using StreamGame.Util;

// ReSharper disable once CheckNamespace
namespace AchievementScripts {
    public class AchievementsScript : AchievementsScriptBase {
        public AchievementsScript() {
            // Needs more than seven days since the start and a negative duration for good_parents,
            // the same "< 0" duration test the event scripts apply to voice_gone_debuff.
            Achievement("ACHIEVEMENT_PARENTS", () => DayFromStart > 7 && Buffs.GetDuration("good_parents") < 0);
            // Five or more base stars in any single genre is enough, and other genres are not
            // checked.
            Achievement("ACHIEVEMENT_5STARS", () => EnumHelper<Genre>.All.Any(g => Genres.GetStar(g).Base >= 5));
            // Only the item currently in the Mouse slot counts, by exact id match, unlike the
            // HasItem check on the next line, which looks at owned items.
            Achievement("ACHIEVEMENT_3IN1", () => Inventory.GetItemInSlot(EquipmentSlotType.Mouse) == "mouse_31");
            Achievement("ACHIEVEMENT_BEST_PC", () => Inventory.HasItem("pc_4"));
            // Both cash thresholds read MaxCash rather than Cash, so any state with MaxCash at
            // 50000 or more satisfies this one and the next.
            Achievement("ACHIEVEMENT_CASH_10000", () => Streamer.MaxCash >= 10000);
            Achievement("ACHIEVEMENT_CASH_50000", () => Streamer.MaxCash >= 50000);
            Achievement("ACHIEVEMENT_MODERATOR", () => Globals.IsSet("first_moderator_added"));
            Achievement("ACHIEVEMENT_SCORE11", () => StreamSchedule.MaxScore >= 11);
            // Any single skill whose Total reaches 100 is enough; the other skills are not
            // checked.
            Achievement("ACHIEVEMENT_SKILL_100", () => EnumHelper<Skill>.All.Any(s => Streamer.GetSkill(s).Total >= 100));
            Achievement("ACHIEVEMENT_SWAT", () => Globals.IsSet("event_swatted"));
            // Either of two unrelated flags unlocks this.
            Achievement("ACHIEVEMENT_JAIL", () => Globals.IsSet("anonym_6_jail") || Globals.IsSet("charity_takemoney_fail"));
            Achievement("ACHIEVEMENT_SECT", () => Globals.IsSet("knock_knock_hooked"));
            Achievement("ACHIEVEMENT_TECH_SPENT", () => Technologies.TechnologyPointsSpent >= 1000);
            Achievement("ACHIEVEMENT_PARTNERSHIP", () => Streamer.GetMechanic(EnabledMechanic.Subscribers));
            Achievement("ACHIEVEMENT_10_SUBS", () => Channel.MaxSubscribersCount >= 10);
            // The five ending achievements here and below each compare GameOverId to one exact
            // string, so at most one of them can hold at a time.
            Achievement("ACHIEVEMENT_ENDING_TOP_COMMENT", () => GameOverId == "top_comment");
            Achievement("ACHIEVEMENT_ENDING_BAN", () => GameOverId == "ban");
            Achievement("ACHIEVEMENT_ENDING_TIME", () => GameOverId == "time");
            // Winning the regional or world tourney also counts, even if the local flag was never
            // set.
            Achievement("ACHIEVEMENT_TOURNEY_LOCAL", () => Globals.IsSet("tourney_local_won") || Globals.IsSet("tourney_regional_won") || Globals.IsSet("tourney_world_won"));
            Achievement("ACHIEVEMENT_COOK_COMPUTER", () => Globals.IsSet("computer_cooked"));
            Achievement("ACHIEVEMENT_FAST_FOOD", () => Globals.IsSet("money_out_work"));
            Achievement("ACHIEVEMENT_ENDING_BANKRUPT", () => GameOverId == "bankrupt");
            Achievement("ACHIEVEMENT_ENDING_DEAD", () => GameOverId == "dead");
            Achievement("ACHIEVEMENT_ROBBERY", () => Globals.IsSet("event_robbery"));
            Achievement("ACHIEVEMENT_SPEEDRUN_RECORD", () => Globals.IsSet("speedrun_record_world"));
            // All three advice actions must each be at level 8 or higher; one at 7 blocks it.
            Achievement("ACHIEVEMENT_ADVICE_MASTER", () => StreamerActions.GetLevel("help_viewers_with_advice") >= 8 && StreamerActions.GetLevel("help_viewers_with_advice_2") >= 8 && StreamerActions.GetLevel("help_viewers_with_advice_3") >= 8);
            Achievement("ACHIEVEMENT_ACTION_LEVEL_10", () => StreamerActions.MaxActionLevel >= 10);
            Achievement("ACHIEVEMENT_LEVEL_5", () => Streamer.Level >= 5);
            // Needs worm_phase above 1, so phase 2 or later, together with the worm_frozen flag.
            Achievement("ACHIEVEMENT_WORM", () => Globals.Get<int>("worm_phase") > 1 && Globals.IsSet("worm_frozen"));
            Achievement("ACHIEVEMENT_KREYGASM", () => Globals.IsSet("kreygasm"));
            Achievement("ACHIEVEMENT_ENRAGE", () => Streamer.EnrageCount >= 10);
            Achievement("ACHIEVEMENT_MINIGAME_WON", () => GameEvents.MinigameWon);
            Achievement("ACHIEVEMENT_24H_MARAPHON", () => Globals.IsSet("maraphon_24h_success"));
            // Exact match: a stored value of 1 or 3 does not count.
            Achievement("ACHIEVEMENT_GENDER_QUESTION", () => Globals.Get<int>("genderquestion_1") == 2);
        }
    }
}
