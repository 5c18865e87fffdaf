/*
 * Builds the end-of-week stream report: seven day slots for the past week, the change in cash and
 * followers since the week began, one row per psychotype that fades in after the previous one, and
 * a bar for each scheduled action that plays a sound and reveals a result for every day it covers.
 * Two DOTween sequences drive the reveal, and a left click completes both at once. Closing by
 * button, Escape or Enter first tells the schedule the report was closed. OnCreate builds
 * everything after injection, and OnDestroy kills any sequence still playing.
 */
using DG.Tweening;
using StreamGame.Base;
using StreamGame.StreamerActions;
using StreamGame.Localization;
using StreamGame.Schedule;
using StreamGame.Audio;
using StreamGame.Util;

using UnityEngine;
using Zenject;
using UnityEngine.UI;


namespace StreamGame.Gui.StreamStats
{
    public class StreamStatsWindow : GuiWindow
    {
        public Button CloseButton;
        public LocalizedText DeltaCashText;
        public LocalizedText DeltaFollowersText;
        public GameObject StatsScheduleSlotPrefab;
        public RectTransform StatsScheduleSlotsContainer;
        public GameObject StatsScheduledActionPrefab;
        public RectTransform StatsScheduledActionsContainer;
        public float ScheduledActionsSpacing;
        public float ScheduledActionWidth;
        public GameObject PsychotypeScoreRowPrefab;
        public RectTransform PsychotypeScoreRowsContainer;
        public float RowAppearDelay;
        public float RowFadeDelay;
        public AudioClip StreamerActionSuccessClip;
        public AudioClip StreamerActionFailedClip;

        /// <summary>
        /// Kept so CloseInternal can report the close back to the schedule.
        /// </summary>
        private Schedule.StreamSchedule _streamSchedule;
        private Sequence _scoresSequence;
        private Sequence _actionsSequence;

