/*
 * Fills the streamer creation screen with rows. Each Stat and each Skill value gets a row from the
 * same prefab, with the enum value injected, under its own container. Each perk marked as
 * available from the start gets a perk row whose toggle joins one shared group.
 */
using System.Linq;
using StreamGame.Base;
using StreamGame.GameRules;
using StreamGame.Perks;
using StreamGame.Util;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace StreamGame.Gui.StreamerCreation
{
    public class StatSkillPerkSelector : MonoBehaviour
    {
        public GameObject StatSkillRowPrefab;
        public GameObject StreamerCreationPerkRowPrefab;
        public RectTransform StatsContainer;
        public RectTransform SkillsContainer;
        public RectTransform PerksContainer;

        [PostInject]
        void OnCreate(IInstantiator instantiator)
        {
            // stats
            foreach (Stat stat in EnumHelper<Stat>.All)
            {
                // The enum value is passed as the row's extra argument; StatSkillRow tells stats
                // and skills apart by its runtime type.
                GameObject row = instantiator.InstantiatePrefab(true, StatSkillRowPrefab, stat);
                row.transform.SetParent(this.StatsContainer, false);
            }

            // skills
            foreach (Skill skill in EnumHelper<Skill>.All)
            {
                GameObject row = instantiator.InstantiatePrefab(true, StatSkillRowPrefab, skill);
                row.transform.SetParent(this.SkillsContainer, false);
            }

            // perks
            ToggleGroup perkToggleGroup = this.GetComponentInChildren<ToggleGroup>(true);
            // All perk toggles share the first ToggleGroup found under this object, inactive ones
            // included, so turning one perk on switches the others off.
            foreach (Perk perk in Rules.Get.Perks.Where(perk => perk.AvailableFromStart))
            {
                GameObject row = instantiator.InstantiatePrefab(true, StreamerCreationPerkRowPrefab, perk);
                row.transform.SetParent(this.PerksContainer, false);
                row.GetComponentInChildren<Toggle>(true).group = perkToggleGroup;
            }
        }
    }
}
