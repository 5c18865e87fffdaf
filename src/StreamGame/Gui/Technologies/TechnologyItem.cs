/*
 * Displays one technology in the tree and lets the player change its level: a left click raises it
 * through the manager when the instance allows it, and a right click lowers it. Whenever the
 * instance reports a level change, the item redraws its level counter. At max level it switches to
 * glowing background and icon sprites and turns on the line images of the slot it was placed in.
 * Injection supplies the instance, manager and slot, and the item listens to the instance until it
 * is destroyed.
 */
using StreamGame.Localization;
using StreamGame.Technologies;
using StreamGame.Gui.Util;
using StreamGame.Gui.Util.Tooltips;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Zenject;
using TMPro;

namespace StreamGame.Gui.Technologies
{
    public class TechnologyItem : SimpleInteractable
    {
        public TMP_Text LevelText;

        public Image Background;

        public Image TechnologyIcon;

        public Color NormalLevelFontColor;

        public Color MaxedLevelFontColor;

        public ITechnologyInstance TechnologyInstance { get; private set; }

        /// <summary>
        /// Shared by all items and loaded from Resources only while still null, normally by the
        /// first item to wake.
        /// </summary>
        private static Sprite _background, _glowingBackground;

        private TechnologyManager _technologyManager;
        /// <summary>
        /// The glowing icon path is the normal one with G appended, e.g. "Foo" loads
        /// "Technologies/Foo" and "Technologies/FooG".
        /// </summary>
        private Sprite _technologyIcon, _glowingTechnologyIcon;

        private Image[] _lines;

        private void Awake()
        {
            if (_background == null)
            {
                _background = Resources.Load<Sprite>("Technologies/Bg/ItemBg");
            }
            if (_glowingBackground == null)
            {
                _glowingBackground = Resources.Load<Sprite>("Technologies/Bg/GlowingItemBg");
            }
        }

        [PostInject]
        private void OnCreate(ITechnologyInstance technologyInstance, TechnologyManager technologyManager, TechnologySlot slot)
        {
            TechnologyInstance = technologyInstance;
            _technologyManager = technologyManager;
            // The slot's line images are toggled by this item on every redraw.
            _lines = slot.Lines;

            var technology = TechnologyInstance.Technology;
            _technologyIcon = Resources.Load<Sprite>("Technologies/" + technology.Icon);
            _glowingTechnologyIcon = Resources.Load<Sprite>("Technologies/" + technology.Icon + "G");

            // Drawn once now because LevelChanged covers only later changes.
            OnLevelChanged();

            TechnologyInstance.LevelChanged += OnLevelChanged;
        }

        private void OnDestroy()
        {
            TechnologyInstance.LevelChanged -= OnLevelChanged;
        }

        protected override void HandlePointerDown(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left && TechnologyInstance.CanIncreaseLevel)
            {
                _technologyManager.IncreaseTechnologyLevel(TechnologyInstance);
            }
            else if (eventData.button == PointerEventData.InputButton.Right && TechnologyInstance.CanDecreaseLevel)
            {
                _technologyManager.DecreaseTechnologyLevel(TechnologyInstance, false);
            }
        }

        private void OnLevelChanged()
        {
            // Shows e.g. "3/5" for level 3 of a 5-level technology.
            LevelText.text = TechnologyInstance.Level + "/" + TechnologyInstance.Technology.LevelMax;
            var isMaxed = TechnologyInstance.IsMaxed;
            LevelText.color = isMaxed ? MaxedLevelFontColor : NormalLevelFontColor;
            Background.sprite = isMaxed ? _glowingBackground : _background;
            TechnologyIcon.sprite = isMaxed ? _glowingTechnologyIcon : _technologyIcon;
            // Lines are lit only while the technology is maxed.
            foreach (var line in _lines)
            {
                line.enabled = isMaxed;
            }
        }
    }
}
