/*
 * Stage 3, active while chargeback equals 2; either step_1 choice sets it to 3 for stage 4.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using StreamGame.Items;
using UnityEngine;

namespace GameEventScripts
{
    public class GameEventScript_big_donation_chargeback_3 : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Date >= "05.09.2013" && Globals.Get<int>("chargeback") == 2;
        }

        public override CheckChoiceResult CheckChoice(string step, int choice)
        {
            // Only choice 1 spends money, so it is the only choice gated, and it is disabled below
            // 5000 cash.
            if (step == "step_1" && choice == 1 && Streamer.Cash < 5000f)
            {
                return CheckChoiceResult.Disable;
            }

            return CheckChoiceResult.Ok;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "step_1" && choice == 0)
            {
                Globals.Set("chargeback", 3);
            }

            if (step == "step_1" && choice == 1)
            {
                // On top of the 5000 deduction, buying adds a new_car buff lasting 31 and sets the
                // car global to 1.
                Buffs.Add("new_car", 31);
                Streamer.Cash -= 5000;
                Globals.Set("chargeback", 3);
                Globals.Set("car", 1);
            }
        }
    }
}
