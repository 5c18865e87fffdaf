/*
 * Runs a partnership event built around a CowsMinigame stored in Globals under
 * event_cows_minigame. Choice 0 on start creates the minigame, each input choice feeds it, its
 * State picks the next step, and OnEventComplete clears it. Confirming the won step raises the
 * parntership counter, turns on the subscribers mechanic and adds the partnership_check buff.
 */
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;
using UnityEngine;

namespace GameEventScripts {
    public class GameEventScript_partnership : GameEventScript {
        public override bool CheckConditions() {
            // Eligibility needs day 30 and 300 online, and a parntership value other than 1 or 2.
            // A win raises the value from 0 to 1, which stops the event from qualifying again.
            return DayFromStart >= 30 && Globals.Get<int>("parntership") != 1 && Globals.Get<int>("parntership") != 2 && Channel.Online >= 300f;
        }

        public override object[] GetFormatParams(string step) {
            // The minigame is read before the step is checked. The summary, input and won steps
            // rely on start choice 0 having stored it.
            CowsMinigame cows = Globals.Get<CowsMinigame>("event_cows_minigame");

            if (step == "summary") {
                // The last argument is the number of steps left, StepsLimit minus StepsCount.
                return new object[] { cows.GetInputString(), cows.Bulls, cows.Cows, cows.StepsLimit - cows.StepsCount };
            }

            if (step == "input") {
                return new object[] { cows.GetInputString() };
            }

            if (step == "won") {
                return new object[] { cows.StepsCount };
            }

            return null;
        }

        public override CheckChoiceResult CheckChoice(string step, int choice) {
            CowsMinigame cows = Globals.Get<CowsMinigame>("event_cows_minigame");

            if (step == "input") {
                // Hidden input choices come back as Disable rather than Hide, so they stay visible
                // but cannot be picked.
                return cows.IsInputChoiceHidden(choice) ? CheckChoiceResult.Disable : CheckChoiceResult.Ok;
            }

            return CheckChoiceResult.Ok;
        }

        public override void OnChoiceMade(string step, int choice) {
            if (step == "won" && choice == 0) {
                Globals.Set("parntership", Globals.Get<int>("parntership") + 1);
                Streamer.SetMechanic(EnabledMechanic.Subscribers, true);
                Buffs.Add("partnership_check", 7);
            }

            if (step == "lost" && choice == 0) { }

            if (step == "start" && choice == 0) {
                // Each start choice 0 replaces any earlier minigame with a fresh one.
                Globals.Set("event_cows_minigame", new CowsMinigame(3, 15, new string[] { "mod_0", "mod_1", "mod_2", "mod_3", "mod_4", "mod_5", "mod_6" }));
            }

            if (step == "summary" && choice == 0) {
                CowsMinigame cows = Globals.Get<CowsMinigame>("event_cows_minigame");
                // Choice 0 on summary resets the pending input before the next round of choices.
                cows.ResetInput();
            }

            if (step == "input") {
                CowsMinigame cows = Globals.Get<CowsMinigame>("event_cows_minigame");
                // NextStep follows the State that AddInput leaves. A state outside these four
                // leaves NextStep unchanged.
                cows.AddInput(choice);

                if (cows.State == CowsMinigameState.Lost) {
                    NextStep = "lost";
                } else if (cows.State == CowsMinigameState.Won) {
                    NextStep = "won";
                } else if (cows.State == CowsMinigameState.Input) {
                    NextStep = "input";
                } else if (cows.State == CowsMinigameState.Summary) {
                    NextStep = "summary";
                }
            }
        }

        public override void OnEventComplete() {
            Globals.Clear("event_cows_minigame");
        }
    }
}
