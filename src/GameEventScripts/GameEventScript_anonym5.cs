/*
 * Opens after anonym4 and runs while anonym_5 is below 1; both start choices raise anonym_5.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using StreamGame.Items;
using UnityEngine;

namespace GameEventScripts
{
    public class GameEventScript_anonym5 : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Globals.Get<int>("anonym_4") >= 1 && Globals.Get<int>("anonym_5") < 1;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "start" && choice == 0)
            {
                Globals.Set("anonym_5", Globals.Get<int>("anonym_5") + 1);
            }

            if (step == "start" && choice == 1)
            {
                Globals.Set("anonym_5", Globals.Get<int>("anonym_5") + 1);
            }

            // Choice 0 on the later ambushattack4 step raises anonym_6, and anonym6 fires only
            // while that counter equals exactly 1.
            if (step == "ambushattack4" && choice == 0)
            {
                Globals.Set("anonym_6", Globals.Get<int>("anonym_6") + 1);
            }
        }
    }
}
