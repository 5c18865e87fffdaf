/*
 * Shows the streamer's current action with its level, experience toward the next level and
 * progress through the action's duration. It activates when an action starts while none is shown,
 * feeds the action bar every frame, and on completion plays a DOTween sequence that fills the
 * experience bar once per gained level before hiding or moving to the next action.
 * _tweeningLevelUp blocks both the per-frame feed and UpdateIndicator while that sequence runs.
 */
using StreamGame.Gui.Util.ProgressBars;
using StreamGame.Localization;
using StreamGame.StreamerActions;
using TMPro;
using UnityEngine;
using Zenject;
using StreamGame.GameRules;
using DG.Tweening;

namespace StreamGame.Gui.StreamerRoom.StreamerActions
{
    public class StreamerActionIndicator : MonoBehaviour
    {
        [PostInject]
        private void OnCreate(StreamerActionManager streamerActionManager)
        {
            _streamerActionManager = streamerActionManager;

            if (_streamerActionManager.CurrentAction != null)
            {
                // The object is shown here only when an action is already running at injection.
                gameObject.SetActive(true);
                UpdateIndicator();
            }

            _streamerActionManager.StreamerActionComplete += OnStreamerActionComplete;
            _streamerActionManager.StreamerActionStarted += OnStreamerActionStarted;
        }
        private void OnDestroy()
        {
            _streamerActionManager.StreamerActionComplete -= OnStreamerActionComplete;
            _streamerActionManager.StreamerActionStarted -= OnStreamerActionStarted;
        }

        private void Update()
        {
            if (_tweeningLevelUp)
            {
                return;
            }
            ActionProgressBar.Value = _streamerActionManager.CurrentActionDuration;
        }

        private void UpdateIndicator()
        {
            if (_tweeningLevelUp)
            {
                return;
            }
            CurrentAction = _streamerActionManager.CurrentAction;
            // _actionLevel keeps the level seen at display time so completion can count the levels
            // gained since.
            _actionLevel = CurrentAction.Level;
            LevelText.text = CurrentAction.Level.ToString();
            // At the top level there is no next threshold, so the experience bar is zeroed.
            // Otherwise ExperiencePerLevel is indexed from 0 for level 1, so level 3 reads entry 2
            // as the bar maximum.
            if (CurrentAction.Level == CurrentAction.StreamerAction.LevelMax)
            {
                ExperienceProgressBar.ValueMax = 0;
                ExperienceProgressBar.Value = 0;
            }
            else
            {
                ExperienceProgressBar.ValueMax = CurrentAction.StreamerAction.ExperiencePerLevel[CurrentAction.Level - 1];
                ExperienceProgressBar.Value = CurrentAction.Experience;
            }
            ProgressText.SetTextId("action_progress_" + CurrentAction.StreamerAction.Id);
            // The action bar spans Duration times Rules.Get.DayDuration, the scale Update fills
            // with CurrentActionDuration.
            ActionProgressBar.ValueMax = CurrentAction.StreamerAction.Duration * Rules.Get.DayDuration;
        }

        private void OnStreamerActionStarted()
        {
            // While an action is still shown, including during its completion sequence, a new one
            // is left for that sequence's end to pick up.
            if (CurrentAction == null)
            {
                gameObject.SetActive(true);
                UpdateIndicator();
            }
        }

        private void OnStreamerActionComplete()
        {
            // The last duration is written before the flag below stops Update from feeding the
            // bar.
            ActionProgressBar.Value = _streamerActionManager.CurrentActionDuration;
            _tweeningLevelUp = true;
            var seq = DOTween.Sequence();
            // Compares the shown instance's Level now with the level noted at display time; shown
            // at 2 and now 4 gives two steps.
            int levelDifference = CurrentAction.Level - _actionLevel;
            for (int i = 0; i < levelDifference; i++)
            {
                // Step i replays level _actionLevel + i: fill the bar to that level's threshold,
                // then show level + 1 and reset the bar to the next threshold; from 2 to 4 the
                // steps run at levels 2 and 3.
                int level = CurrentAction.Level - levelDifference + i;
                int expTarget = CurrentAction.StreamerAction.ExperiencePerLevel[level - 1];
                // When level + 1 is the maximum the next bar maximum is 0, matching the top-level
                // branch of UpdateIndicator.
                int nextExpMax = level + 1 < CurrentAction.StreamerAction.LevelMax ?
                    CurrentAction.StreamerAction.ExperiencePerLevel[level] :
                    0;
                // level and nextExpMax are declared inside the loop, so each callback captures its
                // own values.
                var tween = ExperienceProgressBar.DOValue(expTarget, 0.5f).OnComplete(() =>
                {
                    LevelText.text = (level + 1).ToString();
                    ExperienceProgressBar.Value = 0f;
                    ExperienceProgressBar.ValueMax = nextExpMax;
                });
                seq.Append(tween);
            }
            // After the level steps the bar tweens to the leftover experience, then holds for a
            // second.
            seq.Append(ExperienceProgressBar.DOValue(CurrentAction.Experience, 0.5f));
            seq.AppendInterval(1f);
            // The indicator is released only at the end of the whole sequence: it hides if nothing
            // is running, or shows the action that started meanwhile.
            seq.OnComplete(() =>
            {
                _tweeningLevelUp = false;
                CurrentAction = null;
                if (_streamerActionManager.CurrentAction == null)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    UpdateIndicator();
                }
            });
        }

        private StreamerActionManager _streamerActionManager;
        
        public ProgressBar ExperienceProgressBar;
        public ProgressBar ActionProgressBar;
        public TMP_Text LevelText;
        public LocalizedText ProgressText;

        public IStreamerActionInstance CurrentAction { get; private set; }

        private int _actionLevel;

        private bool _tweeningLevelUp;
    }
}
