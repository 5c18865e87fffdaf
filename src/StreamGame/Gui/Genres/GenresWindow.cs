/*
 * Window for stream setup: a fixed-height list of genre rows padded with placeholder rows, a
 * bitrate slider, one toggle per resolution, three visual weight sliders for game, chat and
 * webcam, and a submode toggle. OnCreate first pushes current StreamSettings and Channel values
 * into the controls, then subscribes to settings events, and only after that adds control
 * listeners, so the initial assignments write nothing back. Settings events refresh labels and
 * slider positions, while control changes write to StreamSettings or Channel. OnDestroy removes
 * the settings handlers, the info icon triggers and the slider and close button listeners.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Zenject;
using StreamGame.Base;
using StreamGame.GameRules;
using StreamGame.Gui.Util;
using StreamGame.Util;
using TMPro;

namespace StreamGame.Gui.Genres
{
    public class GenresWindow : GuiWindow
    {
        #region Parameters

        /// <summary>
        /// Total rows in the genre list, real and placeholder together.
        /// </summary>
        private const int ROWS_MAX = 14;

        #endregion

        #region Variables

        private StreamSettings _streamSettings;

        public Button CloseButton;
        public GameObject GenreRowPrefab;
        public RectTransform GenresContainer;
        public Slider BitrateSlider;
        public TMP_Text BitrateValueText;
        public GameObject ResolutionTogglePrefab;
        public RectTransform ResolutionTogglesContainer;
        public TMP_Text ResolutionValueText;
        public Slider GameVisualSlider;
        public Slider ChatVisualSlider;
        public Slider WebcamVisualSlider;
        public TMP_Text GameVisualValueText;
        public TMP_Text ChatVisualValueText;
        public TMP_Text WebcamVisualValueText;
        public Sprite EmptyGenreRowBg;
        public Toggle SubmodeToggle;

        public EventTrigger InfoIcon;
        public GameObject InfoOverlay;

        #endregion

        #region Lifetime methods

        [PostInject]
        private void OnCreate(
            IInstantiator instantiator,
            StreamSettings streamSettings,
            Base.Streamer streamer,
            Channel channel)
        {
            _streamSettings = streamSettings;

            // Genres
            for (int i = 0; i < ROWS_MAX; ++i)
            {
                // Genres fill the first rows by integer value; with 10 genres, for example, rows
                // 10 to 13 become empty placeholders.
                if (i < EnumHelper<Base.Genre>.Count)
                {
                    Base.Genre genre = (Base.Genre)i;
                    // The genre is injected into GenreRow.OnCreate.
                    var obj = instantiator.InstantiatePrefab(true, GenreRowPrefab, new object[] { genre });
                    obj.transform.SetParent(GenresContainer, false);
                }
                else
                {
                    GameObject emptyRowObject = new GameObject("EmptyGenreRow");

                    RectTransform t = emptyRowObject.AddComponent<RectTransform>();

                    Image image = emptyRowObject.AddComponent<Image>();
                    image.sprite = EmptyGenreRowBg;
                    // SetNativeSize sizes the placeholder to the EmptyGenreRowBg sprite.
                    image.SetNativeSize();

                    emptyRowObject.transform.SetParent(GenresContainer, false);
                }
            }

            // Bitrate

            EventTrigger.Entry infoOverlayShowEntry = new EventTrigger.Entry()
            {
                eventID = EventTriggerType.PointerEnter
            };
            // The info overlay shows while the pointer is over the icon and hides when it leaves.
            infoOverlayShowEntry.callback.AddListener((e) => InfoOverlay.SetActive(true));
            InfoIcon.triggers.Add(infoOverlayShowEntry);

            EventTrigger.Entry infoOverlayHideEntry = new EventTrigger.Entry()
            {
                eventID = EventTriggerType.PointerExit
            };
            infoOverlayHideEntry.callback.AddListener((e) => InfoOverlay.SetActive(false));
            InfoIcon.triggers.Add(infoOverlayHideEntry);

            // The range must be set before the value, because a Unity Slider clamps its value to
            // minValue and maxValue.
            BitrateSlider.minValue = GameRules.Rules.Get.BitrateMin;
            BitrateSlider.maxValue = GameRules.Rules.Get.BitrateMax;
            BitrateSlider.value = streamSettings.Bitrate;
            // Fills the label; the slider has no listener yet, so nothing is written back to the
            // settings.
            OnBitrateChanged();

            // The label is drawn before the toggles exist; each toggle sets its own initial state.
            OnResolutionChanged();
            ToggleGroup resolutionToggleGroup = ResolutionTogglesContainer.GetComponent<ToggleGroup>();
            for (int i = 0; i < Rules.Get.Resolutions.Count; ++i)
            {
                // The index i is injected as ResolutionToggle's resolution, so toggles map to
                // Resolutions entries by position.
                var obj =
                    instantiator.InstantiatePrefab(true, ResolutionTogglePrefab, new object[] { i });
                // The shared group lets only one resolution toggle stay on.
                obj.GetComponentInChildren<Toggle>().group = resolutionToggleGroup;
                obj.transform.SetParent(ResolutionTogglesContainer, false);
            }

            // Labels show GetVisualSettingValue as percentages, while the sliders hold
            // GetVisualSettingWeight values.
            OnVisualSettingValuesChanged();
            GameVisualSlider.value = _streamSettings.GetVisualSettingWeight(VisualSettingsType.Game);
            ChatVisualSlider.value = _streamSettings.GetVisualSettingWeight(VisualSettingsType.Chat);
            WebcamVisualSlider.value = _streamSettings.GetVisualSettingWeight(VisualSettingsType.Webcam);

            _streamSettings.BitrateChanged += OnBitrateChanged;
            _streamSettings.ResolutionChanged += OnResolutionChanged;
            _streamSettings.VisualSettingValuesChanged += OnVisualSettingValuesChanged;

            CloseButton.onClick.AddListener(Close);
            BitrateSlider.onValueChanged.AddListener(value =>
            {
                // The cast truncates fractions, e.g. 1500.7 becomes 1500.
                _streamSettings.Bitrate = (int)value;
            });
            GameVisualSlider.onValueChanged.AddListener(value =>
            {
                _streamSettings.SetVisualSettingWeight(VisualSettingsType.Game, value);
            });
            ChatVisualSlider.onValueChanged.AddListener(value =>
            {
                _streamSettings.SetVisualSettingWeight(VisualSettingsType.Chat, value);
            });
            WebcamVisualSlider.onValueChanged.AddListener(value =>
            {
                _streamSettings.SetVisualSettingWeight(VisualSettingsType.Webcam, value);
            });

            // Set before the listener is added, so the initial state does not write back to the
            // channel.
            SubmodeToggle.isOn = channel.Submode;
            SubmodeToggle.onValueChanged.AddListener(value =>
            {
                channel.Submode = value;
            });

            // Without the submode mechanic the toggle still shows the channel's value but cannot
            // be changed, and its highlight is turned off.
            if (!streamer.GetMechanic(EnabledMechanic.Submode))
            {
                SubmodeToggle.interactable = false;
                SubmodeToggle.GetComponent<Highlighter>().Highlighted = false;
            }
        }

        private void OnDestroy()
        {
            // Removes the entries added in OnCreate along with any others on the icon.
            InfoIcon.triggers.Clear();

            _streamSettings.BitrateChanged -= OnBitrateChanged;
            _streamSettings.ResolutionChanged -= OnResolutionChanged;
            _streamSettings.VisualSettingValuesChanged -= OnVisualSettingValuesChanged;

            CloseButton.onClick.RemoveAllListeners();
            BitrateSlider.onValueChanged.RemoveAllListeners();
            GameVisualSlider.onValueChanged.RemoveAllListeners();
            ChatVisualSlider.onValueChanged.RemoveAllListeners();
            WebcamVisualSlider.onValueChanged.RemoveAllListeners();
        }

        #endregion

        #region Control methods

        /// <summary>
        /// Escape closes this window; GuiWindowStack calls this only for the topmost interactable
        /// window.
        /// </summary>
        public override void OnEscapePressed()
        {
            Close();
        }

        #endregion

        #region Update methods

        private void OnBitrateChanged()
        {
            BitrateValueText.text = _streamSettings.Bitrate.ToString();
            // Keeps the slider in step when bitrate changes from elsewhere.
            BitrateSlider.value = _streamSettings.Bitrate;
        }

        private void OnResolutionChanged()
        {
            // Resolution is an index into Rules.Get.Resolutions.
            ResolutionValueText.text = Rules.Get.Resolutions[_streamSettings.Resolution];
        }

        private void OnVisualSettingValuesChanged()
        {
            GameVisualValueText.text = _streamSettings.GetVisualSettingValue(VisualSettingsType.Game) + "%";
            ChatVisualValueText.text = _streamSettings.GetVisualSettingValue(VisualSettingsType.Chat) + "%";
            WebcamVisualValueText.text = _streamSettings.GetVisualSettingValue(VisualSettingsType.Webcam) + "%";
        }

        #endregion
    }
}
