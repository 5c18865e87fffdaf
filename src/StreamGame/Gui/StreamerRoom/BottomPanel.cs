/*
 * The bottom bar of the streamer room. Each button opens one window through the parent
 * StreamerRoomScreen's window manager. An indicator mirrors the streamer's unspent points, and
 * each TechnologyPointsAdded event spawns a particle that tweens toward the technologies button
 * and then destroys itself. While the stream is offline, the menu button's CanvasGroup ignores
 * parent groups. OnEscapePressed opens the main menu only when that button is interactable, so
 * Escape follows the same rule.
 */
using DG.Tweening;
using StreamGame.Base;
using StreamGame.Gui.Followers;
using StreamGame.Gui.Genres;
using StreamGame.Gui.Inventory;
using StreamGame.Gui.MainMenu;
using StreamGame.Gui.Shop;
using StreamGame.Gui.StreamerInfo;
using StreamGame.Gui.Technologies;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace StreamGame.Gui.StreamerRoom
{
    public class BottomPanel : MonoBehaviour
    {
        private Streamer _streamer;
        private Channel _channel;
        private StreamerRoomScreen _streamerRoomScreen;
        
        public Button ShopButton;
        public Button InventoryButton;
        public Button TechnologiesButton;
        public Button StreamerInfoButton;
        public Button GenresButton;
        public Button MenuButton;
        public Button FollowersButton;
        public Image HasUnspentPointsIndicator;
        public GameObject TechnologyPointsParticlePrefab;
        public RectTransform TechnologyPointsParticleSpawn;
        
        [PostInject]
        private void OnCreate(Streamer streamer, Channel channel)
        {
            _streamer = streamer;
            _channel = channel;
            // This must be a child of a StreamerRoomScreen, because every button handler below
            // goes through its Windows.
            _streamerRoomScreen = GetComponentInParent<StreamerRoomScreen>();

            OnHasUnspentPointsChanged();
            OnStreamOfflineChanged();

            // These listeners are anonymous lambdas and cannot be removed one by one, so OnDestroy
            // clears all listeners on the child buttons instead.
            ShopButton.onClick.AddListener(() => _streamerRoomScreen.Windows.Open<ShopWindow>());
            InventoryButton.onClick.AddListener(() => _streamerRoomScreen.Windows.Open<InventoryWindow>());
            TechnologiesButton.onClick.AddListener(() => _streamerRoomScreen.Windows.Open<TechnologiesWindow>());
            StreamerInfoButton.onClick.AddListener(() => _streamerRoomScreen.Windows.Open<StreamerInfoWindow>());
            GenresButton.onClick.AddListener(() => _streamerRoomScreen.Windows.Open<GenresWindow>());
            MenuButton.onClick.AddListener(() => _streamerRoomScreen.Windows.Open<MainMenuScreen>());
            FollowersButton.onClick.AddListener(() => _streamerRoomScreen.Windows.Open<FollowersWindow>());
            
            _streamer.HasUnspentPointsChanged += OnHasUnspentPointsChanged;
            _streamer.TechnologyPointsAdded += OnTechnologyPointsAdded;
            _channel.StreamOfflineChanged += OnStreamOfflineChanged;
        }

        private void OnDestroy()
        {
            // This clears every active Button under this panel, not only the seven wired in
            // OnCreate.
            foreach (var button in GetComponentsInChildren<Button>())
            {
                button.onClick.RemoveAllListeners();
            }
            
            _streamer.HasUnspentPointsChanged -= OnHasUnspentPointsChanged;
            _streamer.TechnologyPointsAdded -= OnTechnologyPointsAdded;
            _channel.StreamOfflineChanged -= OnStreamOfflineChanged;
        }

        public void OnEscapePressed()
        {
            // IsInteractable also checks enclosing CanvasGroups, so the offline ignoreParentGroups
            // setting decides whether Escape opens the menu.
            if (MenuButton.IsInteractable())
            {
                _streamerRoomScreen.Windows.Open<MainMenuScreen>();
            }
        }
        
        private void OnHasUnspentPointsChanged()
        {
            HasUnspentPointsIndicator.enabled = _streamer.HasUnspentPoints;
        }

        private void OnTechnologyPointsAdded()
        {
            // The particle is spawned with Unity's Instantiate rather than the injector, parented
            // under the panel, then placed at the spawn point's world position.
            var particle = Instantiate(TechnologyPointsParticlePrefab);
            particle.transform.SetParent(transform, false);
            particle.transform.position = TechnologyPointsParticleSpawn.position;

            var rectTransform = (RectTransform)particle.transform;
            var anchorTransform = (RectTransform)TechnologiesButton.transform;
                
            // Over 1 second, the particle's anchored position moves to the technologies button's
            // anchored position. The completion callback destroys the particle, so each event
            // leaves nothing behind.
            rectTransform.DOAnchorPos(anchorTransform.anchoredPosition, 1f).OnComplete(() =>
            {
                Destroy(particle.gameObject);
            });
        }

        private void OnStreamOfflineChanged()
        {
            // For example, while the stream is offline this is true, and the menu button
            // disregards the interactable and blocking settings of enclosing CanvasGroups.
            MenuButton.GetComponent<CanvasGroup>().ignoreParentGroups = _channel.StreamOffline;
        }
    }
}
