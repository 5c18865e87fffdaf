/*
 * Runs the main room window. Injection builds the room from a prefab, shows only the room features
 * StreamerRoom enables, indexes the offline-panel prefabs by type and subscribes to channel,
 * event, window, schedule and action events. While the channel is offline the matching offline
 * panel covers the screen and keeps it non-interactive; other events open the game-event,
 * minigame, schedule or stats windows or float a donation label. The Interactable setter ties the
 * timer's force pause and the clickability of room objects to whether another window is on top.
 */
using System;
using DG.Tweening;
using StreamGame.Base;
using StreamGame.GameEvents;
using StreamGame.Gui.GameEvents;
using StreamGame.Gui.MainMenu;
using StreamGame.Gui.StreamOffline;
using StreamGame.Gui.StreamSchedule;
using StreamGame.Gui.StreamStats;
using StreamGame.Gui.StreamerRoom.Room;
using StreamGame.Minigame;
using StreamGame.Schedule;
using StreamGame.StreamerActions;
using StreamGame.Util;
using Zenject;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using StreamGame.Localization;
using StreamGame.Audio;

namespace StreamGame.Gui.StreamerRoom {
    public class StreamerRoomScreen : GuiWindow {
        [PostInject]
        private void OnCreate(
            IInstantiator instantiator,
            GameTimer gameTimer,
            Channel channel,
            StreamGame.Base.StreamerRoom streamerRoom,
            GameEventManager gameEventManager,
            StreamGame.Schedule.StreamSchedule streamSchedule,
            StreamerActionManager streamerActionManager)
        {
            _instantiator = instantiator;
            _gameTimer = gameTimer;
            _streamerRoom = streamerRoom;
            _channel = channel;
            _gameEventManager = gameEventManager;
            _streamSchedule = streamSchedule;
            _streamerActionManager = streamerActionManager;
            // Created through the instantiator so the room's components receive injection;
            // OnDestroy destroys it separately.
            _room = instantiator.InstantiatePrefab(true, RoomPrefab);
            // Inactive features are included so disabled ones can be switched on later by
            // UpdateRoomFeatures.
            _roomFeatures = _room.GetComponentsInChildren<RoomFeature>(true);
            UpdateRoomFeatures();
            // One slot per StreamOfflineType, indexed by the enum's int value; prefabs without
            // IStreamOffline are skipped, a later prefab of the same type replaces an earlier one,
            // and a type with no prefab leaves a null slot.
            _streamOfflineByType = new GameObject[EnumHelper<StreamOfflineType>.Count];
            foreach (var streamOfflinePrefab in StreamOfflinePrefabs)
            {
                var streamOffline = streamOfflinePrefab.GetComponent<IStreamOffline>();
                if (streamOffline == null)
                {
                    continue;
                }
                _streamOfflineByType[(int)streamOffline.Type] = streamOfflinePrefab;
            }
            // Shows the offline panel at once if the channel is already offline when the screen is
            // created.
            OnStreamOfflineChanged();


            // Clears the force pause so the game clock runs from creation on.
            _gameTimer.ForcePaused = false;
            _channel.StreamOfflineChanged += OnStreamOfflineChanged;
            _channel.StreamOfflineDaysChanged += OnStreamOfflineDaysChanged;
            _channel.DonationMade += OnDonationMade;
            _gameEventManager.MinigameStarted += OnMinigameStarted;
            _gameEventManager.GameEventStarted += OnGameEventStarted;
            Windows.Opened += OnWindowOpened;
            Windows.Closed += OnWindowClosed;
            _streamSchedule.StreamNeedsRescheduling += OnStreamNeedsRescheduling;
            _streamerActionManager.ScheduleComplete += OnScheduleComplete;
            _streamerRoom.FeatureEnabledChanged += UpdateRoomFeatures;
        }
        private void OnDestroy()
        {
            Destroy(_room);
            _channel.StreamOfflineChanged -= OnStreamOfflineChanged;
            _channel.StreamOfflineDaysChanged -= OnStreamOfflineDaysChanged;
            _channel.DonationMade -= OnDonationMade;
            _gameEventManager.MinigameStarted -= OnMinigameStarted;
            _gameEventManager.GameEventStarted -= OnGameEventStarted;
            Windows.Opened -= OnWindowOpened;
            Windows.Closed -= OnWindowClosed;
            _streamSchedule.StreamNeedsRescheduling -= OnStreamNeedsRescheduling;
            _streamerActionManager.ScheduleComplete -= OnScheduleComplete;
            _streamerRoom.FeatureEnabledChanged -= UpdateRoomFeatures;
        }

        public override bool Interactable
        {
            get
            {
                return base.Interactable;
            }
            set
            {
                // Every set, true or false, updates the force pause first, so the clock stops
                // while another window holds focus and runs again when it closes.
                _gameTimer.ForcePaused = !value;
                // While offline the screen stays non-interactive even when a window closes; only
                // OnStreamOfflineChanged going back online re-enables it, since it sets true after
                // StreamOffline is already false. The pause flag has already been cleared above,
                // so the clock still runs.
                if (value == true && _channel.StreamOffline)
                {
                    return;
                }
                base.Interactable = value;

                // Room objects take the same interactability so clicks in the room stop while
                // another window is on top. The room may still be hidden under the closing main
                // menu, so its inactive objects are included.
                var roomInteractables = _room.GetComponentsInChildren<RoomInteractable>(true);
                foreach (var roomInteractable in roomInteractables)
                {
                    roomInteractable.Interactable = value;
                }
            }
        }
        public override void OnEscapePressed()
        {
            // Escape handling is passed on to the bottom panel.
            BottomPanel.OnEscapePressed();
        }

