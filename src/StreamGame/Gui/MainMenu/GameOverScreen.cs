/*
 * Builds the end-of-game summary during injection. It spawns the streamer's appearance and fills
 * in cash, followers, subscribers, the most-streamed genre, the psychotype with the most followers
 * with their icons, and the leaderboard position. SetReason is called separately to show the
 * reason text and play a sound. The main menu button and Escape both finish the game, close this
 * screen and open the main menu.
 */
using StreamGame.Audio;
using StreamGame.Base;
using StreamGame.Localization;
using StreamGame.Util;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace StreamGame.Gui.MainMenu
{
    public class GameOverScreen : GuiWindow
    {
        private GameController _gameController;
        public Button MainMenuButton;
        public GameObject StreamerAppearancePrefab;
        public RectTransform StreamerAppearanceContainer;
        public TMPro.TMP_Text CashValueText;
        public TMPro.TMP_Text FollowersValueText;
        public TMPro.TMP_Text SubscribersValueText;
        public LocalizedText MostPlayedGenreValueText;
        public LocalizedText TopViewerTypeValueText;
        public TMPro.TMP_Text BestPlayerTopPositionValueText;
        public TMPro.TMP_Text NameText;
        public Image TopPsychotypeIcon;
        public Image MostPlayedGenreIcon;
        public LocalizedText ReasonText;
        public Color PositiveReasonColor;
        public Color NegativeReasonColor;
        public AudioClip PositiveGameOverClip;
        public AudioClip NegativeGameOverClip;
        public Image TopIcon;

        [PostInject]
        private void OnCreate(GameController gameController, Streamer streamer, StreamerGenres genres,
            Channel channel, StreamerTop top, IInstantiator instantiator)
        {
            _gameController = gameController;
            Camera.main.backgroundColor = Color.black;
            
            GameObject streamerAppearance = instantiator.InstantiatePrefab(true, StreamerAppearancePrefab);
            RectTransform rectTransform = (RectTransform) streamerAppearance.transform;
            // Top-center pivot and anchors, with a zero position, pin the appearance's top edge to
            // the container's top center.
            rectTransform.pivot = new Vector2(0.5f, 1f);
            rectTransform.anchorMin = new Vector2(0.5f, 1f);
            rectTransform.anchorMax = new Vector2(0.5f, 1f);
            rectTransform.anchoredPosition = Vector2.zero;
            rectTransform.SetParent(StreamerAppearanceContainer, false);

            NameText.text = streamer.Name;

            CashValueText.text = streamer.Cash.ToString();
            // The "0" custom format rounds to a whole number. For example, 12.6 becomes "13".
            FollowersValueText.text = channel.FollowersCount.ToString("0");
            SubscribersValueText.text = channel.SubscribersCount.ToString();
            Genre mostPlayedGenre = 
                EnumHelper<Genre>.All.MaxBy(g => genres.GetDaysStreamedGenre(g));
            MostPlayedGenreValueText.SetRawTextFormat("{0:id}", "genre_" + mostPlayedGenre);
            Psychotype topViewerType = EnumHelper<Psychotype>.All.MaxBy(p => channel.GetFollowersByPsychotype(p));
            TopViewerTypeValueText.SetRawTextFormat("{0:id}", "psychotype_" + topViewerType);
            // Icon paths are built from the enum value names, so the asset names must match those
            // names.
            TopPsychotypeIcon.sprite = Resources.Load<Sprite>("pekatypes/" + topViewerType + "large");
            MostPlayedGenreIcon.sprite = Resources.Load<Sprite>("genres/" + mostPlayedGenre + "Big");

            streamerAppearance.GetComponent<StreamerAppearance>().Initialize(streamer);

            int topPosition = top.GetPlayerPosition();
            // The medal icon is set only for positions 1 to 3; for example, position 2 loads
            // "Top/Top2Icon". Otherwise TopIcon keeps its prefab state.
            if (topPosition <= 3)
            {
                TopIcon.enabled = true;
                TopIcon.sprite = Resources.Load<Sprite>("Top/Top" + topPosition + "Icon");
            }

            BestPlayerTopPositionValueText.text = top.BestPlayerTopPosition.ToString();
            
            MainMenuButton.onClick.AddListener(OnMainMenuButtonClick);
        }

        private void OnDestroy()
        {
            MainMenuButton.onClick.RemoveListener(OnMainMenuButtonClick);
        }

        public override void OnEscapePressed()
        {
            OnMainMenuButtonClick();
        }

        private void OnMainMenuButtonClick()
        {
            // Finishing the game comes before this screen is closed and the main menu is opened.
            _gameController.FinishGame();
            Close();
            Windows.Open<MainMenuScreen>(false);
        }

        public void SetReason(string reasonId, GameOverReasonType reasonType)
        {
            ReasonText.SetTextId("game_over_reason_" + reasonId);
            // Any reason type other than Positive gets the negative color, but a sound plays only
            // for Positive or Negative.
            ReasonText.TextColor = reasonType == GameOverReasonType.Positive ? PositiveReasonColor : NegativeReasonColor;
            if (reasonType == GameOverReasonType.Positive)
                AudioPlayer.Get.PlaySound(PositiveGameOverClip);
            else if (reasonType == GameOverReasonType.Negative)
                AudioPlayer.Get.PlaySound(NegativeGameOverClip);
        }
    }
}
