/*
 * Rebuilds a list of rows for the perks the perk manager currently offers. UpdatePerkRows is the
 * only entry point: it reports whether there is anything to pick, and the caller decides from that
 * whether to show this selector. OkButton is only exposed for the owner to listen on; this class
 * attaches nothing to it.
 */
using System.Linq;
using StreamGame.Base;
using StreamGame.Gui.Util;
using StreamGame.Localization;
using StreamGame.Perks;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace StreamGame.Gui.StreamerInfo
{
    public class PerkSelector : MonoBehaviour
    {
        private Streamer _streamer;
        private PerkManager _perkManager;
        private IInstantiator _instantiator;
        
        public RectTransform PerksContainer;
        public GameObject PerkSelectorRowPrefab;
        public Button OkButton;
        public LocalizedText HintText;

        [PostInject]
        private void OnCreate(IInstantiator instantiator, PerkManager perkManager, Streamer streamer)
        {
            _streamer = streamer;
            _perkManager = perkManager;
            _instantiator = instantiator;
        }

        public bool UpdatePerkRows()
        {
            // ToArray takes the sequence once, so the emptiness check and the loop see the same
            // perks.
            var perks = _perkManager.AvailablePerks.ToArray();
            // Returns false and leaves existing rows untouched when there are no perk points or no
            // available perks. For example, 2 points with an empty list gives false.
            if (_streamer.PerkPoints == 0 || perks.Length == 0)
            {
                return false;
            }
                
            foreach (var row in PerksContainer.GetComponentsInChildren<PerkRow>(true))
            {
                // Destroy takes effect only at the end of the frame, so old rows are deactivated
                // first to hide them at once while the new rows are added.
                row.gameObject.SetActive(false);
                Destroy(row.gameObject);
            }

            foreach (var perk in perks)
            {
                // Each new row receives its perk as an extra injection argument.
                var row = _instantiator.InstantiatePrefab(true, PerkSelectorRowPrefab, new object[] { perk });
                row.transform.SetParent(PerksContainer, false);
                
                var hintSource = row.GetComponent<HintSource>();
                // The row prefab is expected to carry a HintSource; its hints go to this
                // selector's own HintText.
                hintSource.DestinationHintText = HintText;
            }

            return true;
        }
    }
}