        private void Update()
        {
            // Space toggles pause only while no other window blocks this one.
            if (!Interactable)
            {
                return;
            }
            if (Input.GetKeyDown(KeyCode.Space))
            {
                _gameTimer.TogglePause();
            }
        }

        private void OnStreamOfflineChanged()
        {
            // Each branch acts only on a real transition, so repeated events neither stack panels
            // nor destroy one twice.
            if (_channel.StreamOffline && _streamOffline == null)
            {
                // Setting Interactable false also force-pauses the timer, so ForcePaused is
                // cleared again to keep the timer running while offline.
                Interactable = false;
                _gameTimer.ForcePaused = false;
                // StreamOfflineType is nullable and read with .Value; its slot must hold a prefab
                // for that type.
                var streamOfflinePrefab = _streamOfflineByType[(int) _channel.StreamOfflineType.Value];
                _streamOffline = _instantiator.InstantiatePrefab(true, streamOfflinePrefab);
                // Passing false keeps the panel's local layout when it is parented under this
                // window.
                _streamOffline.transform.SetParent(transform, false);
                return;
            }
            if (!_channel.StreamOffline && _streamOffline != null)
            {
                Interactable = true;
                Destroy(_streamOffline);
                _streamOffline = null;
                return;
            }
        }
        private void OnStreamOfflineDaysChanged()
        {
            if (_streamOffline == null)
            {
                return;
            }
            // The live panel refreshes its day text through its IStreamOffline; for the illness
            // panel OnNextDay does nothing, as it redraws every frame.
            var streamOffline = _streamOffline.GetComponent<IStreamOffline>();
            streamOffline.OnNextDay();
        }

        private void OnDonationMade(float amount)
        {
            // A copy of the hidden template is shown under this window with the amount, rises 50
            // units over 1.8 s, fades out from 1.3 s to 1.8 s, and is destroyed when the move
            // ends.
            var donationText = Instantiate(DonationTextTemplate);
            donationText.SetActive(true);
            donationText.transform.SetParent(transform, false);

            var localizedText = donationText.GetComponent<LocalizedText>();
            localizedText.SetParams(amount);

            localizedText.GetComponent<TMP_Text>()
                .DOFade(0f, 0.5f)
                .SetDelay(1.3f)
                .SetEase(Ease.InSine);

            var rt = (RectTransform)donationText.transform;
            rt.DOAnchorPos(new Vector2(rt.anchoredPosition.x, rt.anchoredPosition.y + 50), 1.8f)
                .OnComplete(() =>
                {
                    Destroy(donationText);
                });
        }

        private void OnGameEventStarted()
        {
            Windows.Open<GameEventWindow>();
        }

        private void OnMinigameStarted(string levelId, bool disableModerators)
        {
            // Windows.Open returns the window's GameObject, so the MinigameWindow component is
            // fetched to pass in the level id and moderator flag.
            var minigameWindowGo = Windows.Open<MinigameWindow>();
            var minigameWindow = minigameWindowGo.GetComponent<MinigameWindow>();
            minigameWindow.Initialize(levelId, disableModerators);
        }

        private void OnWindowClosed(GuiWindow window)
        {
            // The room is hidden while the main menu is open and shown again once it closes.
            if (window is MainMenuScreen)
            {
                _room.gameObject.SetActive(true);
            }
        }
        private void OnWindowOpened(GuiWindow window)
        {
            if (window is MainMenuScreen)
            {
                _room.gameObject.SetActive(false);
            }
        }

        private void OnStreamNeedsRescheduling()
        {
            Windows.Open<StreamScheduleWindow>();
        }

        private void OnScheduleComplete()
        {
            Windows.Open<StreamStatsWindow>();
        }

        private void UpdateRoomFeatures()
        {
            foreach (RoomFeature roomFeature in _roomFeatures)
            {
                // Each feature object's active state follows StreamerRoom.GetFeature for its
                // Feature; this also runs on every FeatureEnabledChanged event.
                roomFeature.gameObject.SetActive(_streamerRoom.GetFeature(roomFeature.Feature));
            }
        }

        private IInstantiator _instantiator;
        private GameTimer _gameTimer;
        private StreamGame.Base.StreamerRoom _streamerRoom;
        private Channel _channel;
        private GameEventManager _gameEventManager;
        private StreamGame.Schedule.StreamSchedule _streamSchedule;
        private StreamerActionManager _streamerActionManager;
        /// <summary>
        /// The live offline panel, or null while the channel is online.
        /// </summary>
        private GameObject _streamOffline;
        /// <summary>
        /// Offline-panel prefabs indexed by (int)StreamOfflineType, filled in OnCreate.
        /// </summary>
        private GameObject[] _streamOfflineByType;
        private GameObject _room;
        private RoomFeature[] _roomFeatures;
        public GameObject[] StreamOfflinePrefabs;
        public GameObject DonationTextTemplate;
        public BottomPanel BottomPanel;
        public GameObject RoomPrefab;
    }
}
