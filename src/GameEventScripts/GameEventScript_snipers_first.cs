/*
 * Starts a two-part sniper storyline after day 500 on a sniped genre and records its state in
 * Globals for snipers_second. event_snipers holds the fight outcome, event_snipers_first_type
 * holds the tactic, and later choices set the event_snipers_prepared and event_snipers_taunt
 * flags. Completion clears the tactic and sets event_snipers to second, which is what
 * snipers_second checks.
 */
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts {
    public class GameEventScript_snipers_first : GameEventScript {
        
        public override bool CheckConditions() {
            return DayFromStart > 500 && !Globals.IsSet("event_snipers") && IsSniped(Genres.CurrentGenre);
        }

        /// <summary>
        /// snipers_second also calls this, so both events agree on which of the eight listed genres
        /// qualify.
        /// </summary>
        public static bool IsSniped(Genre genre) {
            return genre == Genre.Action || genre == Genre.Fighting || genre == Genre.MMO || genre == Genre.MOBA || genre == Genre.TCG || genre == Genre.Strategy || genre == Genre.Survival || genre == Genre.Simulation;
        }

        public override object[] GetFormatParams(string step) {
            if (step == "start") {
                return new object[] { Streamer.Name };
            }

            if (step == "pvp_won" || step == "pvp_lost") {
                // Builds a text key from the outcome and the tactic. For example, first_won with
                // concentrate gives event_snipers_first_won_concentrate.
                return new object[] {
                    "event_snipers_" + (string) Globals.Get("event_snipers") + "_" + (string) Globals.Get("event_snipers_first_type")
                };
            }

            return null;
        }

        public override CheckChoiceResult CheckChoice(string step, int choice) {
            if (step == "pvp_lost" && choice == 2) {
                // Emotionality must exceed 12, so exactly 12 hides choice 2.
                return Streamer.GetStat(Stat.Emotionality).Total > 12 ? CheckChoiceResult.Ok : CheckChoiceResult.Hide;
            }

            // The Preparation threshold is 40 here, 30 for pvp_won_ignore and 50 for
            // pvp_lost_rage. Each gated choice 1 is also one that sets the prepared flag below.
            if ((step == "pvp_won_taunt" && choice == 1) || (step == "pvp_lost_ignore" && choice == 1) || (step == "pvp_lost_stop" && choice == 1)) {
                return Streamer.GetSkill(Skill.Preparation).Total >= 40 ? CheckChoiceResult.Ok : CheckChoiceResult.Hide;
            }

            if (step == "pvp_won_ignore" && choice == 1) {
                return Streamer.GetSkill(Skill.Preparation).Total >= 30 ? CheckChoiceResult.Ok : CheckChoiceResult.Hide;
            }

            if (step == "pvp_lost_rage" && choice == 1) {
                return Streamer.GetSkill(Skill.Preparation).Total >= 50 ? CheckChoiceResult.Ok : CheckChoiceResult.Hide;
            }

            return CheckChoiceResult.Ok;
        }

        public override void OnChoiceMade(string step, int choice) {
            if (step == "start") {
                int addStar;

                // Choice 0 lowers the star total by one, choice 1 keeps it, and any other choice
                // raises it by one.
                if (choice == 0) {
                    addStar = -1;
                    Globals.Set("event_snipers_first_type", "distract");
                } else if (choice == 1) {
                    addStar = 0;
                    Globals.Set("event_snipers_first_type", "ignore");
                } else {
                    addStar = 1;
                    Globals.Set("event_snipers_first_type", "concentrate");
                }

                // For example, with a genre star total of 2, concentrate gives 3 and wins, while
                // ignore gives 2 and loses.
                if (Genres.CurrentGenreStar.Total + addStar >= 3) {
                    NextStep = "pvp_won";
                    Globals.Set("event_snipers", "first_won");
                } else {
                    NextStep = "pvp_lost";
                    Globals.Set("event_snipers", "first_lost");
                }
            }

            if ((step == "pvp_won_taunt" && choice == 1) || (step == "pvp_won_ignore" && choice == 1) || (step == "pvp_lost_ignore" && choice == 1) || ((step == "pvp_lost_stop" && choice == 1) || (step == "pvp_lost_rage" && choice == 1))) {
                Globals.Set("event_snipers_prepared", true);
            }

            if (step == "pvp_won_taunt" || step == "pvp_lost_rage") {
                // Any choice on these steps sets the taunt flag, which removes the 40-point
                // penalty from snipers_second's roll and switches its text.
                Globals.Set("event_snipers_taunt", true);
            }
            
            if (step == "pvp_lost_rage") {
                Buffs.Add("snipers_first_rage_check", 7);
            }
        }

        public override void OnEventComplete() {
            Globals.Clear("event_snipers_first_type");
            Globals.Set("event_snipers", "second");
        }
    }
}
