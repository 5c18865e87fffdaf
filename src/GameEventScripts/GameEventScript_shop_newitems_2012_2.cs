/*
 * Unlocks more shop stock once: after its date threshold, while shop_newitems_2012_2 is 0, step_1
 * choice 0 sets that flag and adds webcam_3, micro_3 and pc_3 to the shop, not to the inventory.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using StreamGame.Items;
using UnityEngine;

namespace GameEventScripts
{
    public class GameEventScript_shop_newitems_2012_2 : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Date >= "01.10.2012" && Globals.Get<int>("shop_newitems_2012_2") == 0;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "step_1" && choice == 0)
            {
                Globals.Set("shop_newitems_2012_2", 1);
                Inventory.AddItemToShop("webcam_3");
                Inventory.AddItemToShop("micro_3");
                Inventory.AddItemToShop("pc_3");
            }
        }
    }
}
