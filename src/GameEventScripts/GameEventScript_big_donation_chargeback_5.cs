/*
 * Last chargeback stage, active while chargeback equals 4: step_1 choice 0 sets it to 5, ending
 * the chain, and takes back 15000 cash. There is no CheckChoice override, so that choice is never
 * disabled.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using StreamGame.Items;
using UnityEngine;

namespace GameEventScripts
{
    public class GameEventScript_big_donation_chargeback_5 : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Date >= "05.09.2013" && Globals.Get<int>("chargeback") == 4;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "step_1" && choice == 0)
            {
                Globals.Set("chargeback", 5);
                Streamer.Cash -= 15000;
            }
        }
    }
}
