/*
 * Fills a genre tooltip from the GenreRow that triggered it: the genre name, one row per
 * psychotype in the channel's discovery order for that genre with its share from the current
 * online distribution, and an optional block describing an active buff for that genre. Rows are
 * parented under this object in order, and the buff block is then moved after them.
 */
using System.Linq;
using UnityEngine;
using Zenject;
using StreamGame.Base;
using StreamGame.Gui.Util.Tooltips;
using StreamGame.Localization;
using StreamGame.Buffs;
using StreamGame.GameRules;
using StreamGame.Util;

namespace StreamGame.Gui.Genres
{
    public class GenreTooltip : MonoBehaviour
    {
        public LocalizedText GenreNameText;
        public GameObject GenreTooltipRowPrefab;
        public LocalizedText GenreBuffDescriptionText;
        public GameObject GenreBuff;

        [PostInject]
        private void OnCreate(TooltipTrigger trigger, Channel channel, StreamerGenres genres, StreamerBuffs buffs)
        {
            GenreRow trackedItem = trigger.GetComponent<GenreRow>();
            Genre genre = trackedItem.Genre;

            GenreNameText.SetTextId("genre_" + genre);

            // Pekatype rows
            OnlineDistributionRow distributionRow = channel.CurrentOnlineDistributionTable.GetRowByGenre(genre);
            // The per-genre discovery order is indexed by the genre's integer value.
            var psychotypePriority = channel.PsychotypeDiscoveryOrder[(int)genre];
            for (int i = 0; i < psychotypePriority.Count; ++i)
            {
                Psychotype psychotype = psychotypePriority[i];
                GameObject row = Instantiate(GenreTooltipRowPrefab);
                row.transform.SetParent(transform, false);
                GenreTooltipRow script = row.GetComponent<GenreTooltipRow>();
                // The first PsychotypeDiscovery rows are revealed, and all rows are once
                // PsychotypeDiscovery reaches one less than the number of psychotypes. Example
                // with four psychotypes: 1 reveals only row 0, 3 reveals all four.
                bool discovered = (channel.PsychotypeDiscovery > i) || (channel.PsychotypeDiscovery >= EnumHelper<Psychotype>.Count - 1);
                script.SetPsychotype(psychotype, discovered, distributionRow.GetDistributionByPsychotype(psychotype));
            }

            // Genre Buff
            IBuffInstance genreBuffInstance = buffs.ActiveBuffs.FirstOrDefault(
                buff => buff.Buff.Genre != null && buff.Buff.Genre == genre);

            // With no active buff for this genre the block is hidden and nothing else is set.
            if (genreBuffInstance == null)
            {
                GenreBuff.SetActive(false);
                return;
            }

            GenreBuff.SetActive(true);
            GenreBuffDescriptionText.SetTextId("buff_" + genreBuffInstance.Buff.Id);
            // Rows were added as children after the block, so moving it last puts it after them in
            // sibling order.
            GenreBuff.transform.SetAsLastSibling();
        }
    }
}
