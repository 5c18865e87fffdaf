/*
 * A one-time email: every step_1 choice sets "email_7" to 1 so the event does not come back.
 * Choice 2 also raises the shared "haters" counter that email_3 increments too.
 */
using StreamGame.GameEvents;

namespace GameEventScripts
{
    //Письмо email 7 Диджей
    public class GameEventScript_email_7 : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Date >= "15.11.2013" && Globals.Get<int>("email_7") == 0;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "step_1" && choice == 0)
            {
                Globals.Set("email_7", 1);
            }

            if (step == "step_1" && choice == 1)
            {
                Globals.Set("email_7", 1);
            }

            if (step == "step_1" && choice == 2)
            {
                Globals.Set("email_7", 1);
                Globals.Set("haters", Globals.Get<int>("haters") + 1);
            }
        }
    }
}
