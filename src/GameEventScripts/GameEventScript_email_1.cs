/*
 * A one-time email: either choice on step_1 sets "email_1" to 1. CheckConditions requires 0, so
 * the event does not return.
 */
using StreamGame.GameEvents;

namespace GameEventScripts
{
    //Письмо email 1
    public class GameEventScript_email_1 : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Date >= "20.01.2013" && Globals.Get<int>("email_1") == 0;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "step_1" && choice == 0)
            {
                Globals.Set("email_1", 1);
            }

            if (step == "step_1" && choice == 1)
            {
                Globals.Set("email_1", 1);
            }
        }
    }
}
