/*
 * One-time shop unlock: after its date threshold, while shop_newitems_2013 is 0, step_1 choice 0
 * sets the flag and puts micro_4 and pc_4 on sale in the shop, not in the inventory.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using StreamGame.Items;
using UnityEngine;

namespace GameEventScripts
{
    public class GameEventScript_shop_newitems_2013 : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Date >= "01.05.2013" && Globals.Get<int>("shop_newitems_2013") == 0;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "step_1" && choice == 0)
            {
                Globals.Set("shop_newitems_2013", 1);
                Inventory.AddItemToShop("micro_4");
                Inventory.AddItemToShop("pc_4");
            }
        }
    }
}
