/*
 * A one-time email whose three step_1 choices all set "email_2" to 1. CheckConditions needs 0, so
 * any of those choices retires the event.
 */
using StreamGame.GameEvents;

namespace GameEventScripts
{
    //Письмо email 2
    public class GameEventScript_email_2 : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Date >= "10.06.2013" && Globals.Get<int>("email_2") == 0;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "step_1" && choice == 0)
            {
                Globals.Set("email_2", 1);
            }

            if (step == "step_1" && choice == 1)
            {
                Globals.Set("email_2", 1);
            }

            if (step == "step_1" && choice == 2)
            {
                Globals.Set("email_2", 1);
            }
        }
    }
}
