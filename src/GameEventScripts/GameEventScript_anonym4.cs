/*
 * One-shot event after its date threshold, while anonym_4 is below 1: either start choice adds a
 * shitty_door buff lasting 3 and raises anonym_4.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using StreamGame.Items;
using UnityEngine;

namespace GameEventScripts
{
    public class GameEventScript_anonym4 : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Date >= "01.03.2014" && Globals.Get<int>("anonym_4") < 1;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "start" && choice == 0)
            {
                // Raising anonym_4 also unlocks anonym5, whose condition needs it at 1 or more.
                Buffs.Add("shitty_door", 3);
                Globals.Set("anonym_4", Globals.Get<int>("anonym_4") + 1);
            }

            if (step == "start" && choice == 1)
            {
                Buffs.Add("shitty_door", 3);
                Globals.Set("anonym_4", Globals.Get<int>("anonym_4") + 1);
            }
        }
    }
}
