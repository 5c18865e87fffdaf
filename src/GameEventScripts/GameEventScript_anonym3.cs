/*
 * Runs once after anonym when the ddos_iritation duration is below zero, the opposite of anonym2's
 * duration test; start choice 0 raises anonym_3, which stops it firing again.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using StreamGame.Items;
using UnityEngine;

namespace GameEventScripts
{
    public class GameEventScript_anonym3 : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Globals.Get<int>("anonym_3") < 1 && Buffs.GetDuration("ddos_iritation") < 0 && Globals.Get<int>("anonym") >= 1;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "start" && choice == 0)
            {
                Globals.Set("anonym_3", Globals.Get<int>("anonym_3") + 1);
            }
        }
    }
}
