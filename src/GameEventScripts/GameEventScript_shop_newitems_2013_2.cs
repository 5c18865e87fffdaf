/*
 * One-time shop unlock: after its date threshold, while shop_newitems_2013_2 is 0, step_1 choice 0
 * sets the flag and adds webcam_4, keyboard_4 and mouse_4 to the shop, not to the inventory.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using StreamGame.Items;
using UnityEngine;

namespace GameEventScripts
{
    public class GameEventScript_shop_newitems_2013_2 : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Date >= "01.09.2013" && Globals.Get<int>("shop_newitems_2013_2") == 0;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "step_1" && choice == 0)
            {
                Globals.Set("shop_newitems_2013_2", 1);
                Inventory.AddItemToShop("webcam_4");
                Inventory.AddItemToShop("keyboard_4");
                Inventory.AddItemToShop("mouse_4");
            }
        }
    }
}
