/*
 * Stage 2 of the chargeback chain, active while chargeback equals 1; both step_1 choices set it to
 * 2, which hands off to stage 3.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using StreamGame.Items;
using UnityEngine;

namespace GameEventScripts
{
    public class GameEventScript_big_donation_chargeback_2 : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Date >= "05.09.2013" && Globals.Get<int>("chargeback") == 1;
        }

        public override CheckChoiceResult CheckChoice(string step, int choice)
        {
            // Choice 0 is disabled below 3000 cash, the amount it subtracts in exchange for 300
            // technology points.
            if (step == "step_1" && choice == 0 && Streamer.Cash < 3000f)
            {
                return CheckChoiceResult.Disable;
            }

            return CheckChoiceResult.Ok;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "step_1" && choice == 0)
            {
                Streamer.Cash -= 3000;
                Globals.Set("chargeback", 2);
                Streamer.TechnologyPoints += 300;
            }

            if (step == "step_1" && choice == 1)
            {
                // Declining still advances the chain, so this stage cannot come up again.
                Globals.Set("chargeback", 2);
            }
        }
    }
}
