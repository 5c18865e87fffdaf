/*
 * Binds the stream-settings panel to a shared StreamSettings object and to the streamer's current
 * genre. OnCreate runs after injection. It pushes the stored reaction, viewer-communication and
 * ads choices into their toggles, then adds listeners so later toggle changes write back. Each
 * slider starts at its stored attention weight and writes the new weight back when moved, while
 * the percentage labels are refreshed only when StreamSettings raises
 * AttentionSettingsValuesChanged. It also builds a fixed row of star images and refills them, the
 * genre label and the icon whenever the genre changes; OnDestroy detaches those listeners and
 * handlers.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using StreamGame.Base;
using Zenject;
using DG.Tweening;
using StreamGame.Audio;
using StreamGame.GameRules;
using StreamGame.Schedule;
using StreamGame.Gui.StreamStats;
using StreamGame.GameEvents;
using StreamGame.Localization;
using StreamGame.StreamerActions;
using StreamGame.Gui.Util;
using StreamGame.Gui.Util.Tooltips;
using UnityEngine.EventSystems;

namespace StreamGame.Gui.StreamSchedule
{
    public class ScheduleStreamSettings : MonoBehaviour
    {
        /// <summary>
        /// Kept as a field, although OnCreate also has it as a parameter, so the slider listeners
        /// and event handlers can reach it and OnDestroy can unsubscribe from its event.
        /// </summary>
        private StreamSettings _streamSettings;
        private StreamerGenres _genres;
        /// <summary>
        /// One Image per star, created once in OnCreate with length Rules.Get.StarMax;
        /// OnCurrentGenreChanged only swaps sprites, so this length fixes how many stars are ever
        /// shown.
        /// </summary>
        private Image[] _starImages;
        private GuiWindowStack _windows;

        /// <summary>
        /// Each group has one toggle per enum value; every listener acts only when its toggle turns
        /// on, so turning a toggle off writes nothing and the setting follows whichever toggle
        /// became on.
        /// </summary>
        public Toggle IgnoreReactionToggle;
        public Toggle StandardReactionToggle;
        public Toggle EmotionalReactionToggle;

        public Toggle TrollViewersCommunicationToggle;
        public Toggle NeutralViewersCommunicationToggle;
        public Toggle SeriousViewersCommunicationToggle;

        public Toggle DisabledAddsToggle;
        public Toggle RareAddsToggle;
        public Toggle CommonAddsToggle;

        /// <summary>
        /// Sliders carry weights, while the matching text fields show GetAttentionSettingValue with
        /// a percent sign, so slider position and shown percentage are separate values.
        /// </summary>
        public Slider GameAttentionSlider;
        public Slider ReadChatAttentionSlider;
        public Slider CommentaryAttentionSlider;
        public TMP_Text GameAttentionValueText;
        public TMP_Text ReadChatAttentionValueText;
        public TMP_Text CommentaryAttentionValueText;

        public Button ChangeGenreButton;
        public LocalizedText CurrentGenreText;
        public RectTransform StarsContainer;
        public Sprite ActiveStar;
        public Sprite InactiveStar;
        /// <summary>
        /// Used as both minimum and preferred width and height of each generated star's
        /// LayoutElement, so the layout group under StarsContainer sizes stars to it.
        /// </summary>
        public float StarSize;
        public Image GenreIcon;


        /// <summary>
        /// Runs after Zenject has injected the settings, genres and window stack.
        /// </summary>
        [PostInject]
        private void OnCreate(StreamSettings streamSettings, StreamerGenres genres, GuiWindowStack windows)
        {
            _streamSettings = streamSettings;
            _genres = genres;
            _windows = windows;

            // The stored value is pushed into its toggle before any listener exists, so setting
            // isOn here cannot write back into streamSettings; an enum value with no case leaves
            // every toggle as it was.
            switch (streamSettings.ReactionSettings)
            {
                case ReactionSettings.Ignore:
                    IgnoreReactionToggle.isOn = true;
                    break;
                case ReactionSettings.Standard:
                    StandardReactionToggle.isOn = true;
                    break;
                case ReactionSettings.Emotional:
                    EmotionalReactionToggle.isOn = true;
                    break;
            }
            // The listener captures the streamSettings parameter, which is the same object stored
            // in _streamSettings.
            IgnoreReactionToggle.onValueChanged.AddListener(val =>
            {
                if (val)
                {
                    streamSettings.ReactionSettings = ReactionSettings.Ignore;
                }
            });
            StandardReactionToggle.onValueChanged.AddListener(val =>
            {
                if (val)
                {
                    streamSettings.ReactionSettings = ReactionSettings.Standard;
                }
            });
            EmotionalReactionToggle.onValueChanged.AddListener(val =>
            {
                if (val)
                {
                    streamSettings.ReactionSettings = ReactionSettings.Emotional;
                }
            });

            switch (streamSettings.ViewersCommunicationSettings)
            {
                case ViewersCommunicationSettings.Troll:
                    TrollViewersCommunicationToggle.isOn = true;
                    break;
                case ViewersCommunicationSettings.Neutral:
                    NeutralViewersCommunicationToggle.isOn = true;
                    break;
                case ViewersCommunicationSettings.Serious:
                    SeriousViewersCommunicationToggle.isOn = true;
                    break;
            }
            TrollViewersCommunicationToggle.onValueChanged.AddListener(val =>
            {
                if (val)
                {
                    streamSettings.ViewersCommunicationSettings = ViewersCommunicationSettings.Troll;
                }
            });
            NeutralViewersCommunicationToggle.onValueChanged.AddListener(val =>
            {
                if (val)
                {
                    streamSettings.ViewersCommunicationSettings = ViewersCommunicationSettings.Neutral;
                }
            });
            SeriousViewersCommunicationToggle.onValueChanged.AddListener(val =>
            {
                if (val)
                {
                    streamSettings.ViewersCommunicationSettings = ViewersCommunicationSettings.Serious;
                }
            });

            switch (streamSettings.AddsSettings)
            {
                case AddsSettings.Disabled:
                    DisabledAddsToggle.isOn = true;
                    break;
                case AddsSettings.Rare:
                    RareAddsToggle.isOn = true;
                    break;
                case AddsSettings.Common:
                    CommonAddsToggle.isOn = true;
                    break;
            }
            DisabledAddsToggle.onValueChanged.AddListener(val =>
            {
                if (val)
                {
                    streamSettings.AddsSettings = AddsSettings.Disabled;
                }
            });
            RareAddsToggle.onValueChanged.AddListener(val =>
            {
                if (val)
                {
                    streamSettings.AddsSettings = AddsSettings.Rare;
                }
            });
            CommonAddsToggle.onValueChanged.AddListener(val =>
            {
                if (val)
                {
                    streamSettings.AddsSettings = AddsSettings.Common;
                }
            });

            // Labels are filled from current values first, and slider values are set before
            // listeners are added, so this initial assignment does not call
            // SetAttentionSettingWeight.
            OnAttentionSettingsValuesChanged();
            GameAttentionSlider.value = _streamSettings.GetAttentionSettingWeight(AttentionSettingsType.Game);
            ReadChatAttentionSlider.value = _streamSettings.GetAttentionSettingWeight(AttentionSettingsType.ReadChat);
            CommentaryAttentionSlider.value = _streamSettings.GetAttentionSettingWeight(AttentionSettingsType.Commentary);
            // Each slider passes its raw weight; the labels are not updated here but only through
            // the AttentionSettingsValuesChanged handler.
            GameAttentionSlider.onValueChanged.AddListener(value =>
            {
                _streamSettings.SetAttentionSettingWeight(AttentionSettingsType.Game, value);
            });
            ReadChatAttentionSlider.onValueChanged.AddListener(value =>
            {
                _streamSettings.SetAttentionSettingWeight(AttentionSettingsType.ReadChat, value);
            });
            CommentaryAttentionSlider.onValueChanged.AddListener(value =>
            {
                _streamSettings.SetAttentionSettingWeight(AttentionSettingsType.Commentary, value);
            });

            // Each star is a new GameObject parented under StarsContainer with worldPositionStays
            // false so it takes local layout, and raycastTarget is turned off so stars do not
            // catch pointer events.
            _starImages = new Image[GameRules.Rules.Get.StarMax];
            for (var i = 0; i < Rules.Get.StarMax; i++)
            {
                var star = new GameObject("Star");
                var starRt = star.AddComponent<RectTransform>();
                starRt.SetParent(StarsContainer, false);
                var starLe = star.AddComponent<LayoutElement>();
                starLe.preferredWidth = starLe.minWidth = starLe.preferredHeight = starLe.minHeight = StarSize;
                _starImages[i] = star.AddComponent<Image>();
                _starImages[i].raycastTarget = false;
            }
            // Called once directly because the CurrentGenreChanged event only covers later
            // changes; it needs _starImages, so it must come after the loop above.
            OnCurrentGenreChanged();
            ChangeGenreButton.onClick.AddListener(OnChangeGenreButtonClick);

            // Subscribed last, after every widget the handlers touch has been set up.
            _streamSettings.AttentionSettingsValuesChanged += OnAttentionSettingsValuesChanged;
            _genres.CurrentGenreChanged += OnCurrentGenreChanged;
        }

        /// <summary>
        /// Unsubscribing from the two model events stops them from calling handlers on this
        /// destroyed component.
        /// </summary>
        private void OnDestroy()
        {
            foreach (var toggle in GetComponents<Toggle>())
            {
                toggle.onValueChanged.RemoveAllListeners();
            }

            GameAttentionSlider.onValueChanged.RemoveAllListeners();
            ReadChatAttentionSlider.onValueChanged.RemoveAllListeners();
            CommentaryAttentionSlider.onValueChanged.RemoveAllListeners();
            ChangeGenreButton.onClick.RemoveListener(OnChangeGenreButtonClick);

            _streamSettings.AttentionSettingsValuesChanged -= OnAttentionSettingsValuesChanged;
            _genres.CurrentGenreChanged -= OnCurrentGenreChanged;
        }

        /// <summary>
        /// Each label is the integer-or-number value followed by "%", for example a value of 40
        /// shows as "40%".
        /// </summary>
        private void OnAttentionSettingsValuesChanged()
        {
            GameAttentionValueText.text = _streamSettings.GetAttentionSettingValue(AttentionSettingsType.Game) + "%";
            ReadChatAttentionValueText.text = _streamSettings.GetAttentionSettingValue(AttentionSettingsType.ReadChat) + "%";
            CommentaryAttentionValueText.text = _streamSettings.GetAttentionSettingValue(AttentionSettingsType.Commentary) + "%";
        }

        /// <summary>
        /// The label uses localization id "genre_" plus the genre, and the icon loads from
        /// Resources at "Genres/" plus genre plus "Big". Stars with an index below Total get
        /// ActiveStar; for example, Total 3 with StarMax 5 gives three active stars then two
        /// inactive ones.
        /// </summary>
        private void OnCurrentGenreChanged()
        {
            CurrentGenreText.SetRawTextFormat("{0:id}", "genre_" + _genres.CurrentGenre);
            GenreIcon.sprite = Resources.Load<Sprite>("Genres/" + _genres.CurrentGenre + "Big");
            var total = _genres.CurrentGenreStar.Total;
            for (var i = 0; i < _starImages.Length; i++)
            {
                _starImages[i].sprite = i < total ? ActiveStar : InactiveStar;
            }
        }

        /// <summary>
        /// A genre picked in that window reaches this panel only through CurrentGenreChanged.
        /// </summary>
        private void OnChangeGenreButtonClick()
        {
            _windows.Open<GenrePickerWindow>(true);
        }
    }
}
