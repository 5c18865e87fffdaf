/*
 * A paid email offer that needs more than 300 cash to appear. Declining adds 1 to "email_5", and
 * CheckConditions allows values up to 2, so the offer can be declined three times. Paying 300 sets
 * the flag to 5, which hands over to email_5_continue.
 */
using StreamGame.GameEvents;
// ReSharper disable InconsistentNaming

namespace GameEventScripts
{
    //Письмо email 5 мышь IceRazer
    public class GameEventScript_email_5 : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Date >= "10.07.2013" && Globals.Get<int>("email_5") <= 2 && Streamer.Cash > 300;
        }

        public override CheckChoiceResult CheckChoice(string step, int choice)
        {
            if (step == "step_1" && choice == 1 && Streamer.Cash < 300)
            {
                return CheckChoiceResult.Disable;
            }

            return CheckChoiceResult.Ok;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "step_1" && choice == 0)
            {
                Globals.Set("email_5", Globals.Get<int>("email_5") + 1);
            }

            if (step == "step_1" && choice == 1)
            {
                Globals.Set("email_5", 5);
                Streamer.Cash -= 300;
            }
        }
    }
}
