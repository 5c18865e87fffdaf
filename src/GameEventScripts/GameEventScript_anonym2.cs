/*
 * Follow-up to anonym that needs four things: anonym at 1 or more, ddos_protection below level 1,
 * anonym_2 below 1 and a ddos_iritation duration of at least 0. Either start choice raises
 * anonym_2, so the event runs once.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using StreamGame.Items;
using UnityEngine;

namespace GameEventScripts
{
    public class GameEventScript_anonym2 : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Buffs.GetDuration("ddos_iritation") >= 0 && Technologies.GetLevel("ddos_protection") <= 0 && Globals.Get<int>("anonym_2") < 1 && Globals.Get<int>("anonym") >= 1;
        }

        public override CheckChoiceResult CheckChoice(string step, int choice)
        {
            // Choice 0 is disabled below 250 cash; it trades that 250 for 200 technology points.
            if (step == "start" && choice == 0 && Streamer.Cash < 250f)
            {
                return CheckChoiceResult.Disable;
            }

            return CheckChoiceResult.Ok;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "start" && choice == 0)
            {
                Streamer.Cash -= 250f;
                Streamer.TechnologyPoints += 200;
                Globals.Set("anonym_2", Globals.Get<int>("anonym_2") + 1);
            }

            if (step == "start" && choice == 1)
            {
                Globals.Set("anonym_2", Globals.Get<int>("anonym_2") + 1);
            }
        }
    }
}
