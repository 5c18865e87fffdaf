/*
 * Perk offered only at streamer level 1 that, when added, grants 250 cash and equips five items by
 * their string ids.
 */
using StreamGame.Items;
using StreamGame.StreamerActions;
using StreamGame.Base;
using StreamGame.Util;
using StreamGame.Perks;

namespace PerkScripts {
    public class PerkScript_rich : PerkScript
    {

        public PerkScript_rich()
        {
        }
        public override bool CheckCondition()
        {
            if(Streamer.Level == 1)
            {
                return true;
            }
            return false;
        }
        public override void OnAdded()
        {
            // Cash is added before any equipping. Each of the five EquipItem calls passes true as
            // its second argument, one call per id.
            Streamer.AddCash(250f);
            Inventory.EquipItem("pc_2",true);
            Inventory.EquipItem("mouse_2",true);
            Inventory.EquipItem("keyboard_2",true);
            Inventory.EquipItem("micro_2",true);
            Inventory.EquipItem("webcam_2",true);

        }

    }
}
