/*
 * One-shot sale: after its date threshold, while discount_mouses_2012 is 0, step_1 offers mouse_2
 * for 50 cash, and both choices set the flag to 1 so the offer appears only once.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using StreamGame.Items;
using UnityEngine;

namespace GameEventScripts
{
    public class GameEventScript_discount_mouses_2012 : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Date >= "01.05.2012" && Globals.Get<int>("discount_mouses_2012") == 0;
        }

        public override CheckChoiceResult CheckChoice(string step, int choice)
        {
            // Buying is disabled below 50 cash, the amount deducted on purchase.
            if (step == "step_1" && choice == 0 && Streamer.Cash < 50f)
            {
                return CheckChoiceResult.Disable;
            }

            return CheckChoiceResult.Ok;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "step_1" && choice == 0)
            {
                Globals.Set("discount_mouses_2012", 1);
                Streamer.Cash -= 50;
                Inventory.AddItem("mouse_2");
            }

            if (step == "step_1" && choice == 1)
            {
                Globals.Set("discount_mouses_2012", 1);
            }
        }
    }
}