        [PostInject]
        private void OnCreate(
                Schedule.StreamSchedule streamSchedule,
                StreamerActionManager streamerActionManager,
                GameTimer gameTimer,
                Streamer streamer,
                Channel channel)
        {
            _streamSchedule = streamSchedule;

            // создание слотов недели
            var statsSlots = new StatsScheduleSlot[7];
            for (var i = 0; i < 7; ++i)
            {
                var statsSlot = Instantiate(StatsScheduleSlotPrefab);
                statsSlot.transform.SetParent(StatsScheduleSlotsContainer, false);
                var statsScheduleSlot = statsSlot.GetComponent<StatsScheduleSlot>();
                // Slot i shows the date i - 7 days from today, so slot 0 is a week ago and slot 6
                // is yesterday.
                statsScheduleSlot.Date = gameTimer.Date.AddDays(i - 7);
                statsSlots[i] = statsScheduleSlot;
            }

            // Both deltas compare current totals with the values the schedule stored at week
            // start; FollowersCount is cast to int before subtracting.
            var deltaCash = streamer.Cash - streamSchedule.CashAtWeekStart;
            DeltaCashText.SetTextId("gui_stream_stats_delta_cash", deltaCash);
            var deltaFollowers = (int)channel.FollowersCount - streamSchedule.FollowersAtWeekStart;
            DeltaFollowersText.SetTextId("gui_stream_stats_delta_followers", deltaFollowers);

            // подсчеты за неделю в последовательности
            _scoresSequence = DOTween.Sequence();
            var scoreListByPsychotype = _streamSchedule.CalculateScoresByPsychotype();
            // The flag starts false and turns true after the first row, so a pause of
            // RowAppearDelay is inserted before every row except the first, and each row then
            // fades in over another RowAppearDelay.
            var first = false;
            foreach (Psychotype p in EnumHelper<Psychotype>.All)
            {
                var scoreRow = Instantiate(PsychotypeScoreRowPrefab);
                if (first)
                {
                    _scoresSequence.AppendInterval(RowAppearDelay);
                }
                first = true;
                // Scores are looked up by the enum's integer value, so the calculated list needs
                // an entry at each psychotype's integer value.
                var score = scoreListByPsychotype[(int) p];
                var canvasGroup = scoreRow.GetComponent<CanvasGroup>();
                // Rows start fully transparent so they stay hidden until their fade tween runs.
                canvasGroup.alpha = 0;
                _scoresSequence.Append(canvasGroup.DOFade(1f, RowAppearDelay).SetEase(Ease.OutSine));
                scoreRow.transform.SetParent(PsychotypeScoreRowsContainer, false);
                var psychotypeScoreRow = scoreRow.GetComponent<PsychotypeScoreRow>();
                // The row receives the same sequence its fade was appended to.
                psychotypeScoreRow.Initialize(_scoresSequence, p, score);
            }

            _actionsSequence = DOTween.Sequence();
            var streamerActionResults = streamerActionManager.GetResults();
            // Each covered day gets an equal share of the score animation's length: with a 3.5 s
            // score sequence and 7 results, each day step lasts 0.5 s.
            var actionDuration = _scoresSequence.Duration() / streamerActionResults.Length;
            for (var i = 0; i < streamerActionResults.Length; ++i)
            {
                var streamerActionResult = streamerActionResults[i];
                // A null result marks a day with no action; no bar is drawn and its slot is left
                // untouched.
                if (streamerActionResult == null)
                {
                    continue;
                }
                // рисует плашку запланированного действия
                var scheduledAction = Instantiate(StatsScheduledActionPrefab);
                var scheduledActionTransform = (RectTransform)scheduledAction.transform;
                scheduledActionTransform.SetParent(StatsScheduledActionsContainer, false);
                var localizedText = scheduledAction.GetComponentInChildren<LocalizedText>();
                localizedText.SetRawTextFormat(
                    "{0:id}",
                    "action_" + streamerActionResult.StreamerAction.StreamerAction.Id);
                // A bar spans Duration day columns minus the spacing gap: Duration 2 with
                // ScheduledActionWidth 100 and ScheduledActionsSpacing 4 gives a width of 196,
                // placed at i × 100 so it starts in its own day's column.
                scheduledActionTransform.sizeDelta = new Vector2(
                    streamerActionResult.StreamerAction.StreamerAction.Duration * ScheduledActionWidth - ScheduledActionsSpacing,
                    scheduledActionTransform.sizeDelta.y);
                scheduledActionTransform.anchoredPosition = new Vector2(
                    i * ScheduledActionWidth,
                    scheduledActionTransform.anchoredPosition.y);

                // One step per day the action covers, cut off at the seventh day so an action
                // running past the week neither indexes beyond statsSlots nor queues extra sounds.
                for (var j = 0; j < streamerActionResult.StreamerAction.StreamerAction.Duration; ++j)
                {
                    if (i + j >= 7)
                    {
                        break;
                    }
                    // создает звуки для этого действия
                    var slotIndex = i + j;
                    // slotIndex and localResult are declared inside the loop so each callback
                    // captures its own values instead of the changing loop variables.
                    var localResult = streamerActionResult.Result;
                    // The slot is marked as used immediately, while its result is only revealed
                    // when the sequence reaches this step.
                    statsSlots[slotIndex].NonEmpty();
                    // Steps are appended in day order, each waiting actionDuration first; a result
                    // other than Success or Failure updates the slot without a sound.
                    _actionsSequence.AppendInterval(actionDuration).AppendCallback(() =>
                    {
                        if (localResult == StreamerActionResult.Success)
                        {
                            AudioPlayer.Get.PlaySound(StreamerActionSuccessClip);
                        }
                        else if (localResult == StreamerActionResult.Failure)
                        {
                            AudioPlayer.Get.PlaySound(StreamerActionFailedClip);
                        }
                        statsSlots[slotIndex].SetResult(localResult);
                    });
                }
            }

            CloseButton.onClick.AddListener(CloseInternal);
        }

        private void OnDestroy()
        {
            CloseButton.onClick.RemoveListener(CloseInternal);
            // Only sequences that are still playing are killed.
            if (_actionsSequence != null && _actionsSequence.IsPlaying())
            {
                _actionsSequence.Kill();
            }
            if (_scoresSequence != null && _scoresSequence.IsPlaying())
            {
                _scoresSequence.Kill();
            }
        }

        public override void OnEscapePressed()
        {
            CloseInternal();
        }

        private void Update()
        {
            // Enter closes the report; a left click instead jumps both animations to their end.
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                CloseInternal();
            }
            else if (Input.GetMouseButtonDown(0))
            {
                if (_actionsSequence != null && _actionsSequence.IsPlaying())
                {
                    // Complete(true) also fires the pending callbacks, so every remaining sound
                    // plays and every slot receives its result at once.
                    _actionsSequence.Complete(true);
                }
                if (_scoresSequence != null && _scoresSequence.IsPlaying())
                {
                    _scoresSequence.Complete(true);
                }
            }
        }

        private void CloseInternal()
        {
            // The schedule is notified before Close, and the button, Escape and Enter all close
            // through here.
            _streamSchedule.OnStreamStatsClosed();
            Close();
        }
    }
}
