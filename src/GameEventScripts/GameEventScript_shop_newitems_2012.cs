/*
 * Unlocks new shop stock once: after its date threshold, while shop_newitems_2012 is 0, step_1
 * choice 0 sets the flag and adds mouse_3 and keyboard_3 to the shop, not to the inventory.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using StreamGame.Items;
using UnityEngine;

namespace GameEventScripts
{
    public class GameEventScript_shop_newitems_2012 : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Date >= "01.07.2012" && Globals.Get<int>("shop_newitems_2012") == 0;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "step_1" && choice == 0)
            {
                Globals.Set("shop_newitems_2012", 1);
                Inventory.AddItemToShop("mouse_3");
                Inventory.AddItemToShop("keyboard_3");
            }
        }
    }
}
