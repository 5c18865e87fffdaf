/*
 * Builds one toggle per palette color of ColorType from an inactive template, puts them in a
 * shared ToggleGroup so that only one stays on, and writes the chosen palette index to the
 * streamer. A random toggle is switched on at start, which fires its listener and so also sets the
 * streamer's color.
 */
using System.Collections.Generic;
using System.Linq;
using StreamGame.Base;
using StreamGame.GameRules;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using Zenject;

namespace StreamGame.Gui.StreamerCreation
{
    public class AppearanceColorPicker : MonoBehaviour
    {
        public AppearanceColorType ColorType;
        public RectTransform ColorToggleContainer;
        public GameObject ColorToggleTemplate;

        [PostInject]
        void OnCreate(Streamer streamer)
        {
            ToggleGroup toggleGroup = this.gameObject.AddComponent<ToggleGroup>();

            IList<Color> colors = Rules.Get.GetColors(this.ColorType);
            // The integer Range excludes its upper bound, so the pick lies between 0 and Count
            // minus 1; with an empty palette no toggles are made.
            int defaultColor = UnityEngine.Random.Range(0, colors.Count);
            for (int i = 0; i < colors.Count; i++)
            {
                // The lambda captures this copy so each toggle keeps its own index rather than the
                // shared loop variable.
                int capturedI = i;
                GameObject colorToggle = Instantiate(ColorToggleTemplate);
                colorToggle.SetActive(true);
                colorToggle.transform.SetParent(ColorToggleContainer, false);
                colorToggle.GetComponent<Image>().color = colors[capturedI];
                Toggle toggle = colorToggle.GetComponent<Toggle>();
                toggle.group = toggleGroup;
                
                toggle.onValueChanged.AddListener(toggled =>
                {
                    if (toggled)
                    {
                        // The palette index is stored, not the Color; StreamerAppearance resolves
                        // it through the rules.
                        streamer.SetColor(this.ColorType, capturedI);
                    }
                });

                // isOn is set after the listener is added so that the random default reaches the
                // streamer; the group switches off any other toggle.
                if (i == defaultColor)
                {
                    toggle.isOn = true;
                }
            }
        }

        void OnDestroy()
        {
            foreach (Toggle toggle in this.ColorToggleContainer.GetComponentsInChildren<Toggle>())
            {
                toggle.onValueChanged.RemoveAllListeners();
            }
        }
    }
}
