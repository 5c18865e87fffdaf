/*
 * A one-time email: both choices set "email_4" to 1 so it does not recur. Choice 1 also adds 2 to
 * the global "funny_picture_virus".
 */
using StreamGame.GameEvents;

namespace GameEventScripts
{
    //Письмо email 4 фотограф
    public class GameEventScript_email_4 : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Date >= "20.10.2013" && Globals.Get<int>("email_4") == 0;
        }
        

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "step_1" && choice == 0)
            {
                Globals.Set("email_4", 1);
            }

            if (step == "step_1" && choice == 1)
            {
                Globals.Set("email_4", 1);
                Globals.Set("funny_picture_virus", Globals.Get<int>("funny_picture_virus") + 2);
            }
        }
    }
}
