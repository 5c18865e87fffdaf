/*
 * Animates experience gains on a progress bar. Each ExperienceChanged spawns a particle that fades
 * in and flies to the bar. Only when it arrives does the bar tween to the streamer's level and
 * experience as they stand at that moment. Bar tweens run one at a time: the first plays at once,
 * and later ones wait paused in a queue, each starting when the previous one finishes.
 * _levelTweenedTo tracks the level already scheduled; _levelDisplayed tracks what the level text
 * shows and lags behind until the fills play.
 */
using System.Collections.Generic;
using DG.Tweening;
using StreamGame.Audio;
using StreamGame.Base;
using StreamGame.GameRules;
using StreamGame.Gui.Util.ProgressBars;
using StreamGame.Localization;
using StreamGame.Util;
using UnityEngine;
using UnityEngine.UI;

namespace StreamGame.Gui.StreamerRoom
{
    [RequireComponent(typeof(HorizontalProgressBar))]
    public class ExperienceProgressBar : MonoBehaviour
    {
        /// <summary>
        /// Level that the last scheduled bar tween ends at; used to count how many level-ups the
        /// next tween must play.
        /// </summary>
        private int _levelTweenedTo;
        /// <summary>
        /// Level currently shown; incremented inside tween callbacks as each fill-up completes.
        /// </summary>
        private int _levelDisplayed;

        private Tween _currentProgressBarTween;
        private Queue<Tween> _progressBarTweenQueue;

        private Streamer _streamer;
        private HorizontalProgressBar _progressBar;
        
        public RectTransform ExperienceParticleSpawn;
        public GameObject ExperienceParticlePrefab;
        public LocalizedText LevelText;
        public AudioClip LevelUpClip;
        
        [Zenject.PostInject]
        private void OnCreate(Streamer streamer)
        {
            _streamer = streamer;
            _progressBar = GetComponent<HorizontalProgressBar>();

            _progressBarTweenQueue = new Queue<Tween>();

            _levelTweenedTo = _streamer.Level;
            _levelDisplayed = _streamer.Level;

            _progressBar.Value = _streamer.Experience;
            _progressBar.ValueMax = _streamer.ExperienceMax;
            
            LevelText.SetTextId("gui_room_level", _levelDisplayed);

            _streamer.ExperienceChanged += OnExperienceChanged;
        }

        private void OnDestroy()
        {
            _streamer.ExperienceChanged -= OnExperienceChanged;
        }

        private void OnExperienceChanged()
        {
            Sequence sequence = DOTween.Sequence();

            GameObject particle = Instantiate(ExperienceParticlePrefab);
            RectTransform particleTransform = (RectTransform) particle.transform;
            particleTransform.SetParent(transform.parent, false);
            particleTransform.position = ExperienceParticleSpawn.position;

            Image image = particle.GetComponent<Image>();
            image.color = image.color.WithA(0f);
            sequence.Append(image.DOFade(1f, 0.2f));
            // Moves to the bar's anchored position, which is why the particle is parented to the
            // bar's parent and shares its anchor space.
            sequence.Append(particleTransform.DOAnchorPos(((RectTransform) transform).anchoredPosition, 1.5f)
                .OnComplete(() => Destroy(particle)));
            
            sequence.OnComplete(() =>
            {
                // Level and experience are read on completion, not when the event fired, so this
                // tween shows any later change already applied to the streamer.
                StartProgressBarTween(_streamer.Level, _streamer.Experience);
            });
        }

        private void StartProgressBarTween(int level, int experience)
        {
            Sequence sequence = DOTween.Sequence();
            // Example: _levelTweenedTo = 2 and level = 4 give two loop passes. With i = 2 the bar
            // fills to ExperiencePerLevel[1] and then gets max [2]; with i = 1 it fills to [2] and
            // then gets max [3]; the final step tweens to experience. A difference of zero or less
            // skips the loop.
            int levelsToDisplay = level - _levelTweenedTo;
            _levelTweenedTo = level;

            for (int i = levelsToDisplay; i > 0; i--)
            {
                int levelExperienceMax = Rules.Get.ExperiencePerLevel[level - i - 1];
                // Checks the streamer's current level, not the level being stepped through, so at
                // or past LevelMax every reset gets a max of 0.
                int nextLevelExperienceMax = _streamer.Level >= Rules.Get.LevelMax
                    ? 0
                    : Rules.Get.ExperiencePerLevel[level - i];

                sequence.Append(_progressBar.DOValue(levelExperienceMax, 0.5f).OnComplete(() =>
                {
                    _progressBar.Value = 0;
                    _progressBar.ValueMax = nextLevelExperienceMax;
                    _levelDisplayed++;
                    AudioPlayer.Get.PlaySound(LevelUpClip);
                    LevelText.SetTextId("gui_room_level", _levelDisplayed);
                }));
            }

            sequence.Append(_progressBar.DOValue(experience, 0.5f));
            EnqueueProgressBarTween(sequence);
        }

        private void OnProgressBarTweenComplete()
        {
            _currentProgressBarTween = null;
            if (_progressBarTweenQueue.Count <= 0) return;
            
            _currentProgressBarTween = _progressBarTweenQueue.Dequeue();
            _currentProgressBarTween.Play();
        }
        
        private void EnqueueProgressBarTween(Tween tween)
        {
            // Gives the sequence its completion callback, so finishing it starts the next queued
            // tween.
            tween.OnComplete(OnProgressBarTweenComplete);

            if (_currentProgressBarTween == null)
            {
                _currentProgressBarTween = tween;
            }
            else
            {
                _progressBarTweenQueue.Enqueue(tween);
                // New tweens start playing on their own, so queued ones must be paused until they
                // are dequeued.
                tween.Pause();
            }
        }
    }
}
