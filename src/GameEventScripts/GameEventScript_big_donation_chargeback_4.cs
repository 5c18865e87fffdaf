/*
 * Stage 4, active while chargeback equals 3; both step_1 choices set it to 4, which opens stage 5.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using StreamGame.Items;
using UnityEngine;

namespace GameEventScripts
{
    public class GameEventScript_big_donation_chargeback_4 : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Date >= "05.09.2013" && Globals.Get<int>("chargeback") == 3;
        }

        public override CheckChoiceResult CheckChoice(string step, int choice)
        {
            // Choice 1 is disabled below 4000 cash, the amount it deducts in exchange for 2 stat
            // points.
            if (step == "step_1" && choice == 1 && Streamer.Cash < 4000)
            {
                return CheckChoiceResult.Disable;
            }
            return CheckChoiceResult.Ok;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "step_1" && choice == 0)
            {
                Globals.Set("chargeback", 4);
            }

            if (step == "step_1" && choice == 1)
            {
                Globals.Set("chargeback", 4);
                Streamer.Cash -= 4000;
                Streamer.StatPoints += 2;
            }
        }
    }
}
