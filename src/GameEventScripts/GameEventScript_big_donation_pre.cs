/*
 * Entry point of the chargeback chain: after its date threshold, while chargeback_pre is 0, step_1
 * choice 0 sets it to 1, which stops this event and is required by big_donation_chargeback_1.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using StreamGame.Items;
using UnityEngine;

namespace GameEventScripts
{
    public class GameEventScript_big_donation_pre : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Date >= "05.05.2013" && Globals.Get<int>("chargeback_pre") == 0;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "step_1" && choice == 0)
            {
                Globals.Set("chargeback_pre", 1);
            }
        }
    }
}
