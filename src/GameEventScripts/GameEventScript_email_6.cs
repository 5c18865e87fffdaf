/*
 * A one-time paid email offer: declining sets "email_6" to 1 and ends the chain. Paying 500 sets
 * it to 5, which starts email_6_continue. CheckChoice disables paying below 500 cash, matching the
 * deduction.
 */
using StreamGame.GameEvents;
// ReSharper disable InconsistentNaming

namespace GameEventScripts
{
    //Письмо email 6
    public class GameEventScript_email_6 : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Date >= "20.04.2013" && Globals.Get<int>("email_6") == 0;
        }

        public override CheckChoiceResult CheckChoice(string step, int choice)
        {
            if (step == "step_1" && choice == 1 && Streamer.Cash < 500)
            {
                return CheckChoiceResult.Disable;
            }

            return CheckChoiceResult.Ok;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "step_1" && choice == 0)
            {
                Globals.Set("email_6", 1);
            }

            if (step == "step_1" && choice == 1)
            {
                Globals.Set("email_6", 5);
                Streamer.Cash -= 500;
            }
        }
    }
}
