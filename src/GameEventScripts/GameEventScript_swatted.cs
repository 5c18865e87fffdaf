/*
 * Runs a one-time swatting event from day 475 onward. The ending step confirmed with choice 0
 * decides which buffs apply. Completion sets event_swatted so the event does not repeat.
 */
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts {
    public class GameEventScript_swatted : GameEventScript {
        public override bool CheckConditions() {
            // Because the comparison is negated, day 475 itself qualifies.
            return !Globals.IsSet("event_swatted") && !(DayFromStart < 475);
        }

        public override void OnChoiceMade(string step, int choice) {
            if (step == "step_what_ok" && choice == 0) {
                Buffs.Add("buff_swatted", 21);
                Buffs.Add("buff_swatted_check", 14);
            }

            // step_insult and step_joke_no_ok apply the same three buffs.
            if (step == "step_insult" && choice == 0) {
                Buffs.Add("buff_swatted", 21);
                Buffs.Add("buff_swatted_appearance", 21);
                Buffs.Add("buff_swatted_check", 14);
            }

            if (step == "step_joke_no_ok" && choice == 0) {
                Buffs.Add("buff_swatted", 21);
                Buffs.Add("buff_swatted_appearance", 21);
                Buffs.Add("buff_swatted_check", 14);
            }

            if (step == "step_joke_end" && choice == 0) {
                Buffs.Add("buff_swatted_super", 21);
                Buffs.Add("buff_swatted_stress", 21);
                // step_joke_end swaps the base buff for the super and stress variants and costs
                // 1000 cash.
                Streamer.Cash -= 1000;
                Buffs.Add("buff_swatted_check", 14);
            }
        }

        public override void OnEventComplete() {
            Globals.Set("event_swatted", 1);
        }
    }
}
