/*
 * Shows the streamer's rage as a progress bar beside a portrait. On injection it builds the
 * portrait, gives it an injected StreamerAppearanceUpdater, and sets the bar, background and bomb
 * icon from the current rage. Each rage change tweens the bar over one second. On every tween
 * step, the bomb icon and rage type follow the value the bar is showing, so the portrait and
 * background switch when the bar crosses a threshold, not when the event fires.
 */
using DG.Tweening;
using StreamGame.Base;
using StreamGame.GameRules;
using StreamGame.Gui.Util.ProgressBars;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace StreamGame.Gui.StreamerRoom
{
    public class RageMeter : MonoBehaviour
    {
        private Streamer _streamer;
        private Tweener _progressBarTweener;
        private StreamerAppearance _streamerAppearance;

        public Image BombIcon;
        public ProgressBar RageProgressBar;
        public RectTransform StreamerAppearanceContainer;

        public GameObject StreamerPortraitPrefab;

        public Image StreamerPortraitBg;

        [PostInject]
        private void OnCreate(Streamer streamer, IInstantiator instantiator)
        {
            _streamer = streamer;
            
            GameObject portrait = Instantiate(StreamerPortraitPrefab);
            portrait.transform.SetParent(StreamerAppearanceContainer, false);
            instantiator.InstantiateComponent<StreamerAppearanceUpdater>(portrait);
            _streamerAppearance = portrait.GetComponent<StreamerAppearance>();
            _streamerAppearance.Initialize(streamer);

            RageProgressBar.Value = _streamer.Rage;
            RageProgressBar.ValueMax = Rules.Get.RageMax;
            StreamerPortraitBg.sprite = Resources.Load<Sprite>("Streamer/portrait_bg_" + _streamer.RageType);
            BombIcon.enabled = RageProgressBar.Value >= RageProgressBar.ValueMax;

            _streamer.RageChanged += OnRageChanged;
        }

        private void OnDestroy()
        {
            _streamer.RageChanged -= OnRageChanged;
        }

        private void OnRageChanged()
        {
            // Killing the running tween first keeps two tweens from driving the bar at the same
            // time.
            _progressBarTweener?.Kill();
            _progressBarTweener = RageProgressBar.DOValue(_streamer.Rage, 1f);
            _progressBarTweener.OnUpdate(() =>
            {
                BombIcon.enabled = RageProgressBar.Value >= RageProgressBar.ValueMax;
                RageType rageType = _streamer.GetRageTypeForRage(RageProgressBar.Value);
                // Skips the Resources load on steps where the rage type has not changed.
                if (_streamerAppearance.RageType == rageType) return;

                _streamerAppearance.RageType = rageType;
                StreamerPortraitBg.sprite = Resources.Load<Sprite>("Streamer/portrait_bg_" + rageType);
            });
        }
    }
}
