/*
 * The second stage of the chain, eligible while email_6 is 5 or 6. Choice 0 sets 6, which stays
 * eligible, and paying 300 sets 7 for email_6_continue_2. Choice 2 adds 1: from 5 it offers again
 * at 6, and from 6 it reaches 7 without paying.
 */
using StreamGame.GameEvents;

namespace GameEventScripts
{
    //Письмо email 6
    public class GameEventScript_email_6_continue : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Globals.Get<int>("email_6") == 5 || Globals.Get<int>("email_6") == 6;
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
                Globals.Set("email_6", 6);
            }

            if (step == "step_1" && choice == 1)
            {
                Globals.Set("email_6", 7);
                Streamer.Cash -= 300;
            }

            if (step == "step_1" && choice == 2)
            {
                Globals.Set("email_6", Globals.Get<int>("email_6") + 1);
            }
        }
    }
}
