/*
 * Runs a two-step scheduling window: first the stream settings panel, then the action preparation
 * panel driven by ScheduleCalendar. _selectingStreamerActions records the step. Next, from the
 * button or either Enter key, moves to step two by initializing the calendar, and in step two
 * starts the stream. Previous, from the button or Escape, returns to step one and resets the
 * calendar. Help overlays open by themselves only in the window instance that first sets a global
 * flag; later, hovering the info icon shows the overlay for the current step.
 */
using UnityEngine;
using UnityEngine.UI;
using StreamGame.Base;
using StreamGame.Gui.Util;
using StreamGame.Gui.Util.Tooltips;
using StreamGame.Localization;
using StreamGame.Schedule;
using StreamGame.StreamerActions;
using Zenject;
using UnityEngine.EventSystems;
using StreamGame.GameEvents;

namespace StreamGame.Gui.StreamSchedule
{
    public class StreamScheduleWindow : GuiWindow
    {
        /// <summary>
        /// False while the settings step is shown, true during action selection; it decides what
        /// Next and Previous do.
        /// </summary>
        private bool _selectingStreamerActions;
        private Streamer _streamer;
        private Schedule.StreamSchedule _streamSchedule;
        /// <summary>
        /// True only for the instance that found the global flag unset; every later window sees the
        /// flag and shows overlays only on hover.
        /// </summary>
        private bool _shownFirstTime;
        public Button PreviousButton;
        public Button NextButton;
        public GameObject StreamSettings;
        public GameObject ActionsPreparation;
        public GameObject ActionsPreparationInfoOverlay;
        public GameObject StreamSettingsInfoOverlay;
        public EventTrigger InfoIcon;
        public ScheduleCalendar Calendar;

        [PostInject]
        private void OnCreate(Streamer streamer, Schedule.StreamSchedule streamSchedule, Globals globals)
        {
            _streamer = streamer;
            _streamSchedule = streamSchedule;


            // The flag is set at once, so a window created later no longer counts as the first
            // showing.
            _shownFirstTime = !globals.IsSet("__schedule_window_help_shown");
            if (_shownFirstTime)
            {
                globals.Set("__schedule_window_help_shown", true);
                StreamSettingsInfoOverlay.SetActive(true);
            }

            // The hover entries are added in code, and OnDestroy clears the whole triggers list of
            // InfoIcon, not just these two entries.
            var pointerEnter = new EventTrigger.Entry { eventID = EventTriggerType.PointerEnter };
            pointerEnter.callback.AddListener(e =>
            {
                if (ActionsPreparation.activeSelf)
                {
                    ActionsPreparationInfoOverlay.SetActive(true);
                }
                else
                {
                    StreamSettingsInfoOverlay.SetActive(true);
                }
            });
            InfoIcon.triggers.Add(pointerEnter);
            var pointerExit = new EventTrigger.Entry { eventID = EventTriggerType.PointerExit };
            pointerExit.callback.AddListener(e =>
            {
                ActionsPreparationInfoOverlay.SetActive(false);
                StreamSettingsInfoOverlay.SetActive(false);
            });
            InfoIcon.triggers.Add(pointerExit);
            
            StreamSettings.SetActive(true);
            ActionsPreparation.SetActive(false);
            PreviousButton.onClick.AddListener(OnPreviousButtonClick);
            NextButton.onClick.AddListener(OnNextButtonClick);
        }

        private void OnDestroy()
        {
            InfoIcon.triggers.Clear();
            PreviousButton.onClick.RemoveListener(OnPreviousButtonClick);
            NextButton.onClick.RemoveListener(OnNextButtonClick);
        }

        /// <summary>
        /// Enter behaves like Next, so pressing it during action selection starts the stream
        /// straight away.
        /// </summary>
        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                OnNextButtonClick();
            }
        }

        /// <summary>
        /// Escape behaves like Previous, which does nothing while the settings step is shown.
        /// </summary>
        public override void OnEscapePressed()
        {
            OnPreviousButtonClick();
        }

        /// <summary>
        /// Acts only in the action step; it resets the calendar, so any choices made there are
        /// discarded by going back.
        /// </summary>
        private void OnPreviousButtonClick()
        {
            if (_selectingStreamerActions)
            {
                _selectingStreamerActions = false;
                Calendar.Reset();
                PreviousButton.gameObject.SetActive(false);
                StreamSettings.gameObject.SetActive(true);
                ActionsPreparation.gameObject.SetActive(false);
                NextButton.GetComponentInChildren<LocalizedText>().SetTextId("gui_stream_schedule_next_button");
                if (_shownFirstTime)
                {
                    StreamSettingsInfoOverlay.SetActive(true);
                }
                ActionsPreparationInfoOverlay.SetActive(false);
            }
        }

        /// <summary>
        /// Calendar.Initialize runs on each entry into the action step, pairing with the Reset done
        /// when going back.
        /// </summary>
        private void OnNextButtonClick()
        {
            if (_selectingStreamerActions)
            {
                StartStream();
            }
            else
            {
                _selectingStreamerActions = true;
                Calendar.Initialize();
                PreviousButton.gameObject.SetActive(true);
                StreamSettings.gameObject.SetActive(false);
                ActionsPreparation.gameObject.SetActive(true);
                NextButton.GetComponentInChildren<LocalizedText>().SetTextId("gui_stream_schedule_next_button_start");
                StreamSettingsInfoOverlay.SetActive(false);
                if (_shownFirstTime)
                {
                    ActionsPreparationInfoOverlay.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Cash is reduced by Calendar.CashSpent before the scheduled actions go to StartStream,
        /// and the window closes afterwards.
        /// </summary>
        private void StartStream()
        {
            _streamer.Cash -= Calendar.CashSpent;
            _streamSchedule.StartStream(Calendar.GetScheduledStreamerActions());
            Close();
        }
    }

}
