/*
 * The final stage: it runs when email_6 is 7, and choice 0 sets the flag to 8, which no stage of
 * the chain accepts.
 */
using StreamGame.GameEvents;

namespace GameEventScripts
{
    //Письмо email 6
    public class GameEventScript_email_6_continue_2 : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Globals.Get<int>("email_6") == 7;
        }
        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "step_1" && choice == 0)
            {
                Globals.Set("email_6", 8);
            }
        }
    }
}
