/*
 * Runs a CowsMinigame inside an event. Start choice 0 stores a new game under the
 * event_cows_minigame global, and every later step reads it back from there. Input choices are fed
 * to the game, and its State picks NextStep among input, summary, won and lost. GetFormatParams
 * fills step text from the same object, and OnEventComplete clears the global.
 */
using StreamGame.Base;
using StreamGame.Buffs;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
    public class GameEventScript_cows : GameEventScript
    {
        public override bool CheckConditions()
        {
            return DayFromStart >= 10 && StreamerActions.GetLevel("participate_tourney_local") > 6;
        }

        public override object[] GetFormatParams(string step)
        {
            // The summary, input and won branches dereference game, so those steps rely on start
            // choice 0 having stored it first.
            CowsMinigame game = Globals.Get<CowsMinigame>("event_cows_minigame");

            if (step == "summary")
            {
                // The last value is the number of steps still allowed: with StepsLimit 10 and
                // StepsCount 4, it gives 6.
                return new object[] { game.GetInputString(), game.Bulls, game.Cows, game.StepsLimit - game.StepsCount };
            }

            if (step == "input")
            {
                return new object[] { game.GetInputString() };
            }

            if (step == "won")
            {
                return new object[] { game.StepsCount };
            }

            return null;
        }

        public override CheckChoiceResult CheckChoice(string step, int choice)
        {
            CowsMinigame game = Globals.Get<CowsMinigame>("event_cows_minigame");

            if (step == "input")
            {
                // Input options the game marks as hidden get Hide; every other step and choice
                // gets Ok.
                return game.IsInputChoiceHidden(choice) ? CheckChoiceResult.Hide : CheckChoiceResult.Ok;
            }

            return CheckChoiceResult.Ok;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "won" && choice == 0)
            {
                Buffs.Add("cows_win", 10);
            }

            if (step == "lost" && choice == 0)
            {
                Buffs.Add("cows_lose", 10);
            }

            if(step == "start" && choice == 0)
            {
                // A fresh game replaces any earlier one each time start choice 0 is taken.
                Globals.Set("event_cows_minigame", new CowsMinigame(3, 10, new string[] 
                { "mod_0", "mod_1", "mod_2", "mod_3", "mod_4", "mod_5", "mod_6" }));
            }

            if (step == "summary" && choice == 0)
            {
                CowsMinigame game = Globals.Get<CowsMinigame>("event_cows_minigame");

                // The input is reset after a summary so the next input round starts empty.
                game.ResetInput();
            }

            if (step == "input")
            {
                CowsMinigame game = Globals.Get<CowsMinigame>("event_cows_minigame");

                // Every choice index on input is passed to the game, not just 0; the resulting
                // State is then mapped to the next step, and any other State leaves NextStep
                // unchanged.
                game.AddInput(choice);

                if (game.State == CowsMinigameState.Lost)
                {
                    NextStep = "lost";
                }
                else if (game.State == CowsMinigameState.Won)
                {
                    NextStep = "won";
                }
                else if (game.State == CowsMinigameState.Input)
                {
                    NextStep = "input";
                }
                else if (game.State == CowsMinigameState.Summary)
                {
                    NextStep = "summary";
                }
            }
        }

        public override void OnEventComplete()
        {
            // Drops the stored game when the event ends, so the next run starts with a new object.
            Globals.Clear("event_cows_minigame");
        }
    }
}
