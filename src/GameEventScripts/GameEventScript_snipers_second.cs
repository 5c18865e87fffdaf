/*
 * Resolves the sniper storyline once snipers_first has set event_snipers to second and the genre
 * is still sniped. A prepared player skips the fight. Otherwise a roll on genre stars and Luck
 * decides win or loss, and the taunt flag picks the text variants. Completion sets event_snipers
 * to complete and clears both flags.
 */
using System;
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;
using UnityEngine;

namespace GameEventScripts {
    public class GameEventScript_snipers_second : GameEventScript {
        public override bool CheckConditions() {
            return Globals.Get("event_snipers") == "second" && GameEventScript_snipers_first.IsSniped(Genres.CurrentGenre);
        }

        public override object[] GetFormatParams(string step) {
            if (step == "start") {
                // Picks the taunt or no_taunt text key by whether event_snipers_taunt is set.
                return new object[] { "event_snipers_second_start_" + (Globals.IsSet("event_snipers_taunt") ? "taunt" : "no_taunt") };
            }

            if (step == "pvp_lost") {
                return new object[] { "event_snipers_second_pvp_lost_" + (Globals.IsSet("event_snipers_taunt") ? "taunt" : "no_taunt") };
            }

            return null;
        }

        public override CheckChoiceResult CheckChoice(string step, int choice) {
            if (step == "discuss" && choice == 1) {
                // Choice 1 needs Technology above 30, and choice 3 below needs it above 80.
                // Exactly 30 or 80 hides them.
                return Streamer.GetSkill(Skill.Technology).Total > 30 ? CheckChoiceResult.Ok : CheckChoiceResult.Hide;
            }

            if (step == "discuss" && choice == 2) {
                // Choice 2 needs 50 cash, and picking it deducts that same 50.
                return Streamer.Cash >= 50 ? CheckChoiceResult.Ok : CheckChoiceResult.Hide;
            }

            if (step == "discuss" && choice == 3) {
                return Streamer.GetSkill(Skill.Technology).Total > 80 ? CheckChoiceResult.Ok : CheckChoiceResult.Hide;
            }

            return CheckChoiceResult.Ok;
        }

        public override void OnChoiceMade(string step, int choice) {
            if (step == "start" && choice == 0) {
                if (Globals.IsSet("event_snipers_prepared")) {
                    NextStep = "prepared";
                }
                else {
                    // Without the taunt flag, the roll carries a penalty of 20 × 2 = 40 points.
                    int lostStars = Globals.IsSet("event_snipers_taunt") ? 0 : 2;

                    // The player wins when the roll plus the penalty falls below the threshold.
                    // With 3 stars, Luck progress 0.5 and no taunt, 65 − 40 leaves rolls 0..24, or
                    // 25 of 100.
                    if (UnityEngine.Random.Range(0, 100) + 20 * lostStars < 20 * Genres.CurrentGenreStar.Total + 10 * Streamer.GetStatProgress(Stat.Luck)) {
                        NextStep = "pvp_won";
                    }
                    else {
                        NextStep = "pvp_lost";
                    }
                }
            }

            if (step == "discuss" && choice == 0) {
                Buffs.Add("snipers_major_inconvinience", 30);
                Buffs.Add("snipers_second_inconvinience_check", 7);
            }
            
            if (step == "discuss" && choice == 1) {
                Buffs.Add("snipers_inconvinience", 30);
                Buffs.Add("snipers_second_inconvinience_check", 7);
            }

            if (step == "discuss" && choice == 2) {
                Buffs.Add("snipers_inconvinience", 30);
                Streamer.Cash -= 50;
                Buffs.Add("snipers_second_inconvinience_check", 7);
            }

            if (step == "nothing") {
                // Any choice on the nothing step adds these buffs, as any choice on pvp_won adds
                // its check buff below.
                Buffs.Add("snipers_paranoia", 0);
                Buffs.Add("snipers_second_paranoia_check", 7);
            }

            if (step == "pvp_won") {
                Buffs.Add("snipers_second_pvp_won_check", 7);
            }
        }

        public override void OnEventComplete() {
            Globals.Set("event_snipers", "complete");
            Globals.Clear("event_snipers_taunt");
            Globals.Clear("event_snipers_prepared");
        }
    }
}
