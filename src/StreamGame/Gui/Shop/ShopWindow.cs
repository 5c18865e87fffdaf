/*
 * Builds the shop window with one tab per equipment slot value, each tab created from the prefab
 * with its slot injected, opens the first tab, and closes on the close button or Escape.
 */
using System.Linq;
using StreamGame.Gui.Util.Tabs;
using StreamGame.Items;
using StreamGame.Util;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace StreamGame.Gui.Shop
{
    public class ShopWindow : GuiWindow
    {
        public GameObject ShopTabPrefab;
        public TabControl TabControl;
        public float TabHeadersOverlap;
        public Button CloseButton;

        [PostInject]
        void OnCreate(IInstantiator instantiator)
        {
            foreach (EquipmentSlotType value in EnumHelper<EquipmentSlotType>.All)
            {
                GameObject go = instantiator.InstantiatePrefab(true, ShopTabPrefab, value);
                // The tab header text id is "equipment_slot_plural_" plus the enum name.
                TabControl.AddTab("equipment_slot_plural_" + value, go);
            }
            // Index 0 is the tab for the first value returned by EnumHelper.
            TabControl.OpenTab(0);

            CloseButton.onClick.AddListener(Close);
        }

        void OnDestroy()
        {
            CloseButton.onClick.RemoveAllListeners();
        }

        public override void OnEscapePressed()
        {
            Close();
        }
    }
}
