/*
 * Runs when email_5 is 5. Choice 0 gives item "mouse_31", which broken_items lists as breakable in
 * the mouse slot, and sets the flag to 6 to end the chain.
 */
using StreamGame.GameEvents;

namespace GameEventScripts
{
    //Письмо email 5 мышь IceRazer
    public class GameEventScript_email_5_continue : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Globals.Get<int>("email_5") == 5;
        }
        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "step_1" && choice == 0)
            {
                Inventory.AddItem("mouse_31");
                Globals.Set("email_5", 6);
            }
        }
    }
}
