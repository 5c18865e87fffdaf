/*
 * A unit on screen. PostInject takes the MinigameUnit model, loads its sprite from Resources at
 * native size, widens the health bar to 80% of the unit's width and starts health at the model's
 * Hp. Setting Health passes the value to the progress bar, whose maximum stays at that starting
 * Hp.
 */
using StreamGame.Gui.Util.ProgressBars;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace StreamGame.Minigame
{
    /// <summary>
    /// Represents unit instance in minigame window
    /// </summary>
    public class MinigameUnitInstance : MonoBehaviour
    {
        private int _health;

        #region Serialized variables

        public ProgressBar HealthProgressBar;

        public Image UnitImage;

        #endregion

        #region Zenject initialization

        [PostInject]
        void OnCreate(MinigameUnit minigameUnit)
        {
            MinigameUnit = minigameUnit;
            // The cast needs a UI object with a RectTransform; moderators read this property when
            // aiming.
            RectTransform = (RectTransform)transform;

            UnitImage.sprite = Resources.Load<Sprite>("MinigameUnits/" + minigameUnit.Image);
            UnitImage.SetNativeSize();

            var healthBarRectTransform = (RectTransform)HealthProgressBar.transform;
            var anchorMax = healthBarRectTransform.sizeDelta;
            // Only the width changes: a unit 200 wide gets a bar 160 wide, with height kept.
            anchorMax.x = RectTransform.sizeDelta.x * .8f;
            healthBarRectTransform.sizeDelta = anchorMax;

            Health = minigameUnit.Hp;
            HealthProgressBar.ValueMax = Health;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Minigame unit data - minigame unit
        /// </summary>
        public MinigameUnit MinigameUnit { get; private set; }

        /// <summary>
        /// Minigame rect transform
        /// </summary>
        public RectTransform RectTransform { get; private set; }

        /// <summary>
        /// Unit health
        /// </summary>
        public int Health
        {
            get { return _health; }
            set
            {
                _health = value;
                // Not clamped, so damage past zero passes a negative value to the bar.
                HealthProgressBar.Value = _health;
            }
        }

        #endregion
    }
}
