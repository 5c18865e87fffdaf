/*
 * Second link of the chargeback chain: it needs chargeback_pre at 1, which big_donation_pre sets,
 * and chargeback at 0.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using StreamGame.Items;
using UnityEngine;

namespace GameEventScripts
{
    public class GameEventScript_big_donation_chargeback_1 : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Date >= "05.09.2013" && Globals.Get<int>("chargeback") == 0 && Globals.Get<int>("chargeback_pre") == 1;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "step_1" && choice == 0)
            {
                // Accepting grants 15000 cash and sets chargeback to 1, which unlocks stage 2;
                // big_donation_chargeback_5 later subtracts the same 15000.
                Streamer.AddCash(15000);
                Globals.Set("chargeback", 1);
            }
        }
    }
}
