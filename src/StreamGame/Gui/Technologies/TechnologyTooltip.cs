/*
 * Fills a technology tooltip. It finds the TechnologyItem on the object that triggered the
 * tooltip, shows the technology's name, and builds one row for each level from 1 to LevelMax.
 * Every level change recolours the rows already reached and shows a cost only on the next level to
 * buy.
 */
using StreamGame.Gui.Util.Tooltips;
using StreamGame.Localization;
using StreamGame.Technologies;

using UnityEngine;
using Zenject;

namespace StreamGame.Gui.Technologies
{
    public class TechnologyTooltip : MonoBehaviour
    {
        public LocalizedText TechnologyNameText;

        public GameObject TechnologyTooltipRowPrefab;

        private ITechnologyInstance _technologyInstance;

        private TechnologyTooltipRow[] _descriptions;

        [PostInject]
        private void OnCreate(TooltipTrigger trigger)
        {
            // The trigger's object must carry a TechnologyItem.
            var item = trigger.GetComponent<TechnologyItem>();
            _technologyInstance = item.TechnologyInstance;

            TechnologyNameText.SetTextId(_technologyInstance.Technology.Text);

            _descriptions = new TechnologyTooltipRow[_technologyInstance.Technology.LevelMax];
            for (var i = 0; i < _descriptions.Length; ++i)
            {
                var row = Instantiate(TechnologyTooltipRowPrefab);
                row.transform.SetParent(transform, false);
                var tooltipRow = row.GetComponent<TechnologyTooltipRow>();
                // Rows are given 1-based levels.
                tooltipRow.SetTechnology(_technologyInstance.Technology, i + 1);
                _descriptions[i] = tooltipRow;
            }

            OnTechnologyLevelChanged();

            _technologyInstance.LevelChanged += OnTechnologyLevelChanged;
        }

        private void OnDestroy()
        {
            _technologyInstance.LevelChanged -= OnTechnologyLevelChanged;
        }

        private void OnTechnologyLevelChanged()
        {
            for (var i = 0; i < _descriptions.Length; ++i)
            {
                var active = _technologyInstance.Level >= i + 1;
                // Cost shows only on the row for the next level: at level 2 of 4, rows 1 and 2 are
                // active, row 3 shows its cost and row 4 shows neither; at max level no row
                // matches, so no cost appears.
                var costVisible = i == _technologyInstance.Level;
                _descriptions[i].SetProperties(active, costVisible);
            }
        }
    }
}
