/*
 * First link of the anonym chain: it can fire after its date threshold while the ddos_protection
 * technology is below level 1 and the anonym counter is below 1. Every start choice raises anonym,
 * which stops this event repeating and satisfies the anonym-at-least-1 test in anonym2 and
 * anonym3.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using StreamGame.Items;
using UnityEngine;

namespace GameEventScripts
{
    public class GameEventScript_anonym : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Date >= "01.11.2013" && Technologies.GetLevel("ddos_protection") <= 0 && Globals.Get<int>("anonym") < 1;
        }

        public override CheckChoiceResult CheckChoice(string step, int choice)
        {
            // Choice 2 is disabled below 10000 cash, the same amount OnChoiceMade subtracts for
            // it.
            if (step == "start" && choice == 2 && Streamer.Cash < 10000f)
            {
                return CheckChoiceResult.Disable;
            }

            return CheckChoiceResult.Ok;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "start" && choice == 0)
            {
                // Choices 0 and 1 have the same effect: a ddos_iritation buff added with duration
                // 0, plus the counter bump.
                Buffs.Add("ddos_iritation", 0);
                Globals.Set("anonym", Globals.Get<int>("anonym") + 1);
            }

            if (step == "start" && choice == 1)
            {
                Buffs.Add("ddos_iritation", 0);
                Globals.Set("anonym", Globals.Get<int>("anonym") + 1);
            }

            if (step == "start" && choice == 2)
            {
                Streamer.Cash -= 10000;
                Globals.Set("ddos_protect", Globals.Get<int>("ddos_protect") + 1);
                Globals.Set("anonym", Globals.Get<int>("anonym") + 1);
            }
        }
    }
}
